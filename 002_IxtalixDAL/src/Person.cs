using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for the TB_Person table. Each method builds its SQL text and hands it to
    /// DbHelperSQL. Column lists, parameter lists and index assignments are repeated per method, so
    /// a column change must be made in every one of them.
    /// </summary>
    public class Person {
        public Person() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("PS_Code", "TB_Person");
        }

        public bool Exists(int PS_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Person");
            strSql.Append(" where PS_Code=@PS_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@PS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PS_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one person and returns the new PS_Code. It returns 0 when the batch yields no
        /// value. PS_Code is left out of the column list because the trailing select reads it back
        /// as the identity value.
        /// </summary>
        public int Add(Ixtalix.Model.Person model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Person(");
            strSql.Append("PS_Name,PS_User,PS_Password,PS_Sex,PS_Birth,PS_Photo,PS_Type,PS_Position,PS_EmployeeNo,PS_Telephone1,PS_Telephone2,PS_Telephone3,PS_EMail,PS_QQ,PS_MSN,PS_AreaAddressCode,PS_AreaAddress,PS_RegPermanentPlace,PS_BirthPlace,PS_Interest,PS_EntryDate,PS_ResignDate,PS_IsOnJob,PS_Lock,PS_Dept,PS_IsAdmin,PS_CertBind,PS_LastLogonTime,PS_LastLogonAddr,PS_IPAddress,PS_MAC,PS_ComputerName,PS_MobileCode,PS_TryFails,PS_FailTime,PS_Memo)");
            strSql.Append(" values (");
            strSql.Append("@PS_Name,@PS_User,@PS_Password,@PS_Sex,@PS_Birth,@PS_Photo,@PS_Type,@PS_Position,@PS_EmployeeNo,@PS_Telephone1,@PS_Telephone2,@PS_Telephone3,@PS_EMail,@PS_QQ,@PS_MSN,@PS_AreaAddressCode,@PS_AreaAddress,@PS_RegPermanentPlace,@PS_BirthPlace,@PS_Interest,@PS_EntryDate,@PS_ResignDate,@PS_IsOnJob,@PS_Lock,@PS_Dept,@PS_IsAdmin,@PS_CertBind,@PS_LastLogonTime,@PS_LastLogonAddr,@PS_IPAddress,@PS_MAC,@PS_ComputerName,@PS_MobileCode,@PS_TryFails,@PS_FailTime,@PS_Memo)");
            // This runs in the same batch as the insert, so @@IDENTITY reads the identity
            // generated by that insert in this session. Convert.ToInt32 then turns the numeric
            // result into the returned code.
            strSql.Append(";select @@IDENTITY");
            // SqlClient binds these by name, but the Value assignments below go by array index.
            // Inserting or removing an entry here shifts every later index, and each one must be
            // adjusted to match.
            SqlParameter[] parameters = {
					new SqlParameter("@PS_Name", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_User", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Password", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_Sex", SqlDbType.Int,4),
					new SqlParameter("@PS_Birth", SqlDbType.DateTime),
					new SqlParameter("@PS_Photo", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_Type", SqlDbType.Int,4),
					new SqlParameter("@PS_Position", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_EmployeeNo", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Telephone1", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Telephone2", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Telephone3", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_EMail", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_QQ", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_MSN", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_AreaAddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_AreaAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_RegPermanentPlace", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_BirthPlace", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_Interest", SqlDbType.NVarChar),
					new SqlParameter("@PS_EntryDate", SqlDbType.DateTime),
					new SqlParameter("@PS_ResignDate", SqlDbType.DateTime),
					new SqlParameter("@PS_IsOnJob", SqlDbType.Int,4),
					new SqlParameter("@PS_Lock", SqlDbType.Int,4),
					new SqlParameter("@PS_Dept", SqlDbType.Int,4),
					new SqlParameter("@PS_IsAdmin", SqlDbType.Int,4),
					new SqlParameter("@PS_CertBind", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_LastLogonTime", SqlDbType.DateTime),
					new SqlParameter("@PS_LastLogonAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_IPAddress", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_MAC", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_ComputerName", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_MobileCode", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_TryFails", SqlDbType.Int,4),
					new SqlParameter("@PS_FailTime", SqlDbType.DateTime),
					new SqlParameter("@PS_Memo", SqlDbType.NVarChar)};
            parameters[0].Value = model.PS_Name;
            parameters[1].Value = model.PS_User;
            parameters[2].Value = model.PS_Password;
            parameters[3].Value = model.PS_Sex;
            parameters[4].Value = model.PS_Birth;
            parameters[5].Value = model.PS_Photo;
            parameters[6].Value = model.PS_Type;
            parameters[7].Value = model.PS_Position;
            parameters[8].Value = model.PS_EmployeeNo;
            parameters[9].Value = model.PS_Telephone1;
            parameters[10].Value = model.PS_Telephone2;
            parameters[11].Value = model.PS_Telephone3;
            parameters[12].Value = model.PS_EMail;
            parameters[13].Value = model.PS_QQ;
            parameters[14].Value = model.PS_MSN;
            parameters[15].Value = model.PS_AreaAddressCode;
            parameters[16].Value = model.PS_AreaAddress;
            parameters[17].Value = model.PS_RegPermanentPlace;
            parameters[18].Value = model.PS_BirthPlace;
            parameters[19].Value = model.PS_Interest;
            parameters[20].Value = model.PS_EntryDate;
            parameters[21].Value = model.PS_ResignDate;
            parameters[22].Value = model.PS_IsOnJob;
            parameters[23].Value = model.PS_Lock;
            parameters[24].Value = model.PS_Dept;
            parameters[25].Value = model.PS_IsAdmin;
            parameters[26].Value = model.PS_CertBind;
            parameters[27].Value = model.PS_LastLogonTime;
            parameters[28].Value = model.PS_LastLogonAddr;
            parameters[29].Value = model.PS_IPAddress;
            parameters[30].Value = model.PS_MAC;
            parameters[31].Value = model.PS_ComputerName;
            parameters[32].Value = model.PS_MobileCode;
            parameters[33].Value = model.PS_TryFails;
            parameters[34].Value = model.PS_FailTime;
            parameters[35].Value = model.PS_Memo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose PS_Code equals model.PS_Code with whatever the
        /// model holds. A partly filled model replaces the stored values with its defaults, so load
        /// the full record first, for example with GetModel. Returns false when no row has that
        /// code.
        /// </summary>
        public bool Update(Ixtalix.Model.Person model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Person set ");
            strSql.Append("PS_Name=@PS_Name,");
            strSql.Append("PS_User=@PS_User,");
            strSql.Append("PS_Password=@PS_Password,");
            strSql.Append("PS_Sex=@PS_Sex,");
            strSql.Append("PS_Birth=@PS_Birth,");
            strSql.Append("PS_Photo=@PS_Photo,");
            strSql.Append("PS_Type=@PS_Type,");
            strSql.Append("PS_Position=@PS_Position,");
            strSql.Append("PS_EmployeeNo=@PS_EmployeeNo,");
            strSql.Append("PS_Telephone1=@PS_Telephone1,");
            strSql.Append("PS_Telephone2=@PS_Telephone2,");
            strSql.Append("PS_Telephone3=@PS_Telephone3,");
            strSql.Append("PS_EMail=@PS_EMail,");
            strSql.Append("PS_QQ=@PS_QQ,");
            strSql.Append("PS_MSN=@PS_MSN,");
            strSql.Append("PS_AreaAddressCode=@PS_AreaAddressCode,");
            strSql.Append("PS_AreaAddress=@PS_AreaAddress,");
            strSql.Append("PS_RegPermanentPlace=@PS_RegPermanentPlace,");
            strSql.Append("PS_BirthPlace=@PS_BirthPlace,");
            strSql.Append("PS_Interest=@PS_Interest,");
            strSql.Append("PS_EntryDate=@PS_EntryDate,");
            strSql.Append("PS_ResignDate=@PS_ResignDate,");
            strSql.Append("PS_IsOnJob=@PS_IsOnJob,");
            strSql.Append("PS_Lock=@PS_Lock,");
            strSql.Append("PS_Dept=@PS_Dept,");
            strSql.Append("PS_IsAdmin=@PS_IsAdmin,");
            strSql.Append("PS_CertBind=@PS_CertBind,");
            strSql.Append("PS_LastLogonTime=@PS_LastLogonTime,");
            strSql.Append("PS_LastLogonAddr=@PS_LastLogonAddr,");
            strSql.Append("PS_IPAddress=@PS_IPAddress,");
            strSql.Append("PS_MAC=@PS_MAC,");
            strSql.Append("PS_ComputerName=@PS_ComputerName,");
            strSql.Append("PS_MobileCode=@PS_MobileCode,");
            strSql.Append("PS_TryFails=@PS_TryFails,");
            strSql.Append("PS_FailTime=@PS_FailTime,");
            strSql.Append("PS_Memo=@PS_Memo");
            strSql.Append(" where PS_Code=@PS_Code");
            // @PS_Code sits last, at index 36, after the 36 column parameters, which keep the same
            // order as in Add.
            SqlParameter[] parameters = {
					new SqlParameter("@PS_Name", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_User", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Password", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_Sex", SqlDbType.Int,4),
					new SqlParameter("@PS_Birth", SqlDbType.DateTime),
					new SqlParameter("@PS_Photo", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_Type", SqlDbType.Int,4),
					new SqlParameter("@PS_Position", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_EmployeeNo", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Telephone1", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Telephone2", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_Telephone3", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_EMail", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_QQ", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_MSN", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_AreaAddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_AreaAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_RegPermanentPlace", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_BirthPlace", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_Interest", SqlDbType.NVarChar),
					new SqlParameter("@PS_EntryDate", SqlDbType.DateTime),
					new SqlParameter("@PS_ResignDate", SqlDbType.DateTime),
					new SqlParameter("@PS_IsOnJob", SqlDbType.Int,4),
					new SqlParameter("@PS_Lock", SqlDbType.Int,4),
					new SqlParameter("@PS_Dept", SqlDbType.Int,4),
					new SqlParameter("@PS_IsAdmin", SqlDbType.Int,4),
					new SqlParameter("@PS_CertBind", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_LastLogonTime", SqlDbType.DateTime),
					new SqlParameter("@PS_LastLogonAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@PS_IPAddress", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_MAC", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_ComputerName", SqlDbType.NVarChar,100),
					new SqlParameter("@PS_MobileCode", SqlDbType.NVarChar,50),
					new SqlParameter("@PS_TryFails", SqlDbType.Int,4),
					new SqlParameter("@PS_FailTime", SqlDbType.DateTime),
					new SqlParameter("@PS_Memo", SqlDbType.NVarChar),
					new SqlParameter("@PS_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.PS_Name;
            parameters[1].Value = model.PS_User;
            parameters[2].Value = model.PS_Password;
            parameters[3].Value = model.PS_Sex;
            parameters[4].Value = model.PS_Birth;
            parameters[5].Value = model.PS_Photo;
            parameters[6].Value = model.PS_Type;
            parameters[7].Value = model.PS_Position;
            parameters[8].Value = model.PS_EmployeeNo;
            parameters[9].Value = model.PS_Telephone1;
            parameters[10].Value = model.PS_Telephone2;
            parameters[11].Value = model.PS_Telephone3;
            parameters[12].Value = model.PS_EMail;
            parameters[13].Value = model.PS_QQ;
            parameters[14].Value = model.PS_MSN;
            parameters[15].Value = model.PS_AreaAddressCode;
            parameters[16].Value = model.PS_AreaAddress;
            parameters[17].Value = model.PS_RegPermanentPlace;
            parameters[18].Value = model.PS_BirthPlace;
            parameters[19].Value = model.PS_Interest;
            parameters[20].Value = model.PS_EntryDate;
            parameters[21].Value = model.PS_ResignDate;
            parameters[22].Value = model.PS_IsOnJob;
            parameters[23].Value = model.PS_Lock;
            parameters[24].Value = model.PS_Dept;
            parameters[25].Value = model.PS_IsAdmin;
            parameters[26].Value = model.PS_CertBind;
            parameters[27].Value = model.PS_LastLogonTime;
            parameters[28].Value = model.PS_LastLogonAddr;
            parameters[29].Value = model.PS_IPAddress;
            parameters[30].Value = model.PS_MAC;
            parameters[31].Value = model.PS_ComputerName;
            parameters[32].Value = model.PS_MobileCode;
            parameters[33].Value = model.PS_TryFails;
            parameters[34].Value = model.PS_FailTime;
            parameters[35].Value = model.PS_Memo;
            parameters[36].Value = model.PS_Code;

            // A row count above zero means the key matched. An update that writes identical values
            // still counts the row.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns true only when a row with this code existed and was removed.
        /// </summary>
        public bool Delete(int PS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Person ");
            strSql.Append(" where PS_Code=@PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// PS_Codelist is placed inside "in (...)" as raw text. It must be a comma-separated list
        /// of integer codes such as "3,7,12". An empty string produces "in ()", which SQL Server
        /// rejects. Returns true if at least one listed code was deleted.
        /// </summary>
        public bool DeleteList(string PS_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Person ");
            strSql.Append(" where PS_Code in (" + PS_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code. Otherwise it returns the single matching row
        /// mapped through DataRowToModel.
        /// </summary>
        public Ixtalix.Model.Person GetModel(int PS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 PS_Code,PS_Name,PS_User,PS_Password,PS_Sex,PS_Birth,PS_Photo,PS_Type,PS_Position,PS_EmployeeNo,PS_Telephone1,PS_Telephone2,PS_Telephone3,PS_EMail,PS_QQ,PS_MSN,PS_AreaAddressCode,PS_AreaAddress,PS_RegPermanentPlace,PS_BirthPlace,PS_Interest,PS_EntryDate,PS_ResignDate,PS_IsOnJob,PS_Lock,PS_Dept,PS_IsAdmin,PS_CertBind,PS_LastLogonTime,PS_LastLogonAddr,PS_IPAddress,PS_MAC,PS_ComputerName,PS_MobileCode,PS_TryFails,PS_FailTime,PS_Memo from TB_Person ");
            strSql.Append(" where PS_Code=@PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = PS_Code;

            Ixtalix.Model.Person model = new Ixtalix.Model.Person();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Maps one row into a model. Each indexer lookup throws if the column is absent, so the
        /// row must carry all 37 TB_Person columns under their own names. Joined result sets that
        /// select T.* qualify. A null row gives an empty model.
        /// </summary>
        public Ixtalix.Model.Person DataRowToModel(DataRow row) {
            Ixtalix.Model.Person model = new Ixtalix.Model.Person();
            if (row != null) {
                // A database NULL arrives as DBNull.Value, not null, and its ToString() is "". The
                // extra "" test therefore skips NULL numeric and date columns and leaves the
                // model's default in place. Without it, int.Parse or DateTime.Parse would throw.
                if (row["PS_Code"] != null && row["PS_Code"].ToString() != "") {
                    model.PS_Code = int.Parse(row["PS_Code"].ToString());
                }
                // Text columns have no "" test, so a NULL text column becomes an empty string in
                // the model rather than staying null.
                if (row["PS_Name"] != null) {
                    model.PS_Name = row["PS_Name"].ToString();
                }
                if (row["PS_User"] != null) {
                    model.PS_User = row["PS_User"].ToString();
                }
                if (row["PS_Password"] != null) {
                    model.PS_Password = row["PS_Password"].ToString();
                }
                if (row["PS_Sex"] != null && row["PS_Sex"].ToString() != "") {
                    model.PS_Sex = int.Parse(row["PS_Sex"].ToString());
                }
                if (row["PS_Birth"] != null && row["PS_Birth"].ToString() != "") {
                    // The date goes through ToString and back through DateTime.Parse in the
                    // current culture. Both steps use the same culture within one process, so the
                    // value round-trips.
                    model.PS_Birth = DateTime.Parse(row["PS_Birth"].ToString());
                }
                if (row["PS_Photo"] != null) {
                    model.PS_Photo = row["PS_Photo"].ToString();
                }
                if (row["PS_Type"] != null && row["PS_Type"].ToString() != "") {
                    model.PS_Type = int.Parse(row["PS_Type"].ToString());
                }
                if (row["PS_Position"] != null) {
                    model.PS_Position = row["PS_Position"].ToString();
                }
                if (row["PS_EmployeeNo"] != null) {
                    model.PS_EmployeeNo = row["PS_EmployeeNo"].ToString();
                }
                if (row["PS_Telephone1"] != null) {
                    model.PS_Telephone1 = row["PS_Telephone1"].ToString();
                }
                if (row["PS_Telephone2"] != null) {
                    model.PS_Telephone2 = row["PS_Telephone2"].ToString();
                }
                if (row["PS_Telephone3"] != null) {
                    model.PS_Telephone3 = row["PS_Telephone3"].ToString();
                }
                if (row["PS_EMail"] != null) {
                    model.PS_EMail = row["PS_EMail"].ToString();
                }
                if (row["PS_QQ"] != null) {
                    model.PS_QQ = row["PS_QQ"].ToString();
                }
                if (row["PS_MSN"] != null) {
                    model.PS_MSN = row["PS_MSN"].ToString();
                }
                if (row["PS_AreaAddressCode"] != null) {
                    model.PS_AreaAddressCode = row["PS_AreaAddressCode"].ToString();
                }
                if (row["PS_AreaAddress"] != null) {
                    model.PS_AreaAddress = row["PS_AreaAddress"].ToString();
                }
                if (row["PS_RegPermanentPlace"] != null) {
                    model.PS_RegPermanentPlace = row["PS_RegPermanentPlace"].ToString();
                }
                if (row["PS_BirthPlace"] != null) {
                    model.PS_BirthPlace = row["PS_BirthPlace"].ToString();
                }
                if (row["PS_Interest"] != null) {
                    model.PS_Interest = row["PS_Interest"].ToString();
                }
                if (row["PS_EntryDate"] != null && row["PS_EntryDate"].ToString() != "") {
                    model.PS_EntryDate = DateTime.Parse(row["PS_EntryDate"].ToString());
                }
                if (row["PS_ResignDate"] != null && row["PS_ResignDate"].ToString() != "") {
                    model.PS_ResignDate = DateTime.Parse(row["PS_ResignDate"].ToString());
                }
                if (row["PS_IsOnJob"] != null && row["PS_IsOnJob"].ToString() != "") {
                    model.PS_IsOnJob = int.Parse(row["PS_IsOnJob"].ToString());
                }
                if (row["PS_Lock"] != null && row["PS_Lock"].ToString() != "") {
                    model.PS_Lock = int.Parse(row["PS_Lock"].ToString());
                }
                if (row["PS_Dept"] != null && row["PS_Dept"].ToString() != "") {
                    model.PS_Dept = int.Parse(row["PS_Dept"].ToString());
                }
                if (row["PS_IsAdmin"] != null && row["PS_IsAdmin"].ToString() != "") {
                    model.PS_IsAdmin = int.Parse(row["PS_IsAdmin"].ToString());
                }
                if (row["PS_CertBind"] != null) {
                    model.PS_CertBind = row["PS_CertBind"].ToString();
                }
                if (row["PS_LastLogonTime"] != null && row["PS_LastLogonTime"].ToString() != "") {
                    model.PS_LastLogonTime = DateTime.Parse(row["PS_LastLogonTime"].ToString());
                }
                if (row["PS_LastLogonAddr"] != null) {
                    model.PS_LastLogonAddr = row["PS_LastLogonAddr"].ToString();
                }
                if (row["PS_IPAddress"] != null) {
                    model.PS_IPAddress = row["PS_IPAddress"].ToString();
                }
                if (row["PS_MAC"] != null) {
                    model.PS_MAC = row["PS_MAC"].ToString();
                }
                if (row["PS_ComputerName"] != null) {
                    model.PS_ComputerName = row["PS_ComputerName"].ToString();
                }
                if (row["PS_MobileCode"] != null) {
                    model.PS_MobileCode = row["PS_MobileCode"].ToString();
                }
                if (row["PS_TryFails"] != null && row["PS_TryFails"].ToString() != "") {
                    model.PS_TryFails = int.Parse(row["PS_TryFails"].ToString());
                }
                if (row["PS_FailTime"] != null && row["PS_FailTime"].ToString() != "") {
                    model.PS_FailTime = DateTime.Parse(row["PS_FailTime"].ToString());
                }
                if (row["PS_Memo"] != null) {
                    model.PS_Memo = row["PS_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is a raw SQL condition without the "where" keyword. It must not be null,
        /// because Trim would throw. An empty or all-blank string returns the whole table.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select PS_Code,PS_Name,PS_User,PS_Password,PS_Sex,PS_Birth,PS_Photo,PS_Type,PS_Position,PS_EmployeeNo,PS_Telephone1,PS_Telephone2,PS_Telephone3,PS_EMail,PS_QQ,PS_MSN,PS_AreaAddressCode,PS_AreaAddress,PS_RegPermanentPlace,PS_BirthPlace,PS_Interest,PS_EntryDate,PS_ResignDate,PS_IsOnJob,PS_Lock,PS_Dept,PS_IsAdmin,PS_CertBind,PS_LastLogonTime,PS_LastLogonAddr,PS_IPAddress,PS_MAC,PS_ComputerName,PS_MobileCode,PS_TryFails,PS_FailTime,PS_Memo ");
            strSql.Append(" FROM TB_Person ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less omits the "top" clause and returns every matching row. filedOrder is
        /// always appended after "order by", so it must be a non-empty sort expression.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" PS_Code,PS_Name,PS_User,PS_Password,PS_Sex,PS_Birth,PS_Photo,PS_Type,PS_Position,PS_EmployeeNo,PS_Telephone1,PS_Telephone2,PS_Telephone3,PS_EMail,PS_QQ,PS_MSN,PS_AreaAddressCode,PS_AreaAddress,PS_RegPermanentPlace,PS_BirthPlace,PS_Interest,PS_EntryDate,PS_ResignDate,PS_IsOnJob,PS_Lock,PS_Dept,PS_IsAdmin,PS_CertBind,PS_LastLogonTime,PS_LastLogonAddr,PS_IPAddress,PS_MAC,PS_ComputerName,PS_MobileCode,PS_TryFails,PS_FailTime,PS_Memo ");
            strSql.Append(" FROM TB_Person ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Same strWhere rules as GetList. It returns 0 only if the helper yields no value, since
        /// count(1) itself always returns a row.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Person ");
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
        /// Row numbers are 1-based and both bounds are inclusive. For example, startIndex 21 and
        /// endIndex 30 return the third page of 10. The filter is applied inside the derived table,
        /// so numbering counts only matching rows. Every result row also carries the extra Row
        /// column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so its first term must be a TB_Person column name,
            // for example "PS_Name desc". An empty or blank orderby numbers rows by newest PS_Code
            // first. orderby must not be null.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.PS_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Person T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// If several rows share the same PS_User, the ordering by PS_Code makes the lowest code
        /// win. Returns null when no row matches.
        /// </summary>
        public Ixtalix.Model.Person GetModelByUserName(string PS_User) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 PS_Code,PS_Name,PS_User,PS_Password,PS_Sex,PS_Birth,PS_Photo,PS_Type,PS_Position,PS_EmployeeNo,PS_Telephone1,PS_Telephone2,PS_Telephone3,PS_EMail,PS_QQ,PS_MSN,PS_AreaAddressCode,PS_AreaAddress,PS_RegPermanentPlace,PS_BirthPlace,PS_Interest,PS_EntryDate,PS_ResignDate,PS_IsOnJob,PS_Lock,PS_Dept,PS_IsAdmin,PS_CertBind,PS_LastLogonTime,PS_LastLogonAddr,PS_IPAddress,PS_MAC,PS_ComputerName,PS_MobileCode,PS_TryFails,PS_FailTime,PS_Memo from TB_Person ");
            strSql.Append(" where PS_User=@PS_User");
            strSql.Append(" order by PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@PS_User", SqlDbType.NVarChar,50)			};
            parameters[0].Value = PS_User;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Returns one row per menu flag reachable through any of the user's roles. It holds the
        /// highest RM_Permission across those roles. For example, two roles granting 1 and 3 on the
        /// same flag give 3. Menus with a NULL or empty MI_Flag are left out.
        /// </summary>
        public DataSet GetUserMenuID(string strUser) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select M.MI_Flag,max(R.RM_Permission) as RM_Permission ");
            strSql.Append(" from TB_UserRole U inner join TB_RoleMenu R on U.UR_Role=R.RM_Role ");
            strSql.Append(" inner join TB_MenuInfo M on R.RM_Menu=M.MI_Code ");
            strSql.Append(" where U.UR_User=@UR_User and M.MI_Flag is not null and M.MI_Flag<>'' ");
            strSql.Append(" group by M.MI_Flag");
            SqlParameter[] parameters = {
					new SqlParameter("@UR_User", SqlDbType.NVarChar,50)			};
            // A null user is sent as DBNull. Under the default ANSI_NULLS setting, "U.UR_User =
            // NULL" matches nothing, so the result set is empty.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Counts persons whose PS_IsOnJob is exactly 1 and whose PS_Lock is exactly 0. Rows
        /// holding NULL in either column are not counted.
        /// </summary>
        public int GetValidUserCount() {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Person ");
            strSql.Append(" where PS_IsOnJob=1 and PS_Lock=0");
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Same paging and ordering rules as GetListByPage. The left join keeps persons whose
        /// PS_Dept has no TB_Dept row, and DE_DeptName is NULL for them. Because TB_Dept is joined,
        /// strWhere must qualify any column name both tables share.
        /// </summary>
        public DataSet GetPersonDetailListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.PS_Code desc");
            }
            strSql.Append(")AS Row, T.*, D.DE_DeptName, ");
            // PS_Sex values 1 and 2 map to fixed labels. Any other value, including NULL, gives an
            // empty string.
            strSql.Append("case T.PS_Sex when 1 then N'男' when 2 then N'女' else N'' end AS PS_SexName, ");
            strSql.Append("case T.PS_IsOnJob when 1 then N'否' else N'是' end AS IsOnJob, ");
            strSql.Append("case T.PS_Lock when 1 then N'是' else N'否' end AS IsLock ");
            strSql.Append(" from TB_Person T left join TB_Dept D on T.PS_Dept=D.DE_DeptID ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Same columns and label expressions as GetPersonDetailListByPage, unpaged and ordered by
        /// PS_Code ascending. strWhere must not be null.
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.*, D.DE_DeptName, ");
            strSql.Append("case T.PS_Sex when 1 then N'男' when 2 then N'女' else N'' end AS PS_SexName, ");
            strSql.Append("case T.PS_IsOnJob when 1 then N'否' else N'是' end AS IsOnJob, ");
            strSql.Append("case T.PS_Lock when 1 then N'是' else N'否' end AS IsLock ");
            strSql.Append(" from TB_Person T left join TB_Dept D on T.PS_Dept=D.DE_DeptID ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by T.PS_Code");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns the person with code strUser together with everyone in that person's department
        /// and in all departments below it. Results are ordered by department, then code.
        /// </summary>
        public DataSet GetDeptEmployeeTreeList(string strUser) {
            StringBuilder strSql = new StringBuilder();
            // The anchor row is the starting person's own department at level 0. Each recursive
            // step adds the child departments whose DE_ParentDept is a department already found.
            strSql.Append("with SubDept(DeptID,Lvl) as (");
            strSql.Append("select PS_Dept,0 from TB_Person where PS_Code=@PS_Code ");
            strSql.Append("union all ");
            // "S.Lvl<20" stops the descent 20 levels below the starting department. This also ends
            // recursion if DE_ParentDept ever loops back on itself, well before SQL Server's
            // default limit of 100 recursion levels raises an error.
            strSql.Append("select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join SubDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ");
            strSql.Append("select T.PS_Code,T.PS_Name,T.PS_Dept,D.DE_DeptName ");
            strSql.Append(" from TB_Person T left join TB_Dept D on T.PS_Dept=D.DE_DeptID ");
            // The PS_Code test keeps the starting person in the result even when that person's
            // PS_Dept is NULL and SubDept finds nothing.
            strSql.Append(" where T.PS_Code=@PS_Code or T.PS_Dept in (select DeptID from SubDept) ");
            strSql.Append(" order by T.PS_Dept,T.PS_Code");
            // The code is sent as NVarChar and compared with the int PS_Code. SQL Server converts
            // it implicitly, so strUser must hold digits only.
            SqlParameter[] parameters = {
					new SqlParameter("@PS_Code", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Same paging and ordering rules as GetListByPage, plus an optional department filter.
        /// "WHERE 1=1" lets both optional filters be appended with a plain AND whether or not the
        /// other is present.
        /// </summary>
        public DataSet GetPersonDetailByID(string strWhere, string orderby, int startIndex, int endIndex, string strDeptID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.PS_Code desc");
            }
            strSql.Append(")AS Row, T.*, D.DE_DeptName, ");
            strSql.Append("case T.PS_Sex when 1 then N'男' when 2 then N'女' else N'' end AS PS_SexName ");
            strSql.Append(" from TB_Person T left join TB_Dept D on T.PS_Dept=D.DE_DeptID WHERE 1=1 ");
            // A null, empty or all-blank strDeptID omits the department filter. strWhere, unlike
            // strDeptID, must not be null.
            if (!string.IsNullOrEmpty(strDeptID) && strDeptID.Trim() != "") {
                strSql.Append(" AND T.PS_Dept=@PS_Dept");
            }
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // The parameter is sent even when the department filter was left out. In that case the
            // query never references it. When the filter is used, the text is converted to compare
            // with PS_Dept, so it must hold digits only.
            SqlParameter[] parameters = {
					new SqlParameter("@PS_Dept", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strDeptID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Substring search over name, user, employee number and department name. A row matches if
        /// any one of the four contains the text. Any % or _ in the text acts as a LIKE wildcard
        /// rather than a literal character.
        /// </summary>
        public DataSet GetListByCondition(string strCondition) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.*, D.DE_DeptName, ");
            strSql.Append("case T.PS_Sex when 1 then N'男' when 2 then N'女' else N'' end AS PS_SexName ");
            strSql.Append(" from TB_Person T left join TB_Dept D on T.PS_Dept=D.DE_DeptID ");
            strSql.Append(" where T.PS_Name like '%'+@Condition+'%' or T.PS_User like '%'+@Condition+'%' ");
            strSql.Append(" or T.PS_EmployeeNo like '%'+@Condition+'%' or D.DE_DeptName like '%'+@Condition+'%' ");
            strSql.Append(" order by T.PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@Condition", SqlDbType.NVarChar,100)			};
            // A null condition becomes "", so every pattern is '%%'. That matches any row where at
            // least one of the four columns is non-NULL, which in practice is the whole table.
            parameters[0].Value = (object)strCondition ?? "";
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
