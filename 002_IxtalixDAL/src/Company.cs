using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Company rows keyed by EP_Code. It follows the same query conventions as
    /// CalendarProduct.
    /// </summary>
    public class Company {
        public Company() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("EP_Code", "TB_Company");
        }

        public bool Exists(int EP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Company");
            strSql.Append(" where EP_Code=@EP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@EP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = EP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts every column except EP_Code and returns the new identity value. Returns 0 when
        /// the scalar comes back null.
        /// </summary>
        public int Add(Ixtalix.Model.Company model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Company(");
            strSql.Append("EP_ParentCode,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_PropertyNo,EP_CorpPerson,EP_RegAmount,EP_YearProfit,EP_YearMoney,EP_Industry,EP_OpPerson,EP_OpDate,EP_Memo)");
            strSql.Append(" values (");
            strSql.Append("@EP_ParentCode,@EP_Name,@EP_ShortName,@EP_Phone,@EP_Fax,@EP_PostCode,@EP_WebSite,@EP_Describe,@EP_AddressCode,@EP_Address,@EP_SetupDate,@EP_Employee,@EP_AccountNo,@EP_TaxNo,@EP_Bank,@EP_ManageRange,@EP_PropertyNo,@EP_CorpPerson,@EP_RegAmount,@EP_YearProfit,@EP_YearMoney,@EP_Industry,@EP_OpPerson,@EP_OpDate,@EP_Memo)");
            // @@IDENTITY is the last identity value made in the session, including any made by
            // triggers that this insert fires.
            strSql.Append(";select @@IDENTITY");
            // SqlClient binds these parameters by name. The order only matters for the index
            // assignments below, which must stay aligned with this array.
            SqlParameter[] parameters = {
					new SqlParameter("@EP_ParentCode", SqlDbType.Int,4),
					new SqlParameter("@EP_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ShortName", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_PostCode", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_WebSite", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Describe", SqlDbType.NVarChar),
					new SqlParameter("@EP_AddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Address", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_SetupDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Employee", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_AccountNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_TaxNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Bank", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ManageRange", SqlDbType.NVarChar),
					new SqlParameter("@EP_PropertyNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_CorpPerson", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_RegAmount", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearProfit", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearMoney", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Industry", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_OpPerson", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_OpDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Memo", SqlDbType.NVarChar)};
            // Strings longer than a declared Size are cut to that size when sent. NVarChar
            // parameters with no size take their length from the value.
            parameters[0].Value = model.EP_ParentCode;
            parameters[1].Value = model.EP_Name;
            parameters[2].Value = model.EP_ShortName;
            parameters[3].Value = model.EP_Phone;
            parameters[4].Value = model.EP_Fax;
            parameters[5].Value = model.EP_PostCode;
            parameters[6].Value = model.EP_WebSite;
            parameters[7].Value = model.EP_Describe;
            parameters[8].Value = model.EP_AddressCode;
            parameters[9].Value = model.EP_Address;
            parameters[10].Value = model.EP_SetupDate;
            parameters[11].Value = model.EP_Employee;
            parameters[12].Value = model.EP_AccountNo;
            parameters[13].Value = model.EP_TaxNo;
            parameters[14].Value = model.EP_Bank;
            parameters[15].Value = model.EP_ManageRange;
            parameters[16].Value = model.EP_PropertyNo;
            parameters[17].Value = model.EP_CorpPerson;
            parameters[18].Value = model.EP_RegAmount;
            parameters[19].Value = model.EP_YearProfit;
            parameters[20].Value = model.EP_YearMoney;
            parameters[21].Value = model.EP_Industry;
            parameters[22].Value = model.EP_OpPerson;
            parameters[23].Value = model.EP_OpDate;
            parameters[24].Value = model.EP_Memo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY is numeric, so Convert.ToInt32 throws OverflowException for values
                // outside the int range.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All 25 data columns are overwritten, so fields left unset in the model are written as
        /// they are. Returns false when no row has model.EP_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.Company model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Company set ");
            strSql.Append("EP_ParentCode=@EP_ParentCode,");
            strSql.Append("EP_Name=@EP_Name,");
            strSql.Append("EP_ShortName=@EP_ShortName,");
            strSql.Append("EP_Phone=@EP_Phone,");
            strSql.Append("EP_Fax=@EP_Fax,");
            strSql.Append("EP_PostCode=@EP_PostCode,");
            strSql.Append("EP_WebSite=@EP_WebSite,");
            strSql.Append("EP_Describe=@EP_Describe,");
            strSql.Append("EP_AddressCode=@EP_AddressCode,");
            strSql.Append("EP_Address=@EP_Address,");
            strSql.Append("EP_SetupDate=@EP_SetupDate,");
            strSql.Append("EP_Employee=@EP_Employee,");
            strSql.Append("EP_AccountNo=@EP_AccountNo,");
            strSql.Append("EP_TaxNo=@EP_TaxNo,");
            strSql.Append("EP_Bank=@EP_Bank,");
            strSql.Append("EP_ManageRange=@EP_ManageRange,");
            strSql.Append("EP_PropertyNo=@EP_PropertyNo,");
            strSql.Append("EP_CorpPerson=@EP_CorpPerson,");
            strSql.Append("EP_RegAmount=@EP_RegAmount,");
            strSql.Append("EP_YearProfit=@EP_YearProfit,");
            strSql.Append("EP_YearMoney=@EP_YearMoney,");
            strSql.Append("EP_Industry=@EP_Industry,");
            strSql.Append("EP_OpPerson=@EP_OpPerson,");
            strSql.Append("EP_OpDate=@EP_OpDate,");
            strSql.Append("EP_Memo=@EP_Memo");
            strSql.Append(" where EP_Code=@EP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@EP_ParentCode", SqlDbType.Int,4),
					new SqlParameter("@EP_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ShortName", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_PostCode", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_WebSite", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Describe", SqlDbType.NVarChar),
					new SqlParameter("@EP_AddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Address", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_SetupDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Employee", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_AccountNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_TaxNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Bank", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ManageRange", SqlDbType.NVarChar),
					new SqlParameter("@EP_PropertyNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_CorpPerson", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_RegAmount", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearProfit", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearMoney", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Industry", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_OpPerson", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_OpDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Memo", SqlDbType.NVarChar),
					new SqlParameter("@EP_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.EP_ParentCode;
            parameters[1].Value = model.EP_Name;
            parameters[2].Value = model.EP_ShortName;
            parameters[3].Value = model.EP_Phone;
            parameters[4].Value = model.EP_Fax;
            parameters[5].Value = model.EP_PostCode;
            parameters[6].Value = model.EP_WebSite;
            parameters[7].Value = model.EP_Describe;
            parameters[8].Value = model.EP_AddressCode;
            parameters[9].Value = model.EP_Address;
            parameters[10].Value = model.EP_SetupDate;
            parameters[11].Value = model.EP_Employee;
            parameters[12].Value = model.EP_AccountNo;
            parameters[13].Value = model.EP_TaxNo;
            parameters[14].Value = model.EP_Bank;
            parameters[15].Value = model.EP_ManageRange;
            parameters[16].Value = model.EP_PropertyNo;
            parameters[17].Value = model.EP_CorpPerson;
            parameters[18].Value = model.EP_RegAmount;
            parameters[19].Value = model.EP_YearProfit;
            parameters[20].Value = model.EP_YearMoney;
            parameters[21].Value = model.EP_Industry;
            parameters[22].Value = model.EP_OpPerson;
            parameters[23].Value = model.EP_OpDate;
            parameters[24].Value = model.EP_Memo;
            // EP_Code is last in the array to match the trailing WHERE parameter.
            parameters[25].Value = model.EP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had this EP_Code.
        /// </summary>
        public bool Delete(int EP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Company ");
            strSql.Append(" where EP_Code=@EP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@EP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = EP_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string EP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Company ");
            // EP_Codelist is pasted into the IN list as text and must be comma-separated integers
            // such as "1,4". An empty value produces invalid SQL.
            strSql.Append(" where EP_Code in (" + EP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no company has this EP_Code.
        /// </summary>
        public Ixtalix.Model.Company GetModel(int EP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 EP_Code,EP_ParentCode,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_PropertyNo,EP_CorpPerson,EP_RegAmount,EP_YearProfit,EP_YearMoney,EP_Industry,EP_OpPerson,EP_OpDate,EP_Memo from TB_Company ");
            strSql.Append(" where EP_Code=@EP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@EP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = EP_Code;

            Ixtalix.Model.Company model = new Ixtalix.Model.Company();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Each check of row[...] != null is true for any existing column, because missing values
        /// arrive as DBNull rather than null. For string fields, DBNull therefore becomes "", not
        /// null. Numeric and date fields test for "" and keep their defaults when empty.
        /// </summary>
        public Ixtalix.Model.Company DataRowToModel(DataRow row) {
            Ixtalix.Model.Company model = new Ixtalix.Model.Company();
            if (row != null) {
                if (row["EP_Code"] != null && row["EP_Code"].ToString() != "") {
                    model.EP_Code = int.Parse(row["EP_Code"].ToString());
                }
                if (row["EP_ParentCode"] != null && row["EP_ParentCode"].ToString() != "") {
                    model.EP_ParentCode = int.Parse(row["EP_ParentCode"].ToString());
                }
                if (row["EP_Name"] != null) {
                    model.EP_Name = row["EP_Name"].ToString();
                }
                if (row["EP_ShortName"] != null) {
                    model.EP_ShortName = row["EP_ShortName"].ToString();
                }
                if (row["EP_Phone"] != null) {
                    model.EP_Phone = row["EP_Phone"].ToString();
                }
                if (row["EP_Fax"] != null) {
                    model.EP_Fax = row["EP_Fax"].ToString();
                }
                if (row["EP_PostCode"] != null) {
                    model.EP_PostCode = row["EP_PostCode"].ToString();
                }
                if (row["EP_WebSite"] != null) {
                    model.EP_WebSite = row["EP_WebSite"].ToString();
                }
                if (row["EP_Describe"] != null) {
                    model.EP_Describe = row["EP_Describe"].ToString();
                }
                if (row["EP_AddressCode"] != null) {
                    model.EP_AddressCode = row["EP_AddressCode"].ToString();
                }
                if (row["EP_Address"] != null) {
                    model.EP_Address = row["EP_Address"].ToString();
                }
                // The date is rebuilt by formatting with ToString and parsing back. Both steps use
                // the current culture, so they must run under the same culture.
                if (row["EP_SetupDate"] != null && row["EP_SetupDate"].ToString() != "") {
                    model.EP_SetupDate = DateTime.Parse(row["EP_SetupDate"].ToString());
                }
                if (row["EP_Employee"] != null) {
                    model.EP_Employee = row["EP_Employee"].ToString();
                }
                if (row["EP_AccountNo"] != null) {
                    model.EP_AccountNo = row["EP_AccountNo"].ToString();
                }
                if (row["EP_TaxNo"] != null) {
                    model.EP_TaxNo = row["EP_TaxNo"].ToString();
                }
                if (row["EP_Bank"] != null) {
                    model.EP_Bank = row["EP_Bank"].ToString();
                }
                if (row["EP_ManageRange"] != null) {
                    model.EP_ManageRange = row["EP_ManageRange"].ToString();
                }
                if (row["EP_PropertyNo"] != null) {
                    model.EP_PropertyNo = row["EP_PropertyNo"].ToString();
                }
                if (row["EP_CorpPerson"] != null) {
                    model.EP_CorpPerson = row["EP_CorpPerson"].ToString();
                }
                if (row["EP_RegAmount"] != null) {
                    model.EP_RegAmount = row["EP_RegAmount"].ToString();
                }
                if (row["EP_YearProfit"] != null) {
                    model.EP_YearProfit = row["EP_YearProfit"].ToString();
                }
                if (row["EP_YearMoney"] != null) {
                    model.EP_YearMoney = row["EP_YearMoney"].ToString();
                }
                if (row["EP_Industry"] != null) {
                    model.EP_Industry = row["EP_Industry"].ToString();
                }
                if (row["EP_OpPerson"] != null) {
                    model.EP_OpPerson = row["EP_OpPerson"].ToString();
                }
                if (row["EP_OpDate"] != null && row["EP_OpDate"].ToString() != "") {
                    model.EP_OpDate = DateTime.Parse(row["EP_OpDate"].ToString());
                }
                if (row["EP_Memo"] != null) {
                    model.EP_Memo = row["EP_Memo"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select EP_Code,EP_ParentCode,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_PropertyNo,EP_CorpPerson,EP_RegAmount,EP_YearProfit,EP_YearMoney,EP_Industry,EP_OpPerson,EP_OpDate,EP_Memo ");
            strSql.Append(" FROM TB_Company ");
            // strWhere is a predicate without WHERE, and "" returns the whole table. Null throws
            // on Trim.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less returns all rows.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" EP_Code,EP_ParentCode,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_PropertyNo,EP_CorpPerson,EP_RegAmount,EP_YearProfit,EP_YearMoney,EP_Industry,EP_OpPerson,EP_OpDate,EP_Memo ");
            strSql.Append(" FROM TB_Company ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required. Without a column list the statement ends in "order by" and
            // fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Company ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A null scalar is reported as zero rows.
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
                // orderby is prefixed with T., so its first term must be a TB_Company column, e.g.
                // "EP_Name" becomes "T.EP_Name". An empty value falls back to the newest EP_Code
                // first.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.EP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Company T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // The filter applies before numbering, so pages are counted over the filtered rows
                // only.
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row numbers are 1-based and inclusive: a start of 1 and an end of 10 return the
            // first ten rows. Each row also has a Row column ahead of the TB_Company columns.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
