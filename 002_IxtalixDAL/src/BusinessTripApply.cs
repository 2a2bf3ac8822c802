using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BusinessTripApply rows. Each method builds one SQL statement and runs it
    /// through DbHelperSQL.
    /// </summary>
    public class BusinessTripApply {
        public BusinessTripApply() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BTA_Code", "TB_BusinessTripApply");
        }

        /// <summary>
        /// Returns true when a row with this BTA_Code exists.
        /// </summary>
        public bool Exists(int BTA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BusinessTripApply");
            strSql.Append(" where BTA_Code=@BTA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BTA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts a row and returns the new BTA_Code, or 0 when the batch returns no value.
        /// BTA_Code is left out of the column list because the database assigns it.
        /// </summary>
        public int Add(Ixtalix.Model.BusinessTripApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BusinessTripApply(");
            strSql.Append("BTA_ApplyDate,BTA_Person,BTA_StartDate,BTA_EndDate,BTA_Address,BTA_Status,BTA_Cause,BTA_OutType,BTA_Work,BTA_Money,BTA_Customer,BTA_RealStartDate,BTA_RealEndDate,BTA_TrafficTool,BTA_TrafficPath,BTA_TrafficFee,BTA_OtherFee,BTA_OtherFeeMemo,BTA_Filler,BTA_FillDate,BTA_Memo)");
            strSql.Append(" values (");
            strSql.Append("@BTA_ApplyDate,@BTA_Person,@BTA_StartDate,@BTA_EndDate,@BTA_Address,@BTA_Status,@BTA_Cause,@BTA_OutType,@BTA_Work,@BTA_Money,@BTA_Customer,@BTA_RealStartDate,@BTA_RealEndDate,@BTA_TrafficTool,@BTA_TrafficPath,@BTA_TrafficFee,@BTA_OtherFee,@BTA_OtherFeeMemo,@BTA_Filler,@BTA_FillDate,@BTA_Memo)");
            // Runs in the same batch as the insert, so the identity value comes back in a single
            // round trip.
            strSql.Append(";select @@IDENTITY");
            // Entry order must match the indices assigned below. Index 0 is ApplyDate and index 20
            // is Memo, so inserting a column means shifting every later index.
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_ApplyDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_Person", SqlDbType.Int,4),
					new SqlParameter("@BTA_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_Address", SqlDbType.NVarChar,500),
					new SqlParameter("@BTA_Status", SqlDbType.Int,4),
					new SqlParameter("@BTA_Cause", SqlDbType.NVarChar),
					new SqlParameter("@BTA_OutType", SqlDbType.Int,4),
					new SqlParameter("@BTA_Work", SqlDbType.NVarChar),
					new SqlParameter("@BTA_Money", SqlDbType.NVarChar,50),
					new SqlParameter("@BTA_Customer", SqlDbType.Int,4),
					new SqlParameter("@BTA_RealStartDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_RealEndDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_TrafficTool", SqlDbType.Int,4),
					new SqlParameter("@BTA_TrafficPath", SqlDbType.NVarChar,500),
					new SqlParameter("@BTA_TrafficFee", SqlDbType.Int,4),
					new SqlParameter("@BTA_OtherFee", SqlDbType.Int,4),
					new SqlParameter("@BTA_OtherFeeMemo", SqlDbType.NVarChar),
					new SqlParameter("@BTA_Filler", SqlDbType.Int,4),
					new SqlParameter("@BTA_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_Memo", SqlDbType.NVarChar)};
            parameters[0].Value = model.BTA_ApplyDate;
            parameters[1].Value = model.BTA_Person;
            parameters[2].Value = model.BTA_StartDate;
            parameters[3].Value = model.BTA_EndDate;
            parameters[4].Value = model.BTA_Address;
            parameters[5].Value = model.BTA_Status;
            parameters[6].Value = model.BTA_Cause;
            parameters[7].Value = model.BTA_OutType;
            parameters[8].Value = model.BTA_Work;
            parameters[9].Value = model.BTA_Money;
            parameters[10].Value = model.BTA_Customer;
            parameters[11].Value = model.BTA_RealStartDate;
            parameters[12].Value = model.BTA_RealEndDate;
            parameters[13].Value = model.BTA_TrafficTool;
            parameters[14].Value = model.BTA_TrafficPath;
            parameters[15].Value = model.BTA_TrafficFee;
            parameters[16].Value = model.BTA_OtherFee;
            parameters[17].Value = model.BTA_OtherFeeMemo;
            parameters[18].Value = model.BTA_Filler;
            parameters[19].Value = model.BTA_FillDate;
            parameters[20].Value = model.BTA_Memo;

            // A null result is reported as 0, so callers must treat 0 as "no id".
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all 21 columns of the row named by model.BTA_Code, so properties left at
        /// their defaults replace stored values. Returns false when no row matched.
        /// </summary>
        public bool Update(Ixtalix.Model.BusinessTripApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BusinessTripApply set ");
            strSql.Append("BTA_ApplyDate=@BTA_ApplyDate,");
            strSql.Append("BTA_Person=@BTA_Person,");
            strSql.Append("BTA_StartDate=@BTA_StartDate,");
            strSql.Append("BTA_EndDate=@BTA_EndDate,");
            strSql.Append("BTA_Address=@BTA_Address,");
            strSql.Append("BTA_Status=@BTA_Status,");
            strSql.Append("BTA_Cause=@BTA_Cause,");
            strSql.Append("BTA_OutType=@BTA_OutType,");
            strSql.Append("BTA_Work=@BTA_Work,");
            strSql.Append("BTA_Money=@BTA_Money,");
            strSql.Append("BTA_Customer=@BTA_Customer,");
            strSql.Append("BTA_RealStartDate=@BTA_RealStartDate,");
            strSql.Append("BTA_RealEndDate=@BTA_RealEndDate,");
            strSql.Append("BTA_TrafficTool=@BTA_TrafficTool,");
            strSql.Append("BTA_TrafficPath=@BTA_TrafficPath,");
            strSql.Append("BTA_TrafficFee=@BTA_TrafficFee,");
            strSql.Append("BTA_OtherFee=@BTA_OtherFee,");
            strSql.Append("BTA_OtherFeeMemo=@BTA_OtherFeeMemo,");
            strSql.Append("BTA_Filler=@BTA_Filler,");
            strSql.Append("BTA_FillDate=@BTA_FillDate,");
            strSql.Append("BTA_Memo=@BTA_Memo");
            strSql.Append(" where BTA_Code=@BTA_Code");
            // Same layout as in Add, plus @BTA_Code at index 21, which appears only in the where
            // clause.
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_ApplyDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_Person", SqlDbType.Int,4),
					new SqlParameter("@BTA_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_Address", SqlDbType.NVarChar,500),
					new SqlParameter("@BTA_Status", SqlDbType.Int,4),
					new SqlParameter("@BTA_Cause", SqlDbType.NVarChar),
					new SqlParameter("@BTA_OutType", SqlDbType.Int,4),
					new SqlParameter("@BTA_Work", SqlDbType.NVarChar),
					new SqlParameter("@BTA_Money", SqlDbType.NVarChar,50),
					new SqlParameter("@BTA_Customer", SqlDbType.Int,4),
					new SqlParameter("@BTA_RealStartDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_RealEndDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_TrafficTool", SqlDbType.Int,4),
					new SqlParameter("@BTA_TrafficPath", SqlDbType.NVarChar,500),
					new SqlParameter("@BTA_TrafficFee", SqlDbType.Int,4),
					new SqlParameter("@BTA_OtherFee", SqlDbType.Int,4),
					new SqlParameter("@BTA_OtherFeeMemo", SqlDbType.NVarChar),
					new SqlParameter("@BTA_Filler", SqlDbType.Int,4),
					new SqlParameter("@BTA_FillDate", SqlDbType.DateTime),
					new SqlParameter("@BTA_Memo", SqlDbType.NVarChar),
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BTA_ApplyDate;
            parameters[1].Value = model.BTA_Person;
            parameters[2].Value = model.BTA_StartDate;
            parameters[3].Value = model.BTA_EndDate;
            parameters[4].Value = model.BTA_Address;
            parameters[5].Value = model.BTA_Status;
            parameters[6].Value = model.BTA_Cause;
            parameters[7].Value = model.BTA_OutType;
            parameters[8].Value = model.BTA_Work;
            parameters[9].Value = model.BTA_Money;
            parameters[10].Value = model.BTA_Customer;
            parameters[11].Value = model.BTA_RealStartDate;
            parameters[12].Value = model.BTA_RealEndDate;
            parameters[13].Value = model.BTA_TrafficTool;
            parameters[14].Value = model.BTA_TrafficPath;
            parameters[15].Value = model.BTA_TrafficFee;
            parameters[16].Value = model.BTA_OtherFee;
            parameters[17].Value = model.BTA_OtherFeeMemo;
            parameters[18].Value = model.BTA_Filler;
            parameters[19].Value = model.BTA_FillDate;
            parameters[20].Value = model.BTA_Memo;
            // BTA_Code selects the row and is never itself changed.
            parameters[21].Value = model.BTA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had this code.
        /// </summary>
        public bool Delete(int BTA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BusinessTripApply ");
            strSql.Append(" where BTA_Code=@BTA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BTA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// BTA_Codelist goes inside "in (...)" as written, so it must be a non-empty
        /// comma-separated list such as "3,7,12". An empty string produces "in ()", which SQL
        /// Server rejects.
        /// </summary>
        public bool DeleteList(string BTA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BusinessTripApply ");
            strSql.Append(" where BTA_Code in (" + BTA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code, otherwise the mapped first row.
        /// </summary>
        public Ixtalix.Model.BusinessTripApply GetModel(int BTA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BTA_Code,BTA_ApplyDate,BTA_Person,BTA_StartDate,BTA_EndDate,BTA_Address,BTA_Status,BTA_Cause,BTA_OutType,BTA_Work,BTA_Money,BTA_Customer,BTA_RealStartDate,BTA_RealEndDate,BTA_TrafficTool,BTA_TrafficPath,BTA_TrafficFee,BTA_OtherFee,BTA_OtherFeeMemo,BTA_Filler,BTA_FillDate,BTA_Memo from TB_BusinessTripApply ");
            strSql.Append(" where BTA_Code=@BTA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BTA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BTA_Code;

            Ixtalix.Model.BusinessTripApply model = new Ixtalix.Model.BusinessTripApply();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// The row must contain every column read here, since indexing a missing column throws. A
        /// null row yields a model with default property values.
        /// </summary>
        public Ixtalix.Model.BusinessTripApply DataRowToModel(DataRow row) {
            Ixtalix.Model.BusinessTripApply model = new Ixtalix.Model.BusinessTripApply();
            if (row != null) {
                // DBNull.ToString() is "", so NULL int and date columns are skipped and keep the
                // model's defaults instead of failing in Parse.
                if (row["BTA_Code"] != null && row["BTA_Code"].ToString() != "") {
                    model.BTA_Code = int.Parse(row["BTA_Code"].ToString());
                }
                if (row["BTA_ApplyDate"] != null && row["BTA_ApplyDate"].ToString() != "") {
                    model.BTA_ApplyDate = DateTime.Parse(row["BTA_ApplyDate"].ToString());
                }
                if (row["BTA_Person"] != null && row["BTA_Person"].ToString() != "") {
                    model.BTA_Person = int.Parse(row["BTA_Person"].ToString());
                }
                if (row["BTA_StartDate"] != null && row["BTA_StartDate"].ToString() != "") {
                    model.BTA_StartDate = DateTime.Parse(row["BTA_StartDate"].ToString());
                }
                if (row["BTA_EndDate"] != null && row["BTA_EndDate"].ToString() != "") {
                    model.BTA_EndDate = DateTime.Parse(row["BTA_EndDate"].ToString());
                }
                // String columns have no "" check, so a NULL here becomes an empty string rather
                // than null.
                if (row["BTA_Address"] != null) {
                    model.BTA_Address = row["BTA_Address"].ToString();
                }
                if (row["BTA_Status"] != null && row["BTA_Status"].ToString() != "") {
                    model.BTA_Status = int.Parse(row["BTA_Status"].ToString());
                }
                if (row["BTA_Cause"] != null) {
                    model.BTA_Cause = row["BTA_Cause"].ToString();
                }
                if (row["BTA_OutType"] != null && row["BTA_OutType"].ToString() != "") {
                    model.BTA_OutType = int.Parse(row["BTA_OutType"].ToString());
                }
                if (row["BTA_Work"] != null) {
                    model.BTA_Work = row["BTA_Work"].ToString();
                }
                if (row["BTA_Money"] != null) {
                    model.BTA_Money = row["BTA_Money"].ToString();
                }
                if (row["BTA_Customer"] != null && row["BTA_Customer"].ToString() != "") {
                    model.BTA_Customer = int.Parse(row["BTA_Customer"].ToString());
                }
                if (row["BTA_RealStartDate"] != null && row["BTA_RealStartDate"].ToString() != "") {
                    model.BTA_RealStartDate = DateTime.Parse(row["BTA_RealStartDate"].ToString());
                }
                if (row["BTA_RealEndDate"] != null && row["BTA_RealEndDate"].ToString() != "") {
                    model.BTA_RealEndDate = DateTime.Parse(row["BTA_RealEndDate"].ToString());
                }
                if (row["BTA_TrafficTool"] != null && row["BTA_TrafficTool"].ToString() != "") {
                    model.BTA_TrafficTool = int.Parse(row["BTA_TrafficTool"].ToString());
                }
                if (row["BTA_TrafficPath"] != null) {
                    model.BTA_TrafficPath = row["BTA_TrafficPath"].ToString();
                }
                if (row["BTA_TrafficFee"] != null && row["BTA_TrafficFee"].ToString() != "") {
                    model.BTA_TrafficFee = int.Parse(row["BTA_TrafficFee"].ToString());
                }
                if (row["BTA_OtherFee"] != null && row["BTA_OtherFee"].ToString() != "") {
                    model.BTA_OtherFee = int.Parse(row["BTA_OtherFee"].ToString());
                }
                if (row["BTA_OtherFeeMemo"] != null) {
                    model.BTA_OtherFeeMemo = row["BTA_OtherFeeMemo"].ToString();
                }
                if (row["BTA_Filler"] != null && row["BTA_Filler"].ToString() != "") {
                    model.BTA_Filler = int.Parse(row["BTA_Filler"].ToString());
                }
                if (row["BTA_FillDate"] != null && row["BTA_FillDate"].ToString() != "") {
                    model.BTA_FillDate = DateTime.Parse(row["BTA_FillDate"].ToString());
                }
                if (row["BTA_Memo"] != null) {
                    model.BTA_Memo = row["BTA_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended verbatim after "where". A null strWhere throws at Trim, and a blank
        /// one returns the whole table.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BTA_Code,BTA_ApplyDate,BTA_Person,BTA_StartDate,BTA_EndDate,BTA_Address,BTA_Status,BTA_Cause,BTA_OutType,BTA_Work,BTA_Money,BTA_Customer,BTA_RealStartDate,BTA_RealEndDate,BTA_TrafficTool,BTA_TrafficPath,BTA_TrafficFee,BTA_OtherFee,BTA_OtherFeeMemo,BTA_Filler,BTA_FillDate,BTA_Memo ");
            strSql.Append(" FROM TB_BusinessTripApply ");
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
            strSql.Append(" BTA_Code,BTA_ApplyDate,BTA_Person,BTA_StartDate,BTA_EndDate,BTA_Address,BTA_Status,BTA_Cause,BTA_OutType,BTA_Work,BTA_Money,BTA_Customer,BTA_RealStartDate,BTA_RealEndDate,BTA_TrafficTool,BTA_TrafficPath,BTA_TrafficFee,BTA_OtherFee,BTA_OtherFeeMemo,BTA_Filler,BTA_FillDate,BTA_Memo ");
            strSql.Append(" FROM TB_BusinessTripApply ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so it must be a non-empty order list or the statement
            // is invalid.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns 0 when the scalar comes back null.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BusinessTripApply ");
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
        /// Rows are numbered from 1 and "between" is inclusive, so startIndex 11 and endIndex 20
        /// returns the second page of ten.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby is prefixed with "T.", so its first column must belong to
            // TB_BusinessTripApply. A null orderby throws here rather than falling back to the
            // default.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BTA_Code desc");
            }
            // ROW_NUMBER is computed after the where filter, so numbering and paging cover only
            // the matching rows.
            strSql.Append(")AS Row, T.*  from TB_BusinessTripApply T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Same paging as GetListByPage, with the applicant's name, department, out-type text and a
        /// status label added.
        /// </summary>
        public DataSet GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BTA_Code desc");
            }
            // vSTATUS gives a label for status 0, 8 and 9 and an empty string for any other value.
            // Callers filtering by status should use BTA_Status, not this label.
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS OutTypeName, case T.BTA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS ");
            // The inner join drops applications whose BTA_Person has no TB_Person row. The left
            // joins keep applications that have no department or no matching TB_BaseDetail entry.
            strSql.Append(" from TB_BusinessTripApply T inner join TB_Person P on T.BTA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.BTA_OutType ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Lists only the given user's own applications. strUser is compared with BTA_Person, so it
        /// must hold a value SQL Server can convert to that column's type.
        /// </summary>
        public DataSet GetIndexListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BTA_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS OutTypeName, case T.BTA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS ");
            strSql.Append(" from TB_BusinessTripApply T inner join TB_Person P on T.BTA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.BTA_OutType ");
            strSql.Append(" WHERE T.BTA_Person=@UserID");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            // A null user becomes DBNull, and "= NULL" matches nothing, so the result is empty.
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Pending applications (status 0) in every department the user manages, directly or
        /// through sub-departments, excluding the user's own applications.
        /// </summary>
        public DataSet GetAuditingListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("with MgrDept(DeptID,Lvl) as (");
            // The recursion's base case: departments whose chief or minor manager field equals the
            // user's PS_Name. Managers are matched by name, so two people with the same name see
            // each other's departments.
            strSql.Append("select D.DE_DeptID,0 from TB_Dept D inner join TB_Person M on (D.DE_ChiefManager=M.PS_Name or D.DE_MinorManager=M.PS_Name) where M.PS_Code=@UserID ");
            strSql.Append("union all ");
            // Adds one level of child departments per pass. The Lvl<20 cap stops the recursion
            // after 20 levels below a managed department, so a cycle in DE_ParentDept cannot
            // recurse forever.
            strSql.Append("select C.DE_DeptID,S.Lvl+1 from TB_Dept C inner join MgrDept S on C.DE_ParentDept=S.DeptID where S.Lvl<20) ");
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BTA_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS OutTypeName, case T.BTA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS ");
            strSql.Append(" from TB_BusinessTripApply T inner join TB_Person P on T.BTA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.BTA_OutType ");
            // The "in (select ...)" check tolerates duplicate DeptIDs from the recursion, such as
            // a department reachable through both manager fields, so no application is listed
            // twice.
            strSql.Append(" WHERE T.BTA_Status=0 and T.BTA_Person<>@UserID and P.PS_Dept in (select DeptID from MgrDept)");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Applications the user has recorded an audit for and that are no longer pending.
        /// </summary>
        public DataSet GetAuditedListByPage(string strUser, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // The default order uses the audit date, so the newest decisions come first. A
                // supplied orderby still applies to T.
                strSql.Append("order by A.BTA_AuditDate desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name, D.DE_DeptName, B.BD_Value AS OutTypeName, case T.BTA_Status when 0 then N'待审批' when 8 then N'审批通过' when 9 then N'审批未通过' else N'' end AS vSTATUS, A.BTA_BillView, A.BTA_AuditStatus, A.BTA_Auditor, A.BTA_AuditDate ");
            // A bill appears once per matching TB_BusinessTripAudit row. Several audit rows by the
            // same auditor give several rows here, and each row takes a page position.
            strSql.Append(" from TB_BusinessTripApply T inner join TB_BusinessTripAudit A on A.BTA_BillCode=T.BTA_Code inner join TB_Person P on T.BTA_Person=P.PS_Code left join TB_Dept D on P.PS_Dept=D.DE_DeptID left join TB_BaseDetail B on B.BD_DetailCode=T.BTA_OutType ");
            strSql.Append(" WHERE A.BTA_Auditor=@UserID and T.BTA_Status<>0");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50)			};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Per-person trip count and trip days for one department, counting trips that start within
        /// the date range.
        /// </summary>
        public DataSet GetBusinessTripDeptPersonCount(string startDate, string endDate, string strDeptID) {
            StringBuilder strSql = new StringBuilder();
            // Days are counted inclusively: a trip that starts and ends on the same day counts as
            // 1, and one from the 1st to the 3rd counts as 3. isnull turns the empty sum of a
            // person with no trips into 0.
            strSql.Append("select P.PS_Code AS BTA_Person, P.PS_Name, count(T.BTA_Code) AS times, isnull(sum(datediff(day,T.BTA_StartDate,T.BTA_EndDate)+1),0) AS days ");
            // The trip filters sit in the ON clause, not WHERE, so everyone in the department
            // still appears, with times 0 and days 0 when they have no trips. Status 9 trips are
            // left out, and every other status is counted.
            strSql.Append(" from TB_Person P left join TB_BusinessTripApply T on T.BTA_Person=P.PS_Code and T.BTA_Status<>9");
            // The "<" against EndDate plus one day includes trips that start at any time on
            // EndDate itself. The dates arrive as NVarChar text and are converted by SQL Server,
            // so they must be in a format it can parse.
            strSql.Append(" and T.BTA_StartDate>=@StartDate and T.BTA_StartDate<dateadd(day,1,@EndDate)");
            strSql.Append(" where P.PS_Dept=@DeptID");
            strSql.Append(" group by P.PS_Code,P.PS_Name order by P.PS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@StartDate", SqlDbType.NVarChar,50),
					new SqlParameter("@EndDate", SqlDbType.NVarChar,50),
					new SqlParameter("@DeptID", SqlDbType.NVarChar,50)};
            // A null start or end date becomes DBNull, which makes the comparison unknown. Every
            // person is then listed with zero trips.
            parameters[0].Value = (object)startDate ?? DBNull.Value;
            parameters[1].Value = (object)endDate ?? DBNull.Value;
            parameters[2].Value = (object)strDeptID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
