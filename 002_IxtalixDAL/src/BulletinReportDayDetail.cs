using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_BulletinReportDayDetail. Each row belongs to a parent through BRDD_Main
    /// and is keyed by the identity column BRDD_Code.
    /// </summary>
    public class BulletinReportDayDetail {
        public BulletinReportDayDetail() { }

        /// <summary>
        /// Reports whatever DbHelperSQL.GetMaxID yields for BRDD_Code. Add does not call it,
        /// because the new key comes from the identity returned by the insert.
        /// </summary>
        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BRDD_Code", "TB_BulletinReportDayDetail");
        }

        /// <summary>
        /// count(1) returns one scalar, and DbHelperSQL.Exists turns it into a bool.
        /// </summary>
        public bool Exists(int BRDD_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_BulletinReportDayDetail");
            strSql.Append(" where BRDD_Code=@BRDD_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BRDD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRDD_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts every column except BRDD_Code and returns the new key. Returns 0 when the batch
        /// yields no scalar.
        /// </summary>
        public int Add(Ixtalix.Model.BulletinReportDayDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_BulletinReportDayDetail(");
            strSql.Append("BRDD_Main,BRDD_StartTime,BRDD_EndTime,BRDD_Interval,BRDD_CallAddress,BRDD_CustomerOrg,BRDD_CustomerName,BRDD_CustomerTel,BRDD_CustomerCode,BRDD_CustomerType,BRDD_ActionGoal,BRDD_PlanInfo,BRDD_ActionInfo,BRDD_ActionResult,BRDD_NextStepPlan,BRDD_NextActionTime,BRDD_OtherInfo,BRDD_Extend1,BRDD_Extend2,BRDD_Extend3,BRDD_Extend4,BRDD_Extend5,BRDD_Extend6,BRDD_Extend7,BRDD_Extend8,BRDD_Extend9,BRDD_Extend10)");
            strSql.Append(" values (");
            strSql.Append("@BRDD_Main,@BRDD_StartTime,@BRDD_EndTime,@BRDD_Interval,@BRDD_CallAddress,@BRDD_CustomerOrg,@BRDD_CustomerName,@BRDD_CustomerTel,@BRDD_CustomerCode,@BRDD_CustomerType,@BRDD_ActionGoal,@BRDD_PlanInfo,@BRDD_ActionInfo,@BRDD_ActionResult,@BRDD_NextStepPlan,@BRDD_NextActionTime,@BRDD_OtherInfo,@BRDD_Extend1,@BRDD_Extend2,@BRDD_Extend3,@BRDD_Extend4,@BRDD_Extend5,@BRDD_Extend6,@BRDD_Extend7,@BRDD_Extend8,@BRDD_Extend9,@BRDD_Extend10)");
            // The identity select runs in the same batch, so the key comes back from the same
            // GetSingle call. @@IDENTITY reports the last identity created in the session,
            // including one created by a trigger.
            strSql.Append(";select @@IDENTITY");
            // The order here must match the indexes assigned below; inserting a parameter in the
            // middle shifts every later index. An NVarChar parameter without a size takes its
            // length from the value.
            SqlParameter[] parameters = {
					new SqlParameter("@BRDD_Main", SqlDbType.Int,4),
					new SqlParameter("@BRDD_StartTime", SqlDbType.DateTime),
					new SqlParameter("@BRDD_EndTime", SqlDbType.DateTime),
					new SqlParameter("@BRDD_Interval", SqlDbType.Int,4),
					new SqlParameter("@BRDD_CallAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@BRDD_CustomerOrg", SqlDbType.NVarChar,200),
					new SqlParameter("@BRDD_CustomerName", SqlDbType.NVarChar,100),
					new SqlParameter("@BRDD_CustomerTel", SqlDbType.NVarChar,50),
					new SqlParameter("@BRDD_CustomerCode", SqlDbType.Int,4),
					new SqlParameter("@BRDD_CustomerType", SqlDbType.Int,4),
					new SqlParameter("@BRDD_ActionGoal", SqlDbType.Int,4),
					new SqlParameter("@BRDD_PlanInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_ActionInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_ActionResult", SqlDbType.Int,4),
					new SqlParameter("@BRDD_NextStepPlan", SqlDbType.NVarChar,200),
					new SqlParameter("@BRDD_NextActionTime", SqlDbType.NVarChar,50),
					new SqlParameter("@BRDD_OtherInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend1", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend2", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend3", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend4", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend5", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend6", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend7", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend8", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend9", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend10", SqlDbType.NVarChar)};
            // Values are bound as they are. A property left null reaches SQL Server as a parameter
            // with no value, which it rejects as not supplied, so callers set such fields to a
            // value or DBNull.
            parameters[0].Value = model.BRDD_Main;
            parameters[1].Value = model.BRDD_StartTime;
            parameters[2].Value = model.BRDD_EndTime;
            parameters[3].Value = model.BRDD_Interval;
            parameters[4].Value = model.BRDD_CallAddress;
            parameters[5].Value = model.BRDD_CustomerOrg;
            parameters[6].Value = model.BRDD_CustomerName;
            parameters[7].Value = model.BRDD_CustomerTel;
            parameters[8].Value = model.BRDD_CustomerCode;
            parameters[9].Value = model.BRDD_CustomerType;
            parameters[10].Value = model.BRDD_ActionGoal;
            parameters[11].Value = model.BRDD_PlanInfo;
            parameters[12].Value = model.BRDD_ActionInfo;
            parameters[13].Value = model.BRDD_ActionResult;
            parameters[14].Value = model.BRDD_NextStepPlan;
            parameters[15].Value = model.BRDD_NextActionTime;
            parameters[16].Value = model.BRDD_OtherInfo;
            parameters[17].Value = model.BRDD_Extend1;
            parameters[18].Value = model.BRDD_Extend2;
            parameters[19].Value = model.BRDD_Extend3;
            parameters[20].Value = model.BRDD_Extend4;
            parameters[21].Value = model.BRDD_Extend5;
            parameters[22].Value = model.BRDD_Extend6;
            parameters[23].Value = model.BRDD_Extend7;
            parameters[24].Value = model.BRDD_Extend8;
            parameters[25].Value = model.BRDD_Extend9;
            parameters[26].Value = model.BRDD_Extend10;

            // @@IDENTITY comes back as a decimal, and Convert.ToInt32 narrows it to the int key.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row matched by BRDD_Code. Fields the caller did not set
        /// replace the stored values with the model's defaults.
        /// </summary>
        public bool Update(Ixtalix.Model.BulletinReportDayDetail model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_BulletinReportDayDetail set ");
            strSql.Append("BRDD_Main=@BRDD_Main,");
            strSql.Append("BRDD_StartTime=@BRDD_StartTime,");
            strSql.Append("BRDD_EndTime=@BRDD_EndTime,");
            strSql.Append("BRDD_Interval=@BRDD_Interval,");
            strSql.Append("BRDD_CallAddress=@BRDD_CallAddress,");
            strSql.Append("BRDD_CustomerOrg=@BRDD_CustomerOrg,");
            strSql.Append("BRDD_CustomerName=@BRDD_CustomerName,");
            strSql.Append("BRDD_CustomerTel=@BRDD_CustomerTel,");
            strSql.Append("BRDD_CustomerCode=@BRDD_CustomerCode,");
            strSql.Append("BRDD_CustomerType=@BRDD_CustomerType,");
            strSql.Append("BRDD_ActionGoal=@BRDD_ActionGoal,");
            strSql.Append("BRDD_PlanInfo=@BRDD_PlanInfo,");
            strSql.Append("BRDD_ActionInfo=@BRDD_ActionInfo,");
            strSql.Append("BRDD_ActionResult=@BRDD_ActionResult,");
            strSql.Append("BRDD_NextStepPlan=@BRDD_NextStepPlan,");
            strSql.Append("BRDD_NextActionTime=@BRDD_NextActionTime,");
            strSql.Append("BRDD_OtherInfo=@BRDD_OtherInfo,");
            strSql.Append("BRDD_Extend1=@BRDD_Extend1,");
            strSql.Append("BRDD_Extend2=@BRDD_Extend2,");
            strSql.Append("BRDD_Extend3=@BRDD_Extend3,");
            strSql.Append("BRDD_Extend4=@BRDD_Extend4,");
            strSql.Append("BRDD_Extend5=@BRDD_Extend5,");
            strSql.Append("BRDD_Extend6=@BRDD_Extend6,");
            strSql.Append("BRDD_Extend7=@BRDD_Extend7,");
            strSql.Append("BRDD_Extend8=@BRDD_Extend8,");
            strSql.Append("BRDD_Extend9=@BRDD_Extend9,");
            strSql.Append("BRDD_Extend10=@BRDD_Extend10");
            strSql.Append(" where BRDD_Code=@BRDD_Code");
            // The list has the same order as in Add, with @BRDD_Code appended last, so it sits at
            // index 27.
            SqlParameter[] parameters = {
					new SqlParameter("@BRDD_Main", SqlDbType.Int,4),
					new SqlParameter("@BRDD_StartTime", SqlDbType.DateTime),
					new SqlParameter("@BRDD_EndTime", SqlDbType.DateTime),
					new SqlParameter("@BRDD_Interval", SqlDbType.Int,4),
					new SqlParameter("@BRDD_CallAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@BRDD_CustomerOrg", SqlDbType.NVarChar,200),
					new SqlParameter("@BRDD_CustomerName", SqlDbType.NVarChar,100),
					new SqlParameter("@BRDD_CustomerTel", SqlDbType.NVarChar,50),
					new SqlParameter("@BRDD_CustomerCode", SqlDbType.Int,4),
					new SqlParameter("@BRDD_CustomerType", SqlDbType.Int,4),
					new SqlParameter("@BRDD_ActionGoal", SqlDbType.Int,4),
					new SqlParameter("@BRDD_PlanInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_ActionInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_ActionResult", SqlDbType.Int,4),
					new SqlParameter("@BRDD_NextStepPlan", SqlDbType.NVarChar,200),
					new SqlParameter("@BRDD_NextActionTime", SqlDbType.NVarChar,50),
					new SqlParameter("@BRDD_OtherInfo", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend1", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend2", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend3", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend4", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend5", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend6", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend7", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend8", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend9", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Extend10", SqlDbType.NVarChar),
					new SqlParameter("@BRDD_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BRDD_Main;
            parameters[1].Value = model.BRDD_StartTime;
            parameters[2].Value = model.BRDD_EndTime;
            parameters[3].Value = model.BRDD_Interval;
            parameters[4].Value = model.BRDD_CallAddress;
            parameters[5].Value = model.BRDD_CustomerOrg;
            parameters[6].Value = model.BRDD_CustomerName;
            parameters[7].Value = model.BRDD_CustomerTel;
            parameters[8].Value = model.BRDD_CustomerCode;
            parameters[9].Value = model.BRDD_CustomerType;
            parameters[10].Value = model.BRDD_ActionGoal;
            parameters[11].Value = model.BRDD_PlanInfo;
            parameters[12].Value = model.BRDD_ActionInfo;
            parameters[13].Value = model.BRDD_ActionResult;
            parameters[14].Value = model.BRDD_NextStepPlan;
            parameters[15].Value = model.BRDD_NextActionTime;
            parameters[16].Value = model.BRDD_OtherInfo;
            parameters[17].Value = model.BRDD_Extend1;
            parameters[18].Value = model.BRDD_Extend2;
            parameters[19].Value = model.BRDD_Extend3;
            parameters[20].Value = model.BRDD_Extend4;
            parameters[21].Value = model.BRDD_Extend5;
            parameters[22].Value = model.BRDD_Extend6;
            parameters[23].Value = model.BRDD_Extend7;
            parameters[24].Value = model.BRDD_Extend8;
            parameters[25].Value = model.BRDD_Extend9;
            parameters[26].Value = model.BRDD_Extend10;
            parameters[27].Value = model.BRDD_Code;

            // A row count of 0 means no row has that code; the method reports it as false, not as
            // an error.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Deletes one row by key and returns false when nothing matched.
        /// </summary>
        public bool Delete(int BRDD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportDayDetail ");
            strSql.Append(" where BRDD_Code=@BRDD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRDD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRDD_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list is pasted into the IN clause as SQL text, so it must be comma-separated integer
        /// codes such as "3,7,12". An empty string produces "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string BRDD_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportDayDetail ");
            strSql.Append(" where BRDD_Code in (" + BRDD_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns the first matching row as a model, or null when the code is not found.
        /// </summary>
        public Ixtalix.Model.BulletinReportDayDetail GetModel(int BRDD_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BRDD_Code,BRDD_Main,BRDD_StartTime,BRDD_EndTime,BRDD_Interval,BRDD_CallAddress,BRDD_CustomerOrg,BRDD_CustomerName,BRDD_CustomerTel,BRDD_CustomerCode,BRDD_CustomerType,BRDD_ActionGoal,BRDD_PlanInfo,BRDD_ActionInfo,BRDD_ActionResult,BRDD_NextStepPlan,BRDD_NextActionTime,BRDD_OtherInfo,BRDD_Extend1,BRDD_Extend2,BRDD_Extend3,BRDD_Extend4,BRDD_Extend5,BRDD_Extend6,BRDD_Extend7,BRDD_Extend8,BRDD_Extend9,BRDD_Extend10 from TB_BulletinReportDayDetail ");
            strSql.Append(" where BRDD_Code=@BRDD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRDD_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BRDD_Code;

            Ixtalix.Model.BulletinReportDayDetail model = new Ixtalix.Model.BulletinReportDayDetail();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Expects a row holding every BRDD column; a missing column makes the indexer throw. A
        /// null row yields a model with all defaults.
        /// </summary>
        public Ixtalix.Model.BulletinReportDayDetail DataRowToModel(DataRow row) {
            Ixtalix.Model.BulletinReportDayDetail model = new Ixtalix.Model.BulletinReportDayDetail();
            if (row != null) {
                // DBNull.Value is never null, so the empty-text test is what skips SQL NULLs. A
                // NULL int or date column leaves the model's default in place.
                if (row["BRDD_Code"] != null && row["BRDD_Code"].ToString() != "") {
                    model.BRDD_Code = int.Parse(row["BRDD_Code"].ToString());
                }
                if (row["BRDD_Main"] != null && row["BRDD_Main"].ToString() != "") {
                    model.BRDD_Main = int.Parse(row["BRDD_Main"].ToString());
                }
                if (row["BRDD_StartTime"] != null && row["BRDD_StartTime"].ToString() != "") {
                    // The date goes through ToString and back with the current culture. The
                    // default format drops fractions of a second, so 08:30:15.250 returns as
                    // 08:30:15.
                    model.BRDD_StartTime = DateTime.Parse(row["BRDD_StartTime"].ToString());
                }
                if (row["BRDD_EndTime"] != null && row["BRDD_EndTime"].ToString() != "") {
                    model.BRDD_EndTime = DateTime.Parse(row["BRDD_EndTime"].ToString());
                }
                if (row["BRDD_Interval"] != null && row["BRDD_Interval"].ToString() != "") {
                    model.BRDD_Interval = int.Parse(row["BRDD_Interval"].ToString());
                }
                if (row["BRDD_CallAddress"] != null) {
                    // DBNull becomes an empty string here, so a stored NULL and stored empty text
                    // look the same in the model.
                    model.BRDD_CallAddress = row["BRDD_CallAddress"].ToString();
                }
                if (row["BRDD_CustomerOrg"] != null) {
                    model.BRDD_CustomerOrg = row["BRDD_CustomerOrg"].ToString();
                }
                if (row["BRDD_CustomerName"] != null) {
                    model.BRDD_CustomerName = row["BRDD_CustomerName"].ToString();
                }
                if (row["BRDD_CustomerTel"] != null) {
                    model.BRDD_CustomerTel = row["BRDD_CustomerTel"].ToString();
                }
                if (row["BRDD_CustomerCode"] != null && row["BRDD_CustomerCode"].ToString() != "") {
                    model.BRDD_CustomerCode = int.Parse(row["BRDD_CustomerCode"].ToString());
                }
                if (row["BRDD_CustomerType"] != null && row["BRDD_CustomerType"].ToString() != "") {
                    model.BRDD_CustomerType = int.Parse(row["BRDD_CustomerType"].ToString());
                }
                if (row["BRDD_ActionGoal"] != null && row["BRDD_ActionGoal"].ToString() != "") {
                    model.BRDD_ActionGoal = int.Parse(row["BRDD_ActionGoal"].ToString());
                }
                if (row["BRDD_PlanInfo"] != null) {
                    model.BRDD_PlanInfo = row["BRDD_PlanInfo"].ToString();
                }
                if (row["BRDD_ActionInfo"] != null) {
                    model.BRDD_ActionInfo = row["BRDD_ActionInfo"].ToString();
                }
                if (row["BRDD_ActionResult"] != null && row["BRDD_ActionResult"].ToString() != "") {
                    model.BRDD_ActionResult = int.Parse(row["BRDD_ActionResult"].ToString());
                }
                if (row["BRDD_NextStepPlan"] != null) {
                    model.BRDD_NextStepPlan = row["BRDD_NextStepPlan"].ToString();
                }
                if (row["BRDD_NextActionTime"] != null) {
                    model.BRDD_NextActionTime = row["BRDD_NextActionTime"].ToString();
                }
                if (row["BRDD_OtherInfo"] != null) {
                    model.BRDD_OtherInfo = row["BRDD_OtherInfo"].ToString();
                }
                if (row["BRDD_Extend1"] != null) {
                    model.BRDD_Extend1 = row["BRDD_Extend1"].ToString();
                }
                if (row["BRDD_Extend2"] != null) {
                    model.BRDD_Extend2 = row["BRDD_Extend2"].ToString();
                }
                if (row["BRDD_Extend3"] != null) {
                    model.BRDD_Extend3 = row["BRDD_Extend3"].ToString();
                }
                if (row["BRDD_Extend4"] != null) {
                    model.BRDD_Extend4 = row["BRDD_Extend4"].ToString();
                }
                if (row["BRDD_Extend5"] != null) {
                    model.BRDD_Extend5 = row["BRDD_Extend5"].ToString();
                }
                if (row["BRDD_Extend6"] != null) {
                    model.BRDD_Extend6 = row["BRDD_Extend6"].ToString();
                }
                if (row["BRDD_Extend7"] != null) {
                    model.BRDD_Extend7 = row["BRDD_Extend7"].ToString();
                }
                if (row["BRDD_Extend8"] != null) {
                    model.BRDD_Extend8 = row["BRDD_Extend8"].ToString();
                }
                if (row["BRDD_Extend9"] != null) {
                    model.BRDD_Extend9 = row["BRDD_Extend9"].ToString();
                }
                if (row["BRDD_Extend10"] != null) {
                    model.BRDD_Extend10 = row["BRDD_Extend10"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended as raw SQL after "where". An empty or all-space value returns every
        /// row, and a null value throws on Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BRDD_Code,BRDD_Main,BRDD_StartTime,BRDD_EndTime,BRDD_Interval,BRDD_CallAddress,BRDD_CustomerOrg,BRDD_CustomerName,BRDD_CustomerTel,BRDD_CustomerCode,BRDD_CustomerType,BRDD_ActionGoal,BRDD_PlanInfo,BRDD_ActionInfo,BRDD_ActionResult,BRDD_NextStepPlan,BRDD_NextActionTime,BRDD_OtherInfo,BRDD_Extend1,BRDD_Extend2,BRDD_Extend3,BRDD_Extend4,BRDD_Extend5,BRDD_Extend6,BRDD_Extend7,BRDD_Extend8,BRDD_Extend9,BRDD_Extend10 ");
            strSql.Append(" FROM TB_BulletinReportDayDetail ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less omits the top clause. filedOrder is always appended, so an empty
        /// value leaves "order by" with nothing after it and the query fails.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BRDD_Code,BRDD_Main,BRDD_StartTime,BRDD_EndTime,BRDD_Interval,BRDD_CallAddress,BRDD_CustomerOrg,BRDD_CustomerName,BRDD_CustomerTel,BRDD_CustomerCode,BRDD_CustomerType,BRDD_ActionGoal,BRDD_PlanInfo,BRDD_ActionInfo,BRDD_ActionResult,BRDD_NextStepPlan,BRDD_NextActionTime,BRDD_OtherInfo,BRDD_Extend1,BRDD_Extend2,BRDD_Extend3,BRDD_Extend4,BRDD_Extend5,BRDD_Extend6,BRDD_Extend7,BRDD_Extend8,BRDD_Extend9,BRDD_Extend10 ");
            strSql.Append(" FROM TB_BulletinReportDayDetail ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_BulletinReportDayDetail ");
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
        /// ROW_NUMBER counts from 1 and both bounds are inclusive: startIndex 11 and endIndex 20
        /// return the second page of ten. With no orderby, the newest code comes first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // The "T." prefix applies only to the first term of orderby, so a second sort
                // column must carry its own alias or be unambiguous.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BRDD_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_BulletinReportDayDetail T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // The bounds are ints, so formatting them into the text needs no quoting.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns all detail rows of one parent, ordered by start time, with ties broken by code.
        /// </summary>
        public DataSet GetListDetail(string strID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select T.* ");
            strSql.Append(" FROM TB_BulletinReportDayDetail T ");
            strSql.Append(" where T.BRDD_Main=@BRDD_Main");
            strSql.Append(" order by T.BRDD_StartTime, T.BRDD_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BRDD_Main", SqlDbType.Int,4)			};
            int nID;
            // A null or non-numeric strID binds NULL. "BRDD_Main = NULL" matches nothing, so the
            // result is an empty table, not an error.
            parameters[0].Value = int.TryParse((strID ?? "").Trim(), out nID) ? (object)nID : DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes every detail of the given parent. Returns false when the parent had none.
        /// </summary>
        public bool DeleteByID(int nID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_BulletinReportDayDetail ");
            strSql.Append(" where BRDD_Main=@BRDD_Main");
            SqlParameter[] parameters = {
					new SqlParameter("@BRDD_Main", SqlDbType.Int,4)			};
            parameters[0].Value = nID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
