using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_OrgPsnGoal: goal and actual figures per object and time slot, plus paged
    /// per-person and per-staff views.
    /// </summary>
    public class OrgPsnGoal {
        public OrgPsnGoal() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("OPG_Code", "TB_OrgPsnGoal");
        }

        public bool Exists(int OPG_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_OrgPsnGoal");
            strSql.Append(" where OPG_Code=@OPG_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@OPG_Code", SqlDbType.Int,4)			};
            parameters[0].Value = OPG_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.OrgPsnGoal model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_OrgPsnGoal(");
            strSql.Append("OPG_Object,OPG_IsPerson,OPG_Year,OPG_Quarter,OPG_Month,OPG_Week,OPG_Day,OPG_TimeFlag,OPG_GoalQuan,OPG_GoalAmount,OPG_GoalCustomers,OPG_GoalMS,OPG_FactQuan,OPG_FactAmount,OPG_FactCustomers,OPG_FactMS,OPG_Risk,OPG_Maker,OPG_MakeDate)");
            strSql.Append(" values (");
            strSql.Append("@OPG_Object,@OPG_IsPerson,@OPG_Year,@OPG_Quarter,@OPG_Month,@OPG_Week,@OPG_Day,@OPG_TimeFlag,@OPG_GoalQuan,@OPG_GoalAmount,@OPG_GoalCustomers,@OPG_GoalMS,@OPG_FactQuan,@OPG_FactAmount,@OPG_FactCustomers,@OPG_FactMS,@OPG_Risk,@OPG_Maker,@OPG_MakeDate)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@OPG_Object", SqlDbType.Int,4),
					new SqlParameter("@OPG_IsPerson", SqlDbType.Int,4),
					new SqlParameter("@OPG_Year", SqlDbType.Int,4),
					new SqlParameter("@OPG_Quarter", SqlDbType.Int,4),
					new SqlParameter("@OPG_Month", SqlDbType.Int,4),
					new SqlParameter("@OPG_Week", SqlDbType.Int,4),
					new SqlParameter("@OPG_Day", SqlDbType.Int,4),
					new SqlParameter("@OPG_TimeFlag", SqlDbType.Int,4),
					new SqlParameter("@OPG_GoalQuan", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_GoalAmount", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_GoalCustomers", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_GoalMS", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactQuan", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactAmount", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactCustomers", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactMS", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_Risk", SqlDbType.NVarChar),
					new SqlParameter("@OPG_Maker", SqlDbType.Int,4),
					new SqlParameter("@OPG_MakeDate", SqlDbType.DateTime)};
            parameters[0].Value = model.OPG_Object;
            parameters[1].Value = model.OPG_IsPerson;
            parameters[2].Value = model.OPG_Year;
            // Casting to object boxes a null value as a null reference, so ?? can swap in DBNull.
            // A parameter whose Value is null is treated by SqlClient as not supplied, and the
            // statement fails.
            parameters[3].Value = (object)model.OPG_Quarter ?? DBNull.Value;
            parameters[4].Value = (object)model.OPG_Month ?? DBNull.Value;
            parameters[5].Value = (object)model.OPG_Week ?? DBNull.Value;
            parameters[6].Value = (object)model.OPG_Day ?? DBNull.Value;
            parameters[7].Value = model.OPG_TimeFlag;
            parameters[8].Value = model.OPG_GoalQuan;
            parameters[9].Value = model.OPG_GoalAmount;
            parameters[10].Value = model.OPG_GoalCustomers;
            parameters[11].Value = model.OPG_GoalMS;
            parameters[12].Value = model.OPG_FactQuan;
            parameters[13].Value = model.OPG_FactAmount;
            parameters[14].Value = model.OPG_FactCustomers;
            parameters[15].Value = model.OPG_FactMS;
            // A null OPG_Risk is stored as NULL rather than aborting the insert.
            parameters[16].Value = (object)model.OPG_Risk ?? DBNull.Value;
            parameters[17].Value = model.OPG_Maker;
            parameters[18].Value = model.OPG_MakeDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every data column of the row matching model.OPG_Code. Quarter, month, week,
        /// day and risk follow the same null-to-DBNull rule as Add. Returns false when the code
        /// matches nothing.
        /// </summary>
        public bool Update(Ixtalix.Model.OrgPsnGoal model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_OrgPsnGoal set ");
            strSql.Append("OPG_Object=@OPG_Object,");
            strSql.Append("OPG_IsPerson=@OPG_IsPerson,");
            strSql.Append("OPG_Year=@OPG_Year,");
            strSql.Append("OPG_Quarter=@OPG_Quarter,");
            strSql.Append("OPG_Month=@OPG_Month,");
            strSql.Append("OPG_Week=@OPG_Week,");
            strSql.Append("OPG_Day=@OPG_Day,");
            strSql.Append("OPG_TimeFlag=@OPG_TimeFlag,");
            strSql.Append("OPG_GoalQuan=@OPG_GoalQuan,");
            strSql.Append("OPG_GoalAmount=@OPG_GoalAmount,");
            strSql.Append("OPG_GoalCustomers=@OPG_GoalCustomers,");
            strSql.Append("OPG_GoalMS=@OPG_GoalMS,");
            strSql.Append("OPG_FactQuan=@OPG_FactQuan,");
            strSql.Append("OPG_FactAmount=@OPG_FactAmount,");
            strSql.Append("OPG_FactCustomers=@OPG_FactCustomers,");
            strSql.Append("OPG_FactMS=@OPG_FactMS,");
            strSql.Append("OPG_Risk=@OPG_Risk,");
            strSql.Append("OPG_Maker=@OPG_Maker,");
            strSql.Append("OPG_MakeDate=@OPG_MakeDate");
            strSql.Append(" where OPG_Code=@OPG_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@OPG_Object", SqlDbType.Int,4),
					new SqlParameter("@OPG_IsPerson", SqlDbType.Int,4),
					new SqlParameter("@OPG_Year", SqlDbType.Int,4),
					new SqlParameter("@OPG_Quarter", SqlDbType.Int,4),
					new SqlParameter("@OPG_Month", SqlDbType.Int,4),
					new SqlParameter("@OPG_Week", SqlDbType.Int,4),
					new SqlParameter("@OPG_Day", SqlDbType.Int,4),
					new SqlParameter("@OPG_TimeFlag", SqlDbType.Int,4),
					new SqlParameter("@OPG_GoalQuan", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_GoalAmount", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_GoalCustomers", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_GoalMS", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactQuan", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactAmount", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactCustomers", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_FactMS", SqlDbType.Decimal,9),
					new SqlParameter("@OPG_Risk", SqlDbType.NVarChar),
					new SqlParameter("@OPG_Maker", SqlDbType.Int,4),
					new SqlParameter("@OPG_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@OPG_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.OPG_Object;
            parameters[1].Value = model.OPG_IsPerson;
            parameters[2].Value = model.OPG_Year;
            parameters[3].Value = (object)model.OPG_Quarter ?? DBNull.Value;
            parameters[4].Value = (object)model.OPG_Month ?? DBNull.Value;
            parameters[5].Value = (object)model.OPG_Week ?? DBNull.Value;
            parameters[6].Value = (object)model.OPG_Day ?? DBNull.Value;
            parameters[7].Value = model.OPG_TimeFlag;
            parameters[8].Value = model.OPG_GoalQuan;
            parameters[9].Value = model.OPG_GoalAmount;
            parameters[10].Value = model.OPG_GoalCustomers;
            parameters[11].Value = model.OPG_GoalMS;
            parameters[12].Value = model.OPG_FactQuan;
            parameters[13].Value = model.OPG_FactAmount;
            parameters[14].Value = model.OPG_FactCustomers;
            parameters[15].Value = model.OPG_FactMS;
            parameters[16].Value = (object)model.OPG_Risk ?? DBNull.Value;
            parameters[17].Value = model.OPG_Maker;
            parameters[18].Value = model.OPG_MakeDate;
            parameters[19].Value = model.OPG_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int OPG_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_OrgPsnGoal ");
            strSql.Append(" where OPG_Code=@OPG_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@OPG_Code", SqlDbType.Int,4)			};
            parameters[0].Value = OPG_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// OPG_Codelist is placed inside IN ( ) verbatim, for example "4,9". An empty list leaves
        /// "in ()", which is invalid.
        /// </summary>
        public bool DeleteList(string OPG_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_OrgPsnGoal ");
            strSql.Append(" where OPG_Code in (" + OPG_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code matches no row.
        /// </summary>
        public Ixtalix.Model.OrgPsnGoal GetModel(int OPG_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 OPG_Code,OPG_Object,OPG_IsPerson,OPG_Year,OPG_Quarter,OPG_Month,OPG_Week,OPG_Day,OPG_TimeFlag,OPG_GoalQuan,OPG_GoalAmount,OPG_GoalCustomers,OPG_GoalMS,OPG_FactQuan,OPG_FactAmount,OPG_FactCustomers,OPG_FactMS,OPG_Risk,OPG_Maker,OPG_MakeDate from TB_OrgPsnGoal ");
            strSql.Append(" where OPG_Code=@OPG_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@OPG_Code", SqlDbType.Int,4)			};
            parameters[0].Value = OPG_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model of defaults. Numeric and date columns holding DBNull render as
        /// "" and are skipped. For the quarter, month, week and day fields, that leaves whatever
        /// default the model gives them.
        /// </summary>
        public Ixtalix.Model.OrgPsnGoal DataRowToModel(DataRow row) {
            Ixtalix.Model.OrgPsnGoal model = new Ixtalix.Model.OrgPsnGoal();
            if (row != null) {
                if (row["OPG_Code"] != null && row["OPG_Code"].ToString() != "") {
                    model.OPG_Code = int.Parse(row["OPG_Code"].ToString());
                }
                if (row["OPG_Object"] != null && row["OPG_Object"].ToString() != "") {
                    model.OPG_Object = int.Parse(row["OPG_Object"].ToString());
                }
                if (row["OPG_IsPerson"] != null && row["OPG_IsPerson"].ToString() != "") {
                    model.OPG_IsPerson = int.Parse(row["OPG_IsPerson"].ToString());
                }
                if (row["OPG_Year"] != null && row["OPG_Year"].ToString() != "") {
                    model.OPG_Year = int.Parse(row["OPG_Year"].ToString());
                }
                if (row["OPG_Quarter"] != null && row["OPG_Quarter"].ToString() != "") {
                    model.OPG_Quarter = int.Parse(row["OPG_Quarter"].ToString());
                }
                if (row["OPG_Month"] != null && row["OPG_Month"].ToString() != "") {
                    model.OPG_Month = int.Parse(row["OPG_Month"].ToString());
                }
                if (row["OPG_Week"] != null && row["OPG_Week"].ToString() != "") {
                    model.OPG_Week = int.Parse(row["OPG_Week"].ToString());
                }
                if (row["OPG_Day"] != null && row["OPG_Day"].ToString() != "") {
                    model.OPG_Day = int.Parse(row["OPG_Day"].ToString());
                }
                if (row["OPG_TimeFlag"] != null && row["OPG_TimeFlag"].ToString() != "") {
                    model.OPG_TimeFlag = int.Parse(row["OPG_TimeFlag"].ToString());
                }
                if (row["OPG_GoalQuan"] != null && row["OPG_GoalQuan"].ToString() != "") {
                    model.OPG_GoalQuan = decimal.Parse(row["OPG_GoalQuan"].ToString());
                }
                if (row["OPG_GoalAmount"] != null && row["OPG_GoalAmount"].ToString() != "") {
                    model.OPG_GoalAmount = decimal.Parse(row["OPG_GoalAmount"].ToString());
                }
                if (row["OPG_GoalCustomers"] != null && row["OPG_GoalCustomers"].ToString() != "") {
                    model.OPG_GoalCustomers = decimal.Parse(row["OPG_GoalCustomers"].ToString());
                }
                if (row["OPG_GoalMS"] != null && row["OPG_GoalMS"].ToString() != "") {
                    model.OPG_GoalMS = decimal.Parse(row["OPG_GoalMS"].ToString());
                }
                if (row["OPG_FactQuan"] != null && row["OPG_FactQuan"].ToString() != "") {
                    model.OPG_FactQuan = decimal.Parse(row["OPG_FactQuan"].ToString());
                }
                if (row["OPG_FactAmount"] != null && row["OPG_FactAmount"].ToString() != "") {
                    model.OPG_FactAmount = decimal.Parse(row["OPG_FactAmount"].ToString());
                }
                if (row["OPG_FactCustomers"] != null && row["OPG_FactCustomers"].ToString() != "") {
                    model.OPG_FactCustomers = decimal.Parse(row["OPG_FactCustomers"].ToString());
                }
                if (row["OPG_FactMS"] != null && row["OPG_FactMS"].ToString() != "") {
                    model.OPG_FactMS = decimal.Parse(row["OPG_FactMS"].ToString());
                }
                if (row["OPG_Risk"] != null) {
                    // A DBNull risk becomes "" here, not null.
                    model.OPG_Risk = row["OPG_Risk"].ToString();
                }
                if (row["OPG_Maker"] != null && row["OPG_Maker"].ToString() != "") {
                    model.OPG_Maker = int.Parse(row["OPG_Maker"].ToString());
                }
                if (row["OPG_MakeDate"] != null && row["OPG_MakeDate"].ToString() != "") {
                    // Round-trips through text, so ToString and DateTime.Parse both use the
                    // current culture.
                    model.OPG_MakeDate = DateTime.Parse(row["OPG_MakeDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null. A blank value returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select OPG_Code,OPG_Object,OPG_IsPerson,OPG_Year,OPG_Quarter,OPG_Month,OPG_Week,OPG_Day,OPG_TimeFlag,OPG_GoalQuan,OPG_GoalAmount,OPG_GoalCustomers,OPG_GoalMS,OPG_FactQuan,OPG_FactAmount,OPG_FactCustomers,OPG_FactMS,OPG_Risk,OPG_Maker,OPG_MakeDate ");
            strSql.Append(" FROM TB_OrgPsnGoal ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less omits TOP. filedOrder always follows "order by" and must be
        /// non-empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" OPG_Code,OPG_Object,OPG_IsPerson,OPG_Year,OPG_Quarter,OPG_Month,OPG_Week,OPG_Day,OPG_TimeFlag,OPG_GoalQuan,OPG_GoalAmount,OPG_GoalCustomers,OPG_GoalMS,OPG_FactQuan,OPG_FactAmount,OPG_FactCustomers,OPG_FactMS,OPG_Risk,OPG_Maker,OPG_MakeDate ");
            strSql.Append(" FROM TB_OrgPsnGoal ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_OrgPsnGoal ");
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
        /// Rows are numbered from 1 with inclusive bounds, so startIndex 11 and endIndex 20 is the
        /// second page of ten. A blank orderby puts the highest OPG_Code first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.OPG_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_OrgPsnGoal T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Person goals (OPG_IsPerson=1) for one year, always filtered by nYear. nAll 0 limits the
        /// rows to strUser; any other value returns every person. A month, week, day or time flag
        /// of 0 or less drops that filter. strWhere is appended with AND, so it must be a bare
        /// predicate and not null.
        /// </summary>
        public DataSet GetMyGoalListByPage(string strWhere, string orderby, int startIndex, int endIndex, string strUser, int nYear, int nMonth, int nWeek, int nDay, int nTimeFlag, int nAll) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // Without an orderby, the year's goals are numbered in month order.
                strSql.Append("order by T.OPG_Month asc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Code AS PID, P.PS_Name AS Name, ");
            // Year and month are cast to text and joined with the 年 and 月 characters. A NULL month
            // makes YM NULL, because concatenating NULL yields NULL under default settings.
            strSql.Append("cast(T.OPG_Year as nvarchar(10))+N'年'+cast(T.OPG_Month as nvarchar(10))+N'月' AS YM ");
            // The left join keeps goals whose object has no TB_Person row; PID and Name are then
            // null.
            strSql.Append(" from TB_OrgPsnGoal T left outer join TB_Person P on T.OPG_Object=P.PS_Code ");
            strSql.Append(" WHERE T.OPG_IsPerson=1 and T.OPG_Year=@OPG_Year");
            if (nAll == 0) {
                strSql.Append(" and T.OPG_Object=@OPG_Object");
            }
            if (nMonth > 0) {
                strSql.Append(" and T.OPG_Month=@OPG_Month");
            }
            if (nWeek > 0) {
                strSql.Append(" and T.OPG_Week=@OPG_Week");
            }
            if (nDay > 0) {
                strSql.Append(" and T.OPG_Day=@OPG_Day");
            }
            if (nTimeFlag > 0) {
                strSql.Append(" and T.OPG_TimeFlag=@OPG_TimeFlag");
            }
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // All six parameters are always sent. Those whose clause was skipped are simply not
            // referenced in the text.
            SqlParameter[] parameters = {
					new SqlParameter("@OPG_Year", SqlDbType.Int,4),
					new SqlParameter("@OPG_Object", SqlDbType.NVarChar,50),
					new SqlParameter("@OPG_Month", SqlDbType.Int,4),
					new SqlParameter("@OPG_Week", SqlDbType.Int,4),
					new SqlParameter("@OPG_Day", SqlDbType.Int,4),
					new SqlParameter("@OPG_TimeFlag", SqlDbType.Int,4)};
            parameters[0].Value = nYear;
            // strUser is sent as text and compared with OPG_Object, so the server converts it; it
            // must be numeric text. A null strUser becomes NULL and, when nAll is 0, matches no
            // row.
            parameters[1].Value = (object)strUser ?? DBNull.Value;
            parameters[2].Value = nMonth;
            parameters[3].Value = nWeek;
            parameters[4].Value = nDay;
            parameters[5].Value = nTimeFlag;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// One row per person in the departments strUser manages, with that person's goal totals
        /// for nYear. strUser's own row is excluded. Numbering is fixed by PS_Code; startIndex and
        /// endIndex are inclusive and 1-based.
        /// </summary>
        public DataSet GetStaffGoalListByPage(int startIndex, int endIndex, string strUser, int nYear) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (order by P.PS_Code asc)AS Row, ");
            strSql.Append("P.PS_Code AS PID, P.PS_Name AS Name, D.DE_DeptName AS DeptName, ");
            // isnull turns a missing sum into 0, so staff without goals for the year still show
            // zeros instead of NULL.
            strSql.Append("isnull((select sum(G.OPG_GoalQuan) from TB_OrgPsnGoal G where G.OPG_Object=P.PS_Code and G.OPG_IsPerson=1 and G.OPG_Year=@OPG_Year),0) AS OPG_GoalQuan, ");
            strSql.Append("isnull((select sum(G.OPG_GoalAmount) from TB_OrgPsnGoal G where G.OPG_Object=P.PS_Code and G.OPG_IsPerson=1 and G.OPG_Year=@OPG_Year),0) AS OPG_GoalAmount, ");
            strSql.Append("isnull((select sum(G.OPG_GoalCustomers) from TB_OrgPsnGoal G where G.OPG_Object=P.PS_Code and G.OPG_IsPerson=1 and G.OPG_Year=@OPG_Year),0) AS OPG_GoalCustomers, ");
            // The MS figure is averaged across the year's rows, not summed like the other three.
            strSql.Append("isnull((select avg(G.OPG_GoalMS) from TB_OrgPsnGoal G where G.OPG_Object=P.PS_Code and G.OPG_IsPerson=1 and G.OPG_Year=@OPG_Year),0) AS OPG_GoalMS ");
            strSql.Append(" from TB_Person P left outer join TB_Dept D on P.PS_Dept=D.DE_DeptID ");
            strSql.Append(" WHERE P.PS_Code<>@PS_Code and P.PS_Dept in (select S.DE_DeptID from TB_Dept S, TB_Dept M, TB_Person U ");
            // A department counts as managed when its chief or minor manager equals the user's
            // PS_Name; the match is by name, not by code.
            strSql.Append("where U.PS_Code=@PS_Code and (M.DE_ChiefManager=U.PS_Name or M.DE_MinorManager=U.PS_Name) ");
            // Sub-departments are included by path prefix plus comma. A managed path "1,4" takes
            // in "1,4,9" but not "1,40".
            strSql.Append("and (S.DE_DeptID=M.DE_DeptID or S.DE_Path like M.DE_Path+',%'))");
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@OPG_Year", SqlDbType.Int,4),
					new SqlParameter("@PS_Code", SqlDbType.NVarChar,50)};
            parameters[0].Value = nYear;
            parameters[1].Value = (object)strUser ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Removes all person goals for one object and year. Both values arrive as text and are
        /// converted by the server when compared. A null for either matches nothing and returns
        /// false.
        /// </summary>
        public bool DeleteGialByUserAndYear(string strUser, string strYear) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_OrgPsnGoal ");
            strSql.Append(" where OPG_IsPerson=1 and OPG_Object=@OPG_Object and OPG_Year=@OPG_Year");
            SqlParameter[] parameters = {
					new SqlParameter("@OPG_Object", SqlDbType.NVarChar,50),
					new SqlParameter("@OPG_Year", SqlDbType.NVarChar,50)};
            parameters[0].Value = (object)strUser ?? DBNull.Value;
            parameters[1].Value = (object)strYear ?? DBNull.Value;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
