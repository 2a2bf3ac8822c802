using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Competitor, keyed by CM_Code. Every method builds its SQL text here and
    /// runs it through DbHelperSQL.
    /// </summary>
    public class Competitor {
        public Competitor() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("CM_Code", "TB_Competitor");
        }

        /// <summary>
        /// Counts rows with the given code, with the code passed as a parameter.
        /// </summary>
        public bool Exists(int CM_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Competitor");
            strSql.Append(" where CM_Code=@CM_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CM_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.Competitor model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Competitor(");
            strSql.Append("CM_Name,CM_BrandBG,CM_Background,CM_Development,CM_Employees,CM_Website,CM_Addr,CM_MarketShare,CM_AnnualSales,CM_Feature,CM_Leader,CM_BizRange,CM_Level,CM_Property,CM_ContactName,CM_ContactTP,CM_ContactFax,CM_ContactMail,CM_Memo,CM_Principal,CM_PrincipalExperience,CM_SalesNum,CM_Treatment,CM_CustomerImpression,CM_Other)");
            strSql.Append(" values (");
            strSql.Append("@CM_Name,@CM_BrandBG,@CM_Background,@CM_Development,@CM_Employees,@CM_Website,@CM_Addr,@CM_MarketShare,@CM_AnnualSales,@CM_Feature,@CM_Leader,@CM_BizRange,@CM_Level,@CM_Property,@CM_ContactName,@CM_ContactTP,@CM_ContactFax,@CM_ContactMail,@CM_Memo,@CM_Principal,@CM_PrincipalExperience,@CM_SalesNum,@CM_Treatment,@CM_CustomerImpression,@CM_Other)");
            // The identity select runs in the same batch as the insert, so GetSingle gets back the
            // key of the new row. Without it, Add would have no id to return.
            strSql.Append(";select @@IDENTITY");
            // Each column in the insert needs matching entries in four places: the column list,
            // the values list, this array, and the index assignments below. The indexes below
            // depend on this array's order, so a new parameter has to go in the same position in
            // all of them.
            SqlParameter[] parameters = {
					new SqlParameter("@CM_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_BrandBG", SqlDbType.NVarChar),
					new SqlParameter("@CM_Background", SqlDbType.NVarChar),
					new SqlParameter("@CM_Development", SqlDbType.NVarChar),
					new SqlParameter("@CM_Employees", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_Website", SqlDbType.NVarChar,500),
					new SqlParameter("@CM_Addr", SqlDbType.NVarChar,500),
					new SqlParameter("@CM_MarketShare", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_AnnualSales", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_Feature", SqlDbType.NVarChar),
					new SqlParameter("@CM_Leader", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_BizRange", SqlDbType.NVarChar),
					new SqlParameter("@CM_Level", SqlDbType.Int,4),
					new SqlParameter("@CM_Property", SqlDbType.Int,4),
					new SqlParameter("@CM_ContactName", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_ContactTP", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_ContactFax", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_ContactMail", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_Memo", SqlDbType.NVarChar),
					new SqlParameter("@CM_Principal", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_PrincipalExperience", SqlDbType.NVarChar),
					new SqlParameter("@CM_SalesNum", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_Treatment", SqlDbType.NVarChar),
					new SqlParameter("@CM_CustomerImpression", SqlDbType.NVarChar),
					new SqlParameter("@CM_Other", SqlDbType.NVarChar)};
            // The cast to object lets ?? fall back to DBNull.Value. A parameter whose Value is
            // left null is treated by ADO.NET as not supplied, and the command fails. DBNull sends
            // SQL NULL instead.
            parameters[0].Value = (object)model.CM_Name ?? DBNull.Value;
            parameters[1].Value = (object)model.CM_BrandBG ?? DBNull.Value;
            parameters[2].Value = (object)model.CM_Background ?? DBNull.Value;
            parameters[3].Value = (object)model.CM_Development ?? DBNull.Value;
            parameters[4].Value = (object)model.CM_Employees ?? DBNull.Value;
            parameters[5].Value = (object)model.CM_Website ?? DBNull.Value;
            parameters[6].Value = (object)model.CM_Addr ?? DBNull.Value;
            parameters[7].Value = (object)model.CM_MarketShare ?? DBNull.Value;
            parameters[8].Value = (object)model.CM_AnnualSales ?? DBNull.Value;
            parameters[9].Value = (object)model.CM_Feature ?? DBNull.Value;
            parameters[10].Value = (object)model.CM_Leader ?? DBNull.Value;
            parameters[11].Value = (object)model.CM_BizRange ?? DBNull.Value;
            // If the model's level is null, the column is stored as SQL NULL.
            parameters[12].Value = (object)model.CM_Level ?? DBNull.Value;
            parameters[13].Value = (object)model.CM_Property ?? DBNull.Value;
            parameters[14].Value = (object)model.CM_ContactName ?? DBNull.Value;
            parameters[15].Value = (object)model.CM_ContactTP ?? DBNull.Value;
            parameters[16].Value = (object)model.CM_ContactFax ?? DBNull.Value;
            parameters[17].Value = (object)model.CM_ContactMail ?? DBNull.Value;
            parameters[18].Value = (object)model.CM_Memo ?? DBNull.Value;
            parameters[19].Value = (object)model.CM_Principal ?? DBNull.Value;
            parameters[20].Value = (object)model.CM_PrincipalExperience ?? DBNull.Value;
            parameters[21].Value = (object)model.CM_SalesNum ?? DBNull.Value;
            parameters[22].Value = (object)model.CM_Treatment ?? DBNull.Value;
            parameters[23].Value = (object)model.CM_CustomerImpression ?? DBNull.Value;
            parameters[24].Value = (object)model.CM_Other ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar comes back as 0. Callers must treat 0 as "no id" rather than a real
            // key.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.Competitor model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Competitor set ");
            strSql.Append("CM_Name=@CM_Name,");
            strSql.Append("CM_BrandBG=@CM_BrandBG,");
            strSql.Append("CM_Background=@CM_Background,");
            strSql.Append("CM_Development=@CM_Development,");
            strSql.Append("CM_Employees=@CM_Employees,");
            strSql.Append("CM_Website=@CM_Website,");
            strSql.Append("CM_Addr=@CM_Addr,");
            strSql.Append("CM_MarketShare=@CM_MarketShare,");
            strSql.Append("CM_AnnualSales=@CM_AnnualSales,");
            strSql.Append("CM_Feature=@CM_Feature,");
            strSql.Append("CM_Leader=@CM_Leader,");
            strSql.Append("CM_BizRange=@CM_BizRange,");
            strSql.Append("CM_Level=@CM_Level,");
            strSql.Append("CM_Property=@CM_Property,");
            strSql.Append("CM_ContactName=@CM_ContactName,");
            strSql.Append("CM_ContactTP=@CM_ContactTP,");
            strSql.Append("CM_ContactFax=@CM_ContactFax,");
            strSql.Append("CM_ContactMail=@CM_ContactMail,");
            strSql.Append("CM_Memo=@CM_Memo,");
            strSql.Append("CM_Principal=@CM_Principal,");
            strSql.Append("CM_PrincipalExperience=@CM_PrincipalExperience,");
            strSql.Append("CM_SalesNum=@CM_SalesNum,");
            strSql.Append("CM_Treatment=@CM_Treatment,");
            strSql.Append("CM_CustomerImpression=@CM_CustomerImpression,");
            strSql.Append("CM_Other=@CM_Other");
            strSql.Append(" where CM_Code=@CM_Code");
            // CM_Code is last here, at index 25, because it feeds only the where clause. The other
            // 25 entries line up with Add.
            SqlParameter[] parameters = {
					new SqlParameter("@CM_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_BrandBG", SqlDbType.NVarChar),
					new SqlParameter("@CM_Background", SqlDbType.NVarChar),
					new SqlParameter("@CM_Development", SqlDbType.NVarChar),
					new SqlParameter("@CM_Employees", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_Website", SqlDbType.NVarChar,500),
					new SqlParameter("@CM_Addr", SqlDbType.NVarChar,500),
					new SqlParameter("@CM_MarketShare", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_AnnualSales", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_Feature", SqlDbType.NVarChar),
					new SqlParameter("@CM_Leader", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_BizRange", SqlDbType.NVarChar),
					new SqlParameter("@CM_Level", SqlDbType.Int,4),
					new SqlParameter("@CM_Property", SqlDbType.Int,4),
					new SqlParameter("@CM_ContactName", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_ContactTP", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_ContactFax", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_ContactMail", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_Memo", SqlDbType.NVarChar),
					new SqlParameter("@CM_Principal", SqlDbType.NVarChar,100),
					new SqlParameter("@CM_PrincipalExperience", SqlDbType.NVarChar),
					new SqlParameter("@CM_SalesNum", SqlDbType.NVarChar,50),
					new SqlParameter("@CM_Treatment", SqlDbType.NVarChar),
					new SqlParameter("@CM_CustomerImpression", SqlDbType.NVarChar),
					new SqlParameter("@CM_Other", SqlDbType.NVarChar),
					new SqlParameter("@CM_Code", SqlDbType.Int,4)};
            // Every column is overwritten. A null field in the model clears that column to NULL;
            // it does not keep the stored value. Callers should load the full model first.
            parameters[0].Value = (object)model.CM_Name ?? DBNull.Value;
            parameters[1].Value = (object)model.CM_BrandBG ?? DBNull.Value;
            parameters[2].Value = (object)model.CM_Background ?? DBNull.Value;
            parameters[3].Value = (object)model.CM_Development ?? DBNull.Value;
            parameters[4].Value = (object)model.CM_Employees ?? DBNull.Value;
            parameters[5].Value = (object)model.CM_Website ?? DBNull.Value;
            parameters[6].Value = (object)model.CM_Addr ?? DBNull.Value;
            parameters[7].Value = (object)model.CM_MarketShare ?? DBNull.Value;
            parameters[8].Value = (object)model.CM_AnnualSales ?? DBNull.Value;
            parameters[9].Value = (object)model.CM_Feature ?? DBNull.Value;
            parameters[10].Value = (object)model.CM_Leader ?? DBNull.Value;
            parameters[11].Value = (object)model.CM_BizRange ?? DBNull.Value;
            parameters[12].Value = (object)model.CM_Level ?? DBNull.Value;
            parameters[13].Value = (object)model.CM_Property ?? DBNull.Value;
            parameters[14].Value = (object)model.CM_ContactName ?? DBNull.Value;
            parameters[15].Value = (object)model.CM_ContactTP ?? DBNull.Value;
            parameters[16].Value = (object)model.CM_ContactFax ?? DBNull.Value;
            parameters[17].Value = (object)model.CM_ContactMail ?? DBNull.Value;
            parameters[18].Value = (object)model.CM_Memo ?? DBNull.Value;
            parameters[19].Value = (object)model.CM_Principal ?? DBNull.Value;
            parameters[20].Value = (object)model.CM_PrincipalExperience ?? DBNull.Value;
            parameters[21].Value = (object)model.CM_SalesNum ?? DBNull.Value;
            parameters[22].Value = (object)model.CM_Treatment ?? DBNull.Value;
            parameters[23].Value = (object)model.CM_CustomerImpression ?? DBNull.Value;
            parameters[24].Value = (object)model.CM_Other ?? DBNull.Value;
            // If no row has this code, nothing is updated and Update returns false.
            parameters[25].Value = model.CM_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row with this code existed, so nothing was deleted.
        /// </summary>
        public bool Delete(int CM_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Competitor ");
            strSql.Append(" where CM_Code=@CM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CM_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// CM_Codelist goes into the IN clause as written, e.g. "3,7,12". An empty string produces
        /// "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string CM_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Competitor ");
            // This statement has no parameters, so the list text must already be valid SQL for an
            // IN list.
            strSql.Append(" where CM_Code in (" + CM_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code. "top 1" limits the result to a single row even
        /// if the code were not unique.
        /// </summary>
        public Ixtalix.Model.Competitor GetModel(int CM_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CM_Code,CM_Name,CM_BrandBG,CM_Background,CM_Development,CM_Employees,CM_Website,CM_Addr,CM_MarketShare,CM_AnnualSales,CM_Feature,CM_Leader,CM_BizRange,CM_Level,CM_Property,CM_ContactName,CM_ContactTP,CM_ContactFax,CM_ContactMail,CM_Memo,CM_Principal,CM_PrincipalExperience,CM_SalesNum,CM_Treatment,CM_CustomerImpression,CM_Other from TB_Competitor ");
            strSql.Append(" where CM_Code=@CM_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CM_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CM_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DataRow never returns C# null for a SQL NULL; it returns DBNull. So the null checks
        /// below always pass. DBNull.ToString() is "", so a NULL text column becomes "" in the
        /// model. A later Update then writes "" back where NULL used to be.
        /// </summary>
        public Ixtalix.Model.Competitor DataRowToModel(DataRow row) {
            Ixtalix.Model.Competitor model = new Ixtalix.Model.Competitor();
            // A null row gives back a new, empty model rather than null.
            if (row != null) {
                // The "" check is what skips NULL integer columns. Those fields keep the model's
                // defaults instead of reaching int.Parse, which would throw on "".
                if (row["CM_Code"] != null && row["CM_Code"].ToString() != "") {
                    model.CM_Code = int.Parse(row["CM_Code"].ToString());
                }
                if (row["CM_Name"] != null) {
                    model.CM_Name = row["CM_Name"].ToString();
                }
                if (row["CM_BrandBG"] != null) {
                    model.CM_BrandBG = row["CM_BrandBG"].ToString();
                }
                if (row["CM_Background"] != null) {
                    model.CM_Background = row["CM_Background"].ToString();
                }
                if (row["CM_Development"] != null) {
                    model.CM_Development = row["CM_Development"].ToString();
                }
                if (row["CM_Employees"] != null) {
                    model.CM_Employees = row["CM_Employees"].ToString();
                }
                if (row["CM_Website"] != null) {
                    model.CM_Website = row["CM_Website"].ToString();
                }
                if (row["CM_Addr"] != null) {
                    model.CM_Addr = row["CM_Addr"].ToString();
                }
                if (row["CM_MarketShare"] != null) {
                    model.CM_MarketShare = row["CM_MarketShare"].ToString();
                }
                if (row["CM_AnnualSales"] != null) {
                    model.CM_AnnualSales = row["CM_AnnualSales"].ToString();
                }
                if (row["CM_Feature"] != null) {
                    model.CM_Feature = row["CM_Feature"].ToString();
                }
                if (row["CM_Leader"] != null) {
                    model.CM_Leader = row["CM_Leader"].ToString();
                }
                if (row["CM_BizRange"] != null) {
                    model.CM_BizRange = row["CM_BizRange"].ToString();
                }
                if (row["CM_Level"] != null && row["CM_Level"].ToString() != "") {
                    model.CM_Level = int.Parse(row["CM_Level"].ToString());
                }
                if (row["CM_Property"] != null && row["CM_Property"].ToString() != "") {
                    model.CM_Property = int.Parse(row["CM_Property"].ToString());
                }
                if (row["CM_ContactName"] != null) {
                    model.CM_ContactName = row["CM_ContactName"].ToString();
                }
                if (row["CM_ContactTP"] != null) {
                    model.CM_ContactTP = row["CM_ContactTP"].ToString();
                }
                if (row["CM_ContactFax"] != null) {
                    model.CM_ContactFax = row["CM_ContactFax"].ToString();
                }
                if (row["CM_ContactMail"] != null) {
                    model.CM_ContactMail = row["CM_ContactMail"].ToString();
                }
                if (row["CM_Memo"] != null) {
                    model.CM_Memo = row["CM_Memo"].ToString();
                }
                if (row["CM_Principal"] != null) {
                    model.CM_Principal = row["CM_Principal"].ToString();
                }
                if (row["CM_PrincipalExperience"] != null) {
                    model.CM_PrincipalExperience = row["CM_PrincipalExperience"].ToString();
                }
                if (row["CM_SalesNum"] != null) {
                    model.CM_SalesNum = row["CM_SalesNum"].ToString();
                }
                if (row["CM_Treatment"] != null) {
                    model.CM_Treatment = row["CM_Treatment"].ToString();
                }
                if (row["CM_CustomerImpression"] != null) {
                    model.CM_CustomerImpression = row["CM_CustomerImpression"].ToString();
                }
                if (row["CM_Other"] != null) {
                    model.CM_Other = row["CM_Other"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is the condition text without the word "where". It must not be null, because
        /// Trim would throw. An empty or blank string returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CM_Code,CM_Name,CM_BrandBG,CM_Background,CM_Development,CM_Employees,CM_Website,CM_Addr,CM_MarketShare,CM_AnnualSales,CM_Feature,CM_Leader,CM_BizRange,CM_Level,CM_Property,CM_ContactName,CM_ContactTP,CM_ContactFax,CM_ContactMail,CM_Memo,CM_Principal,CM_PrincipalExperience,CM_SalesNum,CM_Treatment,CM_CustomerImpression,CM_Other ");
            strSql.Append(" FROM TB_Competitor ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less puts no row limit on the query.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CM_Code,CM_Name,CM_BrandBG,CM_Background,CM_Development,CM_Employees,CM_Website,CM_Addr,CM_MarketShare,CM_AnnualSales,CM_Feature,CM_Leader,CM_BizRange,CM_Level,CM_Property,CM_ContactName,CM_ContactTP,CM_ContactFax,CM_ContactMail,CM_Memo,CM_Principal,CM_PrincipalExperience,CM_SalesNum,CM_Treatment,CM_CustomerImpression,CM_Other ");
            strSql.Append(" FROM TB_Competitor ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended. An empty value leaves "order by" with nothing after
            // it, so the query fails. Pass a column, e.g. "CM_Code desc".
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Competitor ");
            // A blank strWhere counts the whole table; the same null rule as GetList applies.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            // A null scalar is reported as 0 rows.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// startIndex and endIndex are 1-based and both inclusive, because ROW_NUMBER starts at 1
        /// and BETWEEN includes both ends. For page 3 with 10 rows per page, pass 21 and 30.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby must be non-null and name a column of TB_Competitor, because "T." is put in
            // front of it. For example, "CM_Name desc" becomes "order by T.CM_Name desc". An empty
            // value falls back to newest code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CM_Code desc");
            }
            // Every result row also carries the computed Row column next to the table's own
            // columns.
            strSql.Append(")AS Row, T.*  from TB_Competitor T ");
            // The filter is applied inside the subquery, before paging. Row numbers therefore
            // count only matching rows, and each page holds up to endIndex - startIndex + 1 of
            // them.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// This works like GetListByPage, plus display values for the level and property codes,
        /// read from TB_SysBaseDetail as Level and Property.
        /// </summary>
        public DataSet GetCompetitorListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CM_Code desc");
            }
            strSql.Append(")AS Row, T.*, ");
            strSql.Append("L.SBD_Value AS Level, P.SBD_Value AS Property ");
            // The joins are left outer, so a competitor with no matching detail code still
            // appears, with Level or Property as NULL. If several detail rows share one code, the
            // competitor appears once per match, and each copy takes up a row number on the page.
            strSql.Append(" from TB_Competitor T left outer join TB_SysBaseDetail L on T.CM_Level=L.SBD_DetailCode ");
            strSql.Append("left outer join TB_SysBaseDetail P on T.CM_Property=P.SBD_DetailCode ");
            // The filter can refer to the T, L and P aliases, because it is placed after the
            // joins.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
