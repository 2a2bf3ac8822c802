using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CompetitorProduct rows. The class holds no fields, so one instance can
    /// serve any number of calls.
    /// </summary>
    public class CompetitorProduct {
        public CompetitorProduct() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("CP_Code", "TB_CompetitorProduct");
        }

        public bool Exists(int CP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CompetitorProduct");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.CompetitorProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CompetitorProduct(");
            strSql.Append("CP_Competitor,CP_Name,CP_TimeMarket,CP_Location,CP_Condition,CP_IndustryRank,CP_YearOutput,CP_Quote,CP_TranPrice,CP_Advantage,CP_Feature,CP_Shortcoming,CP_Promotion,CP_Aim,CP_Quality,CP_Spec,CP_AfterService,CP_Accident,CP_DealerReplace)");
            strSql.Append(" values (");
            strSql.Append("@CP_Competitor,@CP_Name,@CP_TimeMarket,@CP_Location,@CP_Condition,@CP_IndustryRank,@CP_YearOutput,@CP_Quote,@CP_TranPrice,@CP_Advantage,@CP_Feature,@CP_Shortcoming,@CP_Promotion,@CP_Aim,@CP_Quality,@CP_Spec,@CP_AfterService,@CP_Accident,@CP_DealerReplace)");
            // The trailing select returns the identity value generated by this insert in the same
            // batch, so Add yields the new CP_Code. A null result is returned as 0.
            strSql.Append(";select @@IDENTITY");
            // The 19 parameters follow the column list above one for one. The index assignments
            // below rely on this order, so a new column must be added at the same position in the
            // column list, the value list, this array and the assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Competitor", SqlDbType.Int,4),
					new SqlParameter("@CP_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_TimeMarket", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_Location", SqlDbType.NVarChar,500),
					new SqlParameter("@CP_Condition", SqlDbType.NVarChar),
					new SqlParameter("@CP_IndustryRank", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_YearOutput", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_Quote", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_TranPrice", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_Advantage", SqlDbType.NVarChar),
					new SqlParameter("@CP_Feature", SqlDbType.NVarChar),
					new SqlParameter("@CP_Shortcoming", SqlDbType.NVarChar),
					new SqlParameter("@CP_Promotion", SqlDbType.NVarChar),
					new SqlParameter("@CP_Aim", SqlDbType.NVarChar),
					new SqlParameter("@CP_Quality", SqlDbType.NVarChar),
					new SqlParameter("@CP_Spec", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_AfterService", SqlDbType.NVarChar),
					new SqlParameter("@CP_Accident", SqlDbType.NVarChar),
					new SqlParameter("@CP_DealerReplace", SqlDbType.NVarChar)};
            // CP_Competitor is assigned as it is, while every text field maps null to DBNull so
            // the column stores NULL.
            parameters[0].Value = model.CP_Competitor;
            parameters[1].Value = (object)model.CP_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.CP_TimeMarket ?? DBNull.Value;
            parameters[3].Value = (object)model.CP_Location ?? DBNull.Value;
            parameters[4].Value = (object)model.CP_Condition ?? DBNull.Value;
            parameters[5].Value = (object)model.CP_IndustryRank ?? DBNull.Value;
            parameters[6].Value = (object)model.CP_YearOutput ?? DBNull.Value;
            parameters[7].Value = (object)model.CP_Quote ?? DBNull.Value;
            parameters[8].Value = (object)model.CP_TranPrice ?? DBNull.Value;
            parameters[9].Value = (object)model.CP_Advantage ?? DBNull.Value;
            parameters[10].Value = (object)model.CP_Feature ?? DBNull.Value;
            parameters[11].Value = (object)model.CP_Shortcoming ?? DBNull.Value;
            parameters[12].Value = (object)model.CP_Promotion ?? DBNull.Value;
            parameters[13].Value = (object)model.CP_Aim ?? DBNull.Value;
            parameters[14].Value = (object)model.CP_Quality ?? DBNull.Value;
            parameters[15].Value = (object)model.CP_Spec ?? DBNull.Value;
            parameters[16].Value = (object)model.CP_AfterService ?? DBNull.Value;
            parameters[17].Value = (object)model.CP_Accident ?? DBNull.Value;
            parameters[18].Value = (object)model.CP_DealerReplace ?? DBNull.Value;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.CompetitorProduct model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CompetitorProduct set ");
            strSql.Append("CP_Competitor=@CP_Competitor,");
            strSql.Append("CP_Name=@CP_Name,");
            strSql.Append("CP_TimeMarket=@CP_TimeMarket,");
            strSql.Append("CP_Location=@CP_Location,");
            strSql.Append("CP_Condition=@CP_Condition,");
            strSql.Append("CP_IndustryRank=@CP_IndustryRank,");
            strSql.Append("CP_YearOutput=@CP_YearOutput,");
            strSql.Append("CP_Quote=@CP_Quote,");
            strSql.Append("CP_TranPrice=@CP_TranPrice,");
            strSql.Append("CP_Advantage=@CP_Advantage,");
            strSql.Append("CP_Feature=@CP_Feature,");
            strSql.Append("CP_Shortcoming=@CP_Shortcoming,");
            strSql.Append("CP_Promotion=@CP_Promotion,");
            strSql.Append("CP_Aim=@CP_Aim,");
            strSql.Append("CP_Quality=@CP_Quality,");
            strSql.Append("CP_Spec=@CP_Spec,");
            strSql.Append("CP_AfterService=@CP_AfterService,");
            strSql.Append("CP_Accident=@CP_Accident,");
            strSql.Append("CP_DealerReplace=@CP_DealerReplace");
            strSql.Append(" where CP_Code=@CP_Code");
            // Same parameters as Add, plus CP_Code appended last at index 19, which feeds only the
            // where clause.
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Competitor", SqlDbType.Int,4),
					new SqlParameter("@CP_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_TimeMarket", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_Location", SqlDbType.NVarChar,500),
					new SqlParameter("@CP_Condition", SqlDbType.NVarChar),
					new SqlParameter("@CP_IndustryRank", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_YearOutput", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_Quote", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_TranPrice", SqlDbType.NVarChar,50),
					new SqlParameter("@CP_Advantage", SqlDbType.NVarChar),
					new SqlParameter("@CP_Feature", SqlDbType.NVarChar),
					new SqlParameter("@CP_Shortcoming", SqlDbType.NVarChar),
					new SqlParameter("@CP_Promotion", SqlDbType.NVarChar),
					new SqlParameter("@CP_Aim", SqlDbType.NVarChar),
					new SqlParameter("@CP_Quality", SqlDbType.NVarChar),
					new SqlParameter("@CP_Spec", SqlDbType.NVarChar,100),
					new SqlParameter("@CP_AfterService", SqlDbType.NVarChar),
					new SqlParameter("@CP_Accident", SqlDbType.NVarChar),
					new SqlParameter("@CP_DealerReplace", SqlDbType.NVarChar),
					new SqlParameter("@CP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.CP_Competitor;
            parameters[1].Value = (object)model.CP_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.CP_TimeMarket ?? DBNull.Value;
            parameters[3].Value = (object)model.CP_Location ?? DBNull.Value;
            parameters[4].Value = (object)model.CP_Condition ?? DBNull.Value;
            parameters[5].Value = (object)model.CP_IndustryRank ?? DBNull.Value;
            parameters[6].Value = (object)model.CP_YearOutput ?? DBNull.Value;
            parameters[7].Value = (object)model.CP_Quote ?? DBNull.Value;
            parameters[8].Value = (object)model.CP_TranPrice ?? DBNull.Value;
            parameters[9].Value = (object)model.CP_Advantage ?? DBNull.Value;
            parameters[10].Value = (object)model.CP_Feature ?? DBNull.Value;
            parameters[11].Value = (object)model.CP_Shortcoming ?? DBNull.Value;
            parameters[12].Value = (object)model.CP_Promotion ?? DBNull.Value;
            parameters[13].Value = (object)model.CP_Aim ?? DBNull.Value;
            parameters[14].Value = (object)model.CP_Quality ?? DBNull.Value;
            parameters[15].Value = (object)model.CP_Spec ?? DBNull.Value;
            parameters[16].Value = (object)model.CP_AfterService ?? DBNull.Value;
            parameters[17].Value = (object)model.CP_Accident ?? DBNull.Value;
            parameters[18].Value = (object)model.CP_DealerReplace ?? DBNull.Value;
            // The key is used only to find the row and is never rewritten.
            parameters[19].Value = model.CP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when a row with this CP_Code was changed. A missing code gives false, not
            // an exception.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int CP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CompetitorProduct ");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False means no row had this code.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string CP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CompetitorProduct ");
            // The list goes into the IN clause as written. It must be a non-empty, comma-separated
            // list of codes, e.g. "3,7,12"; an empty one gives "in ()" and the statement fails.
            strSql.Append(" where CP_Code in (" + CP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.CompetitorProduct GetModel(int CP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CP_Code,CP_Competitor,CP_Name,CP_TimeMarket,CP_Location,CP_Condition,CP_IndustryRank,CP_YearOutput,CP_Quote,CP_TranPrice,CP_Advantage,CP_Feature,CP_Shortcoming,CP_Promotion,CP_Aim,CP_Quality,CP_Spec,CP_AfterService,CP_Accident,CP_DealerReplace from TB_CompetitorProduct ");
            strSql.Append(" where CP_Code=@CP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CP_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Key lookup limited to one row; returns null when no row matches.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.CompetitorProduct DataRowToModel(DataRow row) {
            Ixtalix.Model.CompetitorProduct model = new Ixtalix.Model.CompetitorProduct();
            if (row != null) {
                // A NULL column holds DBNull, whose text is empty. The two int columns are
                // therefore skipped when NULL and keep the model's default instead of reaching
                // int.Parse.
                if (row["CP_Code"] != null && row["CP_Code"].ToString() != "") {
                    model.CP_Code = int.Parse(row["CP_Code"].ToString());
                }
                if (row["CP_Competitor"] != null && row["CP_Competitor"].ToString() != "") {
                    model.CP_Competitor = int.Parse(row["CP_Competitor"].ToString());
                }
                // The indexer never returns null for an existing column, so each text test always
                // passes. A NULL column becomes an empty string, never null, which differs from
                // what Add and Update send for a null field.
                if (row["CP_Name"] != null) {
                    model.CP_Name = row["CP_Name"].ToString();
                }
                if (row["CP_TimeMarket"] != null) {
                    model.CP_TimeMarket = row["CP_TimeMarket"].ToString();
                }
                if (row["CP_Location"] != null) {
                    model.CP_Location = row["CP_Location"].ToString();
                }
                if (row["CP_Condition"] != null) {
                    model.CP_Condition = row["CP_Condition"].ToString();
                }
                if (row["CP_IndustryRank"] != null) {
                    model.CP_IndustryRank = row["CP_IndustryRank"].ToString();
                }
                if (row["CP_YearOutput"] != null) {
                    model.CP_YearOutput = row["CP_YearOutput"].ToString();
                }
                if (row["CP_Quote"] != null) {
                    model.CP_Quote = row["CP_Quote"].ToString();
                }
                if (row["CP_TranPrice"] != null) {
                    model.CP_TranPrice = row["CP_TranPrice"].ToString();
                }
                if (row["CP_Advantage"] != null) {
                    model.CP_Advantage = row["CP_Advantage"].ToString();
                }
                if (row["CP_Feature"] != null) {
                    model.CP_Feature = row["CP_Feature"].ToString();
                }
                if (row["CP_Shortcoming"] != null) {
                    model.CP_Shortcoming = row["CP_Shortcoming"].ToString();
                }
                if (row["CP_Promotion"] != null) {
                    model.CP_Promotion = row["CP_Promotion"].ToString();
                }
                if (row["CP_Aim"] != null) {
                    model.CP_Aim = row["CP_Aim"].ToString();
                }
                if (row["CP_Quality"] != null) {
                    model.CP_Quality = row["CP_Quality"].ToString();
                }
                if (row["CP_Spec"] != null) {
                    model.CP_Spec = row["CP_Spec"].ToString();
                }
                if (row["CP_AfterService"] != null) {
                    model.CP_AfterService = row["CP_AfterService"].ToString();
                }
                if (row["CP_Accident"] != null) {
                    model.CP_Accident = row["CP_Accident"].ToString();
                }
                if (row["CP_DealerReplace"] != null) {
                    model.CP_DealerReplace = row["CP_DealerReplace"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CP_Code,CP_Competitor,CP_Name,CP_TimeMarket,CP_Location,CP_Condition,CP_IndustryRank,CP_YearOutput,CP_Quote,CP_TranPrice,CP_Advantage,CP_Feature,CP_Shortcoming,CP_Promotion,CP_Aim,CP_Quality,CP_Spec,CP_AfterService,CP_Accident,CP_DealerReplace ");
            strSql.Append(" FROM TB_CompetitorProduct ");
            // strWhere is appended exactly as given. It must not be null, and an empty or blank
            // value means no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns every matching row.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CP_Code,CP_Competitor,CP_Name,CP_TimeMarket,CP_Location,CP_Condition,CP_IndustryRank,CP_YearOutput,CP_Quote,CP_TranPrice,CP_Advantage,CP_Feature,CP_Shortcoming,CP_Promotion,CP_Aim,CP_Quality,CP_Spec,CP_AfterService,CP_Accident,CP_DealerReplace ");
            strSql.Append(" FROM TB_CompetitorProduct ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so an empty value leaves a bare "order by" and the
            // query fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CompetitorProduct ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A null scalar is read as a count of 0.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // The T. prefix is glued to orderby, so orderby must begin with a column of this
                // table, optionally followed by asc or desc. With several columns, only the first
                // one gets the prefix.
                strSql.Append("order by T." + orderby);
            } else {
                // With no explicit order the highest codes come first here, while the
                // per-competitor listing defaults to ascending.
                strSql.Append("order by T.CP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CompetitorProduct T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers start at 1 and both bounds are inclusive. For page 2 at 20 rows per
            // page, startIndex is 21 and endIndex is 40. If startIndex is greater than endIndex,
            // no rows come back.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetListByCompetitorPage(string strWhere, string orderby, int startIndex, int endIndex, string strCompetitorID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CP_Code asc");
            }
            strSql.Append(")AS Row, T.*  from TB_CompetitorProduct T ");
            strSql.Append(" WHERE T.CP_Competitor=@CP_Competitor");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // The extra filter follows the competitor condition with AND, so it must be a bare
                // predicate without its own WHERE.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Competitor", SqlDbType.NVarChar,50)			};
            // A null id is sent as SQL NULL. Equality with NULL is never true, so the page then
            // comes back empty.
            parameters[0].Value = (object)strCompetitorID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        public bool DeleteByCompetitor(int Competitor) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CompetitorProduct ");
            strSql.Append(" where CP_Competitor=@CP_Competitor");
            SqlParameter[] parameters = {
					new SqlParameter("@CP_Competitor", SqlDbType.Int,4)			};
            parameters[0].Value = Competitor;

            // False only means the competitor had no product rows; it does not signal an error.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
