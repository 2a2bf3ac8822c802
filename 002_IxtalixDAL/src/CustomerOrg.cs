using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CustomerOrg, keyed by the integer EP_Code. The column list appears in
    /// Add, Update, GetModel and both GetList overloads, and all of them must change together when
    /// a column is added or removed.
    /// </summary>
    public class CustomerOrg {
        public CustomerOrg() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("EP_Code", "TB_CustomerOrg");
        }

        public bool Exists(int EP_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CustomerOrg");
            strSql.Append(" where EP_Code=@EP_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@EP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = EP_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one organisation and returns the new EP_Code. It returns 0 when the batch gives
        /// back no value.
        /// </summary>
        public int Add(Ixtalix.Model.CustomerOrg model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CustomerOrg(");
            strSql.Append("EP_Parent,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_Type,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_Grade,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_Property,EP_BusinessPattern,EP_CorpPerson,EP_RegAmount,EP_YearMoney,EP_YearCheckDate,EP_BackFundLimit,EP_UserNo,EP_CreatePerson,EP_CreateDate,EP_Maker,EP_MakeDate,EP_Memo)");
            strSql.Append(" values (");
            // This value list must name the same columns in the same order as the column list
            // above.
            strSql.Append("@EP_Parent,@EP_Name,@EP_ShortName,@EP_Phone,@EP_Fax,@EP_PostCode,@EP_Type,@EP_WebSite,@EP_Describe,@EP_AddressCode,@EP_Address,@EP_Grade,@EP_SetupDate,@EP_Employee,@EP_AccountNo,@EP_TaxNo,@EP_Bank,@EP_ManageRange,@EP_Property,@EP_BusinessPattern,@EP_CorpPerson,@EP_RegAmount,@EP_YearMoney,@EP_YearCheckDate,@EP_BackFundLimit,@EP_UserNo,@EP_CreatePerson,@EP_CreateDate,@EP_Maker,@EP_MakeDate,@EP_Memo)");
            // Reading the identity in the same batch keeps it on the command that did the insert.
            strSql.Append(";select @@IDENTITY");
            // For NVarChar parameters with a size, a longer string is cut to that many characters
            // before it is sent. For example, a 120-character name is stored as its first 100.
            // Parameters declared without a size take their length from the value.
            SqlParameter[] parameters = {
					new SqlParameter("@EP_Parent", SqlDbType.Int,4),
					new SqlParameter("@EP_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ShortName", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_PostCode", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Type", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_WebSite", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Describe", SqlDbType.NVarChar),
					new SqlParameter("@EP_AddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Address", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Grade", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_SetupDate", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Employee", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_AccountNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_TaxNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Bank", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ManageRange", SqlDbType.NVarChar),
					new SqlParameter("@EP_Property", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_BusinessPattern", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_CorpPerson", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_RegAmount", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearMoney", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearCheckDate", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_BackFundLimit", SqlDbType.NVarChar,200),
					new SqlParameter("@EP_UserNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_CreatePerson", SqlDbType.NVarChar,200),
					new SqlParameter("@EP_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Maker", SqlDbType.NVarChar,200),
					new SqlParameter("@EP_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Memo", SqlDbType.NVarChar)};
            // Each (object) cast lets a null property become DBNull.Value; a null Value would
            // count as a missing parameter. These assignments follow the array order above, with
            // index 0 at EP_Parent and index 30 at EP_Memo.
            parameters[0].Value = (object)model.EP_Parent ?? DBNull.Value;
            parameters[1].Value = (object)model.EP_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.EP_ShortName ?? DBNull.Value;
            parameters[3].Value = (object)model.EP_Phone ?? DBNull.Value;
            parameters[4].Value = (object)model.EP_Fax ?? DBNull.Value;
            parameters[5].Value = (object)model.EP_PostCode ?? DBNull.Value;
            parameters[6].Value = (object)model.EP_Type ?? DBNull.Value;
            parameters[7].Value = (object)model.EP_WebSite ?? DBNull.Value;
            parameters[8].Value = (object)model.EP_Describe ?? DBNull.Value;
            parameters[9].Value = (object)model.EP_AddressCode ?? DBNull.Value;
            parameters[10].Value = (object)model.EP_Address ?? DBNull.Value;
            parameters[11].Value = (object)model.EP_Grade ?? DBNull.Value;
            // The setup date is sent as text, unlike the create and make dates, which go as
            // DateTime.
            parameters[12].Value = (object)model.EP_SetupDate ?? DBNull.Value;
            parameters[13].Value = (object)model.EP_Employee ?? DBNull.Value;
            parameters[14].Value = (object)model.EP_AccountNo ?? DBNull.Value;
            parameters[15].Value = (object)model.EP_TaxNo ?? DBNull.Value;
            parameters[16].Value = (object)model.EP_Bank ?? DBNull.Value;
            parameters[17].Value = (object)model.EP_ManageRange ?? DBNull.Value;
            parameters[18].Value = (object)model.EP_Property ?? DBNull.Value;
            parameters[19].Value = (object)model.EP_BusinessPattern ?? DBNull.Value;
            parameters[20].Value = (object)model.EP_CorpPerson ?? DBNull.Value;
            parameters[21].Value = (object)model.EP_RegAmount ?? DBNull.Value;
            parameters[22].Value = (object)model.EP_YearMoney ?? DBNull.Value;
            parameters[23].Value = (object)model.EP_YearCheckDate ?? DBNull.Value;
            parameters[24].Value = (object)model.EP_BackFundLimit ?? DBNull.Value;
            parameters[25].Value = (object)model.EP_UserNo ?? DBNull.Value;
            parameters[26].Value = (object)model.EP_CreatePerson ?? DBNull.Value;
            // A null create date is stored as SQL NULL; nothing here fills in the current time.
            parameters[27].Value = (object)model.EP_CreateDate ?? DBNull.Value;
            parameters[28].Value = (object)model.EP_Maker ?? DBNull.Value;
            parameters[29].Value = (object)model.EP_MakeDate ?? DBNull.Value;
            parameters[30].Value = (object)model.EP_Memo ?? DBNull.Value;

            // GetSingle returning null is treated as a failed insert and gives 0.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY is numeric, so it is converted, not cast, to int. This also means an
                // identity beyond the int range would throw here.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Writes all thirty-one data columns from the model, so any property left null clears that
        /// column. It returns false when no row has the model's EP_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.CustomerOrg model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CustomerOrg set ");
            strSql.Append("EP_Parent=@EP_Parent,");
            strSql.Append("EP_Name=@EP_Name,");
            strSql.Append("EP_ShortName=@EP_ShortName,");
            strSql.Append("EP_Phone=@EP_Phone,");
            strSql.Append("EP_Fax=@EP_Fax,");
            strSql.Append("EP_PostCode=@EP_PostCode,");
            strSql.Append("EP_Type=@EP_Type,");
            strSql.Append("EP_WebSite=@EP_WebSite,");
            strSql.Append("EP_Describe=@EP_Describe,");
            strSql.Append("EP_AddressCode=@EP_AddressCode,");
            strSql.Append("EP_Address=@EP_Address,");
            strSql.Append("EP_Grade=@EP_Grade,");
            strSql.Append("EP_SetupDate=@EP_SetupDate,");
            strSql.Append("EP_Employee=@EP_Employee,");
            strSql.Append("EP_AccountNo=@EP_AccountNo,");
            strSql.Append("EP_TaxNo=@EP_TaxNo,");
            strSql.Append("EP_Bank=@EP_Bank,");
            strSql.Append("EP_ManageRange=@EP_ManageRange,");
            strSql.Append("EP_Property=@EP_Property,");
            strSql.Append("EP_BusinessPattern=@EP_BusinessPattern,");
            strSql.Append("EP_CorpPerson=@EP_CorpPerson,");
            strSql.Append("EP_RegAmount=@EP_RegAmount,");
            strSql.Append("EP_YearMoney=@EP_YearMoney,");
            strSql.Append("EP_YearCheckDate=@EP_YearCheckDate,");
            strSql.Append("EP_BackFundLimit=@EP_BackFundLimit,");
            strSql.Append("EP_UserNo=@EP_UserNo,");
            strSql.Append("EP_CreatePerson=@EP_CreatePerson,");
            strSql.Append("EP_CreateDate=@EP_CreateDate,");
            strSql.Append("EP_Maker=@EP_Maker,");
            strSql.Append("EP_MakeDate=@EP_MakeDate,");
            strSql.Append("EP_Memo=@EP_Memo");
            strSql.Append(" where EP_Code=@EP_Code");
            // This array holds the same thirty-one parameters as in Add, with EP_Code appended
            // last. Inserting a parameter elsewhere would shift every index assigned below.
            SqlParameter[] parameters = {
					new SqlParameter("@EP_Parent", SqlDbType.Int,4),
					new SqlParameter("@EP_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ShortName", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_Phone", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Fax", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_PostCode", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Type", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_WebSite", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Describe", SqlDbType.NVarChar),
					new SqlParameter("@EP_AddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Address", SqlDbType.NVarChar,500),
					new SqlParameter("@EP_Grade", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_SetupDate", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Employee", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_AccountNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_TaxNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_Bank", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_ManageRange", SqlDbType.NVarChar),
					new SqlParameter("@EP_Property", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_BusinessPattern", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_CorpPerson", SqlDbType.NVarChar,100),
					new SqlParameter("@EP_RegAmount", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearMoney", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_YearCheckDate", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_BackFundLimit", SqlDbType.NVarChar,200),
					new SqlParameter("@EP_UserNo", SqlDbType.NVarChar,50),
					new SqlParameter("@EP_CreatePerson", SqlDbType.NVarChar,200),
					new SqlParameter("@EP_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Maker", SqlDbType.NVarChar,200),
					new SqlParameter("@EP_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@EP_Memo", SqlDbType.NVarChar),
					new SqlParameter("@EP_Code", SqlDbType.Int,4)};
            // Null properties become DBNull.Value, so a partly filled model wipes the columns it
            // leaves empty.
            parameters[0].Value = (object)model.EP_Parent ?? DBNull.Value;
            parameters[1].Value = (object)model.EP_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.EP_ShortName ?? DBNull.Value;
            parameters[3].Value = (object)model.EP_Phone ?? DBNull.Value;
            parameters[4].Value = (object)model.EP_Fax ?? DBNull.Value;
            parameters[5].Value = (object)model.EP_PostCode ?? DBNull.Value;
            parameters[6].Value = (object)model.EP_Type ?? DBNull.Value;
            parameters[7].Value = (object)model.EP_WebSite ?? DBNull.Value;
            parameters[8].Value = (object)model.EP_Describe ?? DBNull.Value;
            parameters[9].Value = (object)model.EP_AddressCode ?? DBNull.Value;
            parameters[10].Value = (object)model.EP_Address ?? DBNull.Value;
            parameters[11].Value = (object)model.EP_Grade ?? DBNull.Value;
            parameters[12].Value = (object)model.EP_SetupDate ?? DBNull.Value;
            parameters[13].Value = (object)model.EP_Employee ?? DBNull.Value;
            parameters[14].Value = (object)model.EP_AccountNo ?? DBNull.Value;
            parameters[15].Value = (object)model.EP_TaxNo ?? DBNull.Value;
            parameters[16].Value = (object)model.EP_Bank ?? DBNull.Value;
            parameters[17].Value = (object)model.EP_ManageRange ?? DBNull.Value;
            parameters[18].Value = (object)model.EP_Property ?? DBNull.Value;
            parameters[19].Value = (object)model.EP_BusinessPattern ?? DBNull.Value;
            parameters[20].Value = (object)model.EP_CorpPerson ?? DBNull.Value;
            parameters[21].Value = (object)model.EP_RegAmount ?? DBNull.Value;
            parameters[22].Value = (object)model.EP_YearMoney ?? DBNull.Value;
            parameters[23].Value = (object)model.EP_YearCheckDate ?? DBNull.Value;
            parameters[24].Value = (object)model.EP_BackFundLimit ?? DBNull.Value;
            parameters[25].Value = (object)model.EP_UserNo ?? DBNull.Value;
            parameters[26].Value = (object)model.EP_CreatePerson ?? DBNull.Value;
            parameters[27].Value = (object)model.EP_CreateDate ?? DBNull.Value;
            parameters[28].Value = (object)model.EP_Maker ?? DBNull.Value;
            parameters[29].Value = (object)model.EP_MakeDate ?? DBNull.Value;
            parameters[30].Value = (object)model.EP_Memo ?? DBNull.Value;
            // EP_Code only selects the row and is never written, so an organisation's code cannot
            // be changed through this method.
            parameters[31].Value = model.EP_Code;

            // The result is true when at least one row was affected.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns true only if a row with this code was removed. An unknown code gives false.
        /// </summary>
        public bool Delete(int EP_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerOrg ");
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
        /// <summary>
        /// The codes are placed in the IN clause as written, so the text must be a comma-separated
        /// list of integers such as "4,9". An empty or null string leaves "in ()", which SQL Server
        /// rejects.
        /// </summary>
        public bool DeleteList(string EP_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerOrg ");
            strSql.Append(" where EP_Code in (" + EP_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no organisation has this code. Otherwise the single row is mapped by
        /// DataRowToModel.
        /// </summary>
        public Ixtalix.Model.CustomerOrg GetModel(int EP_Code) {

            StringBuilder strSql = new StringBuilder();
            // The selected columns must cover every column DataRowToModel reads, or the mapping
            // throws on the first missing one.
            strSql.Append("select  top 1 EP_Code,EP_Parent,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_Type,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_Grade,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_Property,EP_BusinessPattern,EP_CorpPerson,EP_RegAmount,EP_YearMoney,EP_YearCheckDate,EP_BackFundLimit,EP_UserNo,EP_CreatePerson,EP_CreateDate,EP_Maker,EP_MakeDate,EP_Memo from TB_CustomerOrg ");
            strSql.Append(" where EP_Code=@EP_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@EP_Code", SqlDbType.Int,4)			};
            parameters[0].Value = EP_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // This assumes Query returns at least one table, even when it is empty.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Maps a row from any of the selects in this class, including the paged one with its extra
        /// Row column. Every column named here must be present in the row. A null row gives an
        /// empty model.
        /// </summary>
        public Ixtalix.Model.CustomerOrg DataRowToModel(DataRow row) {
            Ixtalix.Model.CustomerOrg model = new Ixtalix.Model.CustomerOrg();
            if (row != null) {
                // A SQL NULL arrives as DBNull.Value, whose ToString is empty. The empty-string
                // test therefore leaves the property at its default instead of letting int.Parse
                // fail.
                if (row["EP_Code"] != null && row["EP_Code"].ToString() != "") {
                    model.EP_Code = int.Parse(row["EP_Code"].ToString());
                }
                if (row["EP_Parent"] != null && row["EP_Parent"].ToString() != "") {
                    model.EP_Parent = int.Parse(row["EP_Parent"].ToString());
                }
                // String columns are copied without the empty-string test, so NULL text reads back
                // as "" rather than null. Saving such a model again stores "" where the column was
                // NULL.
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
                if (row["EP_Type"] != null) {
                    model.EP_Type = row["EP_Type"].ToString();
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
                if (row["EP_Grade"] != null) {
                    model.EP_Grade = row["EP_Grade"].ToString();
                }
                // The setup date stays as text; it is not parsed.
                if (row["EP_SetupDate"] != null) {
                    model.EP_SetupDate = row["EP_SetupDate"].ToString();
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
                if (row["EP_Property"] != null) {
                    model.EP_Property = row["EP_Property"].ToString();
                }
                if (row["EP_BusinessPattern"] != null) {
                    model.EP_BusinessPattern = row["EP_BusinessPattern"].ToString();
                }
                if (row["EP_CorpPerson"] != null) {
                    model.EP_CorpPerson = row["EP_CorpPerson"].ToString();
                }
                if (row["EP_RegAmount"] != null) {
                    model.EP_RegAmount = row["EP_RegAmount"].ToString();
                }
                if (row["EP_YearMoney"] != null) {
                    model.EP_YearMoney = row["EP_YearMoney"].ToString();
                }
                if (row["EP_YearCheckDate"] != null) {
                    model.EP_YearCheckDate = row["EP_YearCheckDate"].ToString();
                }
                if (row["EP_BackFundLimit"] != null) {
                    model.EP_BackFundLimit = row["EP_BackFundLimit"].ToString();
                }
                if (row["EP_UserNo"] != null) {
                    model.EP_UserNo = row["EP_UserNo"].ToString();
                }
                if (row["EP_CreatePerson"] != null) {
                    model.EP_CreatePerson = row["EP_CreatePerson"].ToString();
                }
                // The date is turned to text and parsed back under the current culture. The round
                // trip only holds when both steps run under the same culture settings.
                if (row["EP_CreateDate"] != null && row["EP_CreateDate"].ToString() != "") {
                    model.EP_CreateDate = DateTime.Parse(row["EP_CreateDate"].ToString());
                }
                if (row["EP_Maker"] != null) {
                    model.EP_Maker = row["EP_Maker"].ToString();
                }
                // As with the create date, a NULL make date leaves the property at its default.
                if (row["EP_MakeDate"] != null && row["EP_MakeDate"].ToString() != "") {
                    model.EP_MakeDate = DateTime.Parse(row["EP_MakeDate"].ToString());
                }
                if (row["EP_Memo"] != null) {
                    model.EP_Memo = row["EP_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must be non-null, since Trim is called on it. Empty or whitespace text returns
        /// the whole table.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select EP_Code,EP_Parent,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_Type,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_Grade,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_Property,EP_BusinessPattern,EP_CorpPerson,EP_RegAmount,EP_YearMoney,EP_YearCheckDate,EP_BackFundLimit,EP_UserNo,EP_CreatePerson,EP_CreateDate,EP_Maker,EP_MakeDate,EP_Memo ");
            strSql.Append(" FROM TB_CustomerOrg ");
            // The filter is appended after " where " exactly as given, so it must be a complete
            // SQL condition on TB_CustomerOrg columns.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less returns all matching rows. filedOrder must be a non-empty order clause,
        /// because it is always appended.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" EP_Code,EP_Parent,EP_Name,EP_ShortName,EP_Phone,EP_Fax,EP_PostCode,EP_Type,EP_WebSite,EP_Describe,EP_AddressCode,EP_Address,EP_Grade,EP_SetupDate,EP_Employee,EP_AccountNo,EP_TaxNo,EP_Bank,EP_ManageRange,EP_Property,EP_BusinessPattern,EP_CorpPerson,EP_RegAmount,EP_YearMoney,EP_YearCheckDate,EP_BackFundLimit,EP_UserNo,EP_CreatePerson,EP_CreateDate,EP_Maker,EP_MakeDate,EP_Memo ");
            strSql.Append(" FROM TB_CustomerOrg ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // With an empty filedOrder the statement ends in "order by" and fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// The filter follows the same rules as GetList, so the count agrees with what GetList
        /// returns for the same text.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CustomerOrg ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns rows numbered startIndex to endIndex inclusive, counting from 1. For example, 21
        /// and 30 give the third page of ten. The rows include the added Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby must be non-null, and its first column receives the "T." prefix. It
            // therefore has to begin with a TB_CustomerOrg column name.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // With no order given, the highest codes come first.
                strSql.Append("order by T.EP_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CustomerOrg T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Both bounds are inclusive. A startIndex greater than endIndex returns no rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
