using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DailyAttendance. Each method opens its own connection, so no two calls
    /// share a transaction.
    /// </summary>
    public class DailyAttendance {
        public DailyAttendance() { }

        /// <summary>
        /// Returns max(DA_Code)+1, or 1 for an empty table. Add does not write DA_Code and returns
        /// the inserted row's identity instead.
        /// </summary>
        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DA_Code", "TB_DailyAttendance");
        }

        public bool Exists(int DA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DailyAttendance");
            strSql.Append(" where DA_Code=@DA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Code;

            // count(1) always returns one row, so this is true exactly when the count is nonzero.
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.DailyAttendance model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DailyAttendance(");
            strSql.Append("DA_AttendPerson,DA_SignInTime,DA_LeaveTime,DA_SignInIP,DA_SignExtIP,DA_MAC,DA_BDLongitude,DA_BDLatitude,DA_BDPosition,DA_BDAddress,DA_BDAddressCode,DA_XZAddressCode,DA_BDLongitude2,DA_BDLatitude2,DA_BDPosition2,DA_BDAddress2,DA_BDAddressCode2,DA_Client,DA_ClientVer,DA_ClientOS)");
            strSql.Append(" values (");
            strSql.Append("@DA_AttendPerson,@DA_SignInTime,@DA_LeaveTime,@DA_SignInIP,@DA_SignExtIP,@DA_MAC,@DA_BDLongitude,@DA_BDLatitude,@DA_BDPosition,@DA_BDAddress,@DA_BDAddressCode,@DA_XZAddressCode,@DA_BDLongitude2,@DA_BDLatitude2,@DA_BDPosition2,@DA_BDAddress2,@DA_BDAddressCode2,@DA_Client,@DA_ClientVer,@DA_ClientOS)");
            // The insert and the select run as one batch on one connection, so the identity value
            // comes back in the same call. Add returns it, or 0 if nothing came back.
            strSql.Append(";select @@IDENTITY");
            // The order here must match the index assignments below, 0 to 19.
            SqlParameter[] parameters = {
					new SqlParameter("@DA_AttendPerson", SqlDbType.Int,4),
					new SqlParameter("@DA_SignInTime", SqlDbType.DateTime),
					new SqlParameter("@DA_LeaveTime", SqlDbType.DateTime),
					new SqlParameter("@DA_SignInIP", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_SignExtIP", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_MAC", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDPosition", SqlDbType.NVarChar,100),
					new SqlParameter("@DA_BDAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_BDAddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_XZAddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_BDLongitude2", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDLatitude2", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDPosition2", SqlDbType.NVarChar,100),
					new SqlParameter("@DA_BDAddress2", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_BDAddressCode2", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_Client", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_ClientVer", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_ClientOS", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.DA_AttendPerson;
            parameters[1].Value = model.DA_SignInTime;
            parameters[2].Value = model.DA_LeaveTime;
            parameters[3].Value = model.DA_SignInIP;
            parameters[4].Value = model.DA_SignExtIP;
            parameters[5].Value = model.DA_MAC;
            parameters[6].Value = model.DA_BDLongitude;
            parameters[7].Value = model.DA_BDLatitude;
            parameters[8].Value = model.DA_BDPosition;
            parameters[9].Value = model.DA_BDAddress;
            parameters[10].Value = model.DA_BDAddressCode;
            parameters[11].Value = model.DA_XZAddressCode;
            parameters[12].Value = model.DA_BDLongitude2;
            parameters[13].Value = model.DA_BDLatitude2;
            parameters[14].Value = model.DA_BDPosition2;
            parameters[15].Value = model.DA_BDAddress2;
            parameters[16].Value = model.DA_BDAddressCode2;
            parameters[17].Value = model.DA_Client;
            parameters[18].Value = model.DA_ClientVer;
            parameters[19].Value = model.DA_ClientOS;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY is typed numeric and arrives as a decimal. Convert.ToInt32 turns 42M
                // into 42.
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.DailyAttendance model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DailyAttendance set ");
            strSql.Append("DA_AttendPerson=@DA_AttendPerson,");
            strSql.Append("DA_SignInTime=@DA_SignInTime,");
            strSql.Append("DA_LeaveTime=@DA_LeaveTime,");
            strSql.Append("DA_SignInIP=@DA_SignInIP,");
            strSql.Append("DA_SignExtIP=@DA_SignExtIP,");
            strSql.Append("DA_MAC=@DA_MAC,");
            strSql.Append("DA_BDLongitude=@DA_BDLongitude,");
            strSql.Append("DA_BDLatitude=@DA_BDLatitude,");
            strSql.Append("DA_BDPosition=@DA_BDPosition,");
            strSql.Append("DA_BDAddress=@DA_BDAddress,");
            strSql.Append("DA_BDAddressCode=@DA_BDAddressCode,");
            strSql.Append("DA_XZAddressCode=@DA_XZAddressCode,");
            strSql.Append("DA_BDLongitude2=@DA_BDLongitude2,");
            strSql.Append("DA_BDLatitude2=@DA_BDLatitude2,");
            strSql.Append("DA_BDPosition2=@DA_BDPosition2,");
            strSql.Append("DA_BDAddress2=@DA_BDAddress2,");
            strSql.Append("DA_BDAddressCode2=@DA_BDAddressCode2,");
            strSql.Append("DA_Client=@DA_Client,");
            strSql.Append("DA_ClientVer=@DA_ClientVer,");
            strSql.Append("DA_ClientOS=@DA_ClientOS");
            strSql.Append(" where DA_Code=@DA_Code");
            // DA_Code is the last parameter, at index 20, and is used only in the WHERE clause.
            SqlParameter[] parameters = {
					new SqlParameter("@DA_AttendPerson", SqlDbType.Int,4),
					new SqlParameter("@DA_SignInTime", SqlDbType.DateTime),
					new SqlParameter("@DA_LeaveTime", SqlDbType.DateTime),
					new SqlParameter("@DA_SignInIP", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_SignExtIP", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_MAC", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDPosition", SqlDbType.NVarChar,100),
					new SqlParameter("@DA_BDAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_BDAddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_XZAddressCode", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_BDLongitude2", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDLatitude2", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_BDPosition2", SqlDbType.NVarChar,100),
					new SqlParameter("@DA_BDAddress2", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_BDAddressCode2", SqlDbType.NVarChar,500),
					new SqlParameter("@DA_Client", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_ClientVer", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_ClientOS", SqlDbType.NVarChar,50),
					new SqlParameter("@DA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.DA_AttendPerson;
            parameters[1].Value = model.DA_SignInTime;
            parameters[2].Value = model.DA_LeaveTime;
            parameters[3].Value = model.DA_SignInIP;
            parameters[4].Value = model.DA_SignExtIP;
            parameters[5].Value = model.DA_MAC;
            parameters[6].Value = model.DA_BDLongitude;
            parameters[7].Value = model.DA_BDLatitude;
            parameters[8].Value = model.DA_BDPosition;
            parameters[9].Value = model.DA_BDAddress;
            parameters[10].Value = model.DA_BDAddressCode;
            parameters[11].Value = model.DA_XZAddressCode;
            parameters[12].Value = model.DA_BDLongitude2;
            parameters[13].Value = model.DA_BDLatitude2;
            parameters[14].Value = model.DA_BDPosition2;
            parameters[15].Value = model.DA_BDAddress2;
            parameters[16].Value = model.DA_BDAddressCode2;
            parameters[17].Value = model.DA_Client;
            parameters[18].Value = model.DA_ClientVer;
            parameters[19].Value = model.DA_ClientOS;
            parameters[20].Value = model.DA_Code;

            // Returns false when no row has that DA_Code.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int DA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DailyAttendance ");
            strSql.Append(" where DA_Code=@DA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // An unknown code gives false, not an exception.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string DA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DailyAttendance ");
            // DA_Codelist goes in as SQL text and must be integers separated by commas, such as
            // "4,9". An empty string gives "in ()", which SQL Server rejects.
            strSql.Append(" where DA_Code in (" + DA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.DailyAttendance GetModel(int DA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DA_Code,DA_AttendPerson,DA_SignInTime,DA_LeaveTime,DA_SignInIP,DA_SignExtIP,DA_MAC,DA_BDLongitude,DA_BDLatitude,DA_BDPosition,DA_BDAddress,DA_BDAddressCode,DA_XZAddressCode,DA_BDLongitude2,DA_BDLatitude2,DA_BDPosition2,DA_BDAddress2,DA_BDAddressCode2,DA_Client,DA_ClientVer,DA_ClientOS from TB_DailyAttendance ");
            strSql.Append(" where DA_Code=@DA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DA_Code;

            Ixtalix.Model.DailyAttendance model = new Ixtalix.Model.DailyAttendance();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row matches.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row returns an empty model. DBNull DateTime columns are skipped and keep their
        /// default. String columns are never null afterwards, because DBNull passes the null check
        /// and its ToString gives "".
        /// </summary>
        public Ixtalix.Model.DailyAttendance DataRowToModel(DataRow row) {
            Ixtalix.Model.DailyAttendance model = new Ixtalix.Model.DailyAttendance();
            if (row != null) {
                if (row["DA_Code"] != null && row["DA_Code"].ToString() != "") {
                    model.DA_Code = int.Parse(row["DA_Code"].ToString());
                }
                if (row["DA_AttendPerson"] != null && row["DA_AttendPerson"].ToString() != "") {
                    model.DA_AttendPerson = int.Parse(row["DA_AttendPerson"].ToString());
                }
                if (row["DA_SignInTime"] != null && row["DA_SignInTime"].ToString() != "") {
                    // The value goes to a string and back using the current culture, which drops
                    // fractional seconds, so 08:30:15.250 reads back as 08:30:15.
                    model.DA_SignInTime = DateTime.Parse(row["DA_SignInTime"].ToString());
                }
                if (row["DA_LeaveTime"] != null && row["DA_LeaveTime"].ToString() != "") {
                    model.DA_LeaveTime = DateTime.Parse(row["DA_LeaveTime"].ToString());
                }
                // DBNull here becomes "" rather than null.
                if (row["DA_SignInIP"] != null) {
                    model.DA_SignInIP = row["DA_SignInIP"].ToString();
                }
                if (row["DA_SignExtIP"] != null) {
                    model.DA_SignExtIP = row["DA_SignExtIP"].ToString();
                }
                if (row["DA_MAC"] != null) {
                    model.DA_MAC = row["DA_MAC"].ToString();
                }
                if (row["DA_BDLongitude"] != null) {
                    model.DA_BDLongitude = row["DA_BDLongitude"].ToString();
                }
                if (row["DA_BDLatitude"] != null) {
                    model.DA_BDLatitude = row["DA_BDLatitude"].ToString();
                }
                if (row["DA_BDPosition"] != null) {
                    model.DA_BDPosition = row["DA_BDPosition"].ToString();
                }
                if (row["DA_BDAddress"] != null) {
                    model.DA_BDAddress = row["DA_BDAddress"].ToString();
                }
                if (row["DA_BDAddressCode"] != null) {
                    model.DA_BDAddressCode = row["DA_BDAddressCode"].ToString();
                }
                if (row["DA_XZAddressCode"] != null) {
                    model.DA_XZAddressCode = row["DA_XZAddressCode"].ToString();
                }
                if (row["DA_BDLongitude2"] != null) {
                    model.DA_BDLongitude2 = row["DA_BDLongitude2"].ToString();
                }
                if (row["DA_BDLatitude2"] != null) {
                    model.DA_BDLatitude2 = row["DA_BDLatitude2"].ToString();
                }
                if (row["DA_BDPosition2"] != null) {
                    model.DA_BDPosition2 = row["DA_BDPosition2"].ToString();
                }
                if (row["DA_BDAddress2"] != null) {
                    model.DA_BDAddress2 = row["DA_BDAddress2"].ToString();
                }
                if (row["DA_BDAddressCode2"] != null) {
                    model.DA_BDAddressCode2 = row["DA_BDAddressCode2"].ToString();
                }
                if (row["DA_Client"] != null) {
                    model.DA_Client = row["DA_Client"].ToString();
                }
                if (row["DA_ClientVer"] != null) {
                    model.DA_ClientVer = row["DA_ClientVer"].ToString();
                }
                if (row["DA_ClientOS"] != null) {
                    model.DA_ClientOS = row["DA_ClientOS"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DA_Code,DA_AttendPerson,DA_SignInTime,DA_LeaveTime,DA_SignInIP,DA_SignExtIP,DA_MAC,DA_BDLongitude,DA_BDLatitude,DA_BDPosition,DA_BDAddress,DA_BDAddressCode,DA_XZAddressCode,DA_BDLongitude2,DA_BDLatitude2,DA_BDPosition2,DA_BDAddress2,DA_BDAddressCode2,DA_Client,DA_ClientVer,DA_ClientOS ");
            strSql.Append(" FROM TB_DailyAttendance ");
            // strWhere must not be null; "" means no filter.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less means no limit. filedOrder is always appended and must not be
            // empty.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DA_Code,DA_AttendPerson,DA_SignInTime,DA_LeaveTime,DA_SignInIP,DA_SignExtIP,DA_MAC,DA_BDLongitude,DA_BDLatitude,DA_BDPosition,DA_BDAddress,DA_BDAddressCode,DA_XZAddressCode,DA_BDLongitude2,DA_BDLatitude2,DA_BDPosition2,DA_BDAddress2,DA_BDAddressCode2,DA_Client,DA_ClientVer,DA_ClientOS ");
            strSql.Append(" FROM TB_DailyAttendance ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DailyAttendance ");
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
        /// Pages are 1-based and inclusive, so 11 and 20 return the second page of ten. With an
        /// empty orderby, rows are numbered by DA_Code descending.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DailyAttendance T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Row is worked out after strWhere filters, so the range counts matching rows only.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        public int GetRecordCount2(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            // The inner join drops attendance rows whose person is missing from TB_Person.
            // strWhere may use P columns.
            strSql.Append("select count(1) FROM TB_DailyAttendance T inner join TB_Person P on T.DA_AttendPerson=P.PS_Code ");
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
        /// Lists one person's attendance with name and department. strWhere is joined to the person
        /// filter with AND and may refer to T, P or D columns.
        /// </summary>
        public DataSet GetListByPage2(string strWhere, string orderby, int startIndex, int endIndex, string strUser) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // orderby gets a "T." prefix, so its first term must be a column of
                // TB_DailyAttendance. PS_Name and DE_DeptName cannot be the first sort key.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DA_Code desc");
            }
            // The left join keeps people with no matching department, and DE_DeptName is then
            // NULL.
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName ");
            strSql.Append(" from TB_DailyAttendance T inner join TB_Person P on T.DA_AttendPerson=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE T.DA_AttendPerson=@DA_AttendPerson");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@DA_AttendPerson", SqlDbType.NVarChar,50)			};
            // strUser must hold the person's code as text, such as "15". A null becomes SQL NULL,
            // which equals nothing, so no rows come back.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Counts attendance for the user and for everyone in the user's department and all its
        /// sub-departments. It uses the same scope as GetListByPage3, so it gives that method's
        /// total for the same strWhere.
        /// </summary>
        public int GetRecordCount3(string strWhere, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("with SubDept(DeptID,Lvl) as (");
            // The anchor is the department of the person whose PS_Code equals @UserID, at level 0.
            // If no such person exists, SubDept stays empty.
            strSql.Append("select PS_Dept,0 from TB_Person where PS_Code=@UserID ");
            strSql.Append("union all ");
            // The recursive step adds every department whose DE_ParentDept is already in SubDept.
            // Lvl<20 stops at depth 20, which also ends a loop in the parent chain before SQL
            // Server's default limit of 100 recursions raises an error. A user in A, with B under
            // A and C under B, gives A at 0, B at 1 and C at 2.
            strSql.Append("select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join SubDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ");
            strSql.Append("select count(1) FROM TB_DailyAttendance T inner join TB_Person P on T.DA_AttendPerson=P.PS_Code ");
            // PS_Code=@UserID keeps the user's own rows even when PS_Dept is NULL, because NULL
            // never matches IN.
            strSql.Append(" where (P.PS_Code=@UserID or P.PS_Dept in (select DeptID from SubDept))");
            if (strWhere.Trim() != "") {
                strSql.Append(" AND " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            // A null strUserID becomes SQL NULL. The anchor then finds no person and PS_Code=NULL
            // matches nothing, so the count is 0.
            parameters[0].Value = (object)strUserID ?? DBNull.Value;
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Same scope as GetRecordCount3, numbered and cut to rows startIndex to endIndex, both
        /// 1-based and inclusive.
        /// </summary>
        public DataSet GetListByPage3(string strWhere, string orderby, int startIndex, int endIndex, string strUserID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("with SubDept(DeptID,Lvl) as (");
            strSql.Append("select PS_Dept,0 from TB_Person where PS_Code=@UserID ");
            strSql.Append("union all ");
            strSql.Append("select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join SubDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ");
            // The WITH clause must open the batch, and this paging select is the one statement
            // that reads SubDept.
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DA_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName ");
            strSql.Append(" from TB_DailyAttendance T inner join TB_Person P on T.DA_AttendPerson=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            // Row numbers are given after this filter, so the page range counts only rows in the
            // user's scope.
            strSql.Append(" WHERE (P.PS_Code=@UserID or P.PS_Dept in (select DeptID from SubDept))");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUserID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
