using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainLesson, one row per lesson keyed by TL_Code. Each method builds its
    /// SQL text and runs it through DbHelperSQL.
    /// </summary>
    public class TrainLesson {
        public TrainLesson() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TL_Code", "TB_TrainLesson");
        }

        public bool Exists(int TL_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainLesson");
            strSql.Append(" where TL_Code=@TL_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TL_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainLesson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainLesson(");
            strSql.Append("TL_Train,TL_Parent,TL_Name,TL_Overview,TL_Teacher,TL_StartTime,TL_EndTime,TL_SpendTime,TL_SpendTimeUnit,TL_TrainAddress,TL_Memo)");
            strSql.Append(" values (");
            strSql.Append("@TL_Train,@TL_Parent,@TL_Name,@TL_Overview,@TL_Teacher,@TL_StartTime,@TL_EndTime,@TL_SpendTime,@TL_SpendTimeUnit,@TL_TrainAddress,@TL_Memo)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@TL_Train", SqlDbType.Int,4),
					new SqlParameter("@TL_Parent", SqlDbType.Int,4),
					new SqlParameter("@TL_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TL_Overview", SqlDbType.NVarChar),
					new SqlParameter("@TL_Teacher", SqlDbType.NVarChar,100),
					new SqlParameter("@TL_StartTime", SqlDbType.DateTime),
					new SqlParameter("@TL_EndTime", SqlDbType.DateTime),
					new SqlParameter("@TL_SpendTime", SqlDbType.Int,4),
					new SqlParameter("@TL_SpendTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TL_TrainAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@TL_Memo", SqlDbType.NVarChar)};
            // Values are bound by array index, so these assignments must follow the order of the
            // declarations above. A null string property is passed as a null Value, which
            // SqlClient treats as a parameter not supplied rather than as SQL NULL. Strings longer
            // than a declared size, such as 100 for TL_Name, are cut to that size.
            parameters[0].Value = model.TL_Train;
            parameters[1].Value = model.TL_Parent;
            parameters[2].Value = model.TL_Name;
            parameters[3].Value = model.TL_Overview;
            parameters[4].Value = model.TL_Teacher;
            parameters[5].Value = model.TL_StartTime;
            parameters[6].Value = model.TL_EndTime;
            parameters[7].Value = model.TL_SpendTime;
            parameters[8].Value = model.TL_SpendTimeUnit;
            parameters[9].Value = model.TL_TrainAddress;
            parameters[10].Value = model.TL_Memo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Every column is overwritten, so a property left at its default on the model replaces the
        /// stored value. Returns false when no row has model.TL_Code.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainLesson model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainLesson set ");
            strSql.Append("TL_Train=@TL_Train,");
            strSql.Append("TL_Parent=@TL_Parent,");
            strSql.Append("TL_Name=@TL_Name,");
            strSql.Append("TL_Overview=@TL_Overview,");
            strSql.Append("TL_Teacher=@TL_Teacher,");
            strSql.Append("TL_StartTime=@TL_StartTime,");
            strSql.Append("TL_EndTime=@TL_EndTime,");
            strSql.Append("TL_SpendTime=@TL_SpendTime,");
            strSql.Append("TL_SpendTimeUnit=@TL_SpendTimeUnit,");
            strSql.Append("TL_TrainAddress=@TL_TrainAddress,");
            strSql.Append("TL_Memo=@TL_Memo");
            strSql.Append(" where TL_Code=@TL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TL_Train", SqlDbType.Int,4),
					new SqlParameter("@TL_Parent", SqlDbType.Int,4),
					new SqlParameter("@TL_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TL_Overview", SqlDbType.NVarChar),
					new SqlParameter("@TL_Teacher", SqlDbType.NVarChar,100),
					new SqlParameter("@TL_StartTime", SqlDbType.DateTime),
					new SqlParameter("@TL_EndTime", SqlDbType.DateTime),
					new SqlParameter("@TL_SpendTime", SqlDbType.Int,4),
					new SqlParameter("@TL_SpendTimeUnit", SqlDbType.Int,4),
					new SqlParameter("@TL_TrainAddress", SqlDbType.NVarChar,500),
					new SqlParameter("@TL_Memo", SqlDbType.NVarChar),
					new SqlParameter("@TL_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TL_Train;
            parameters[1].Value = model.TL_Parent;
            parameters[2].Value = model.TL_Name;
            parameters[3].Value = model.TL_Overview;
            parameters[4].Value = model.TL_Teacher;
            parameters[5].Value = model.TL_StartTime;
            parameters[6].Value = model.TL_EndTime;
            parameters[7].Value = model.TL_SpendTime;
            parameters[8].Value = model.TL_SpendTimeUnit;
            parameters[9].Value = model.TL_TrainAddress;
            parameters[10].Value = model.TL_Memo;
            parameters[11].Value = model.TL_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row had that code.
        /// </summary>
        public bool Delete(int TL_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLesson ");
            strSql.Append(" where TL_Code=@TL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TL_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The list is placed inside IN ( ) as SQL text, for example "3,7,12". An empty string
        /// yields "in ()", which SQL Server rejects. Returns true when at least one row was
        /// deleted.
        /// </summary>
        public bool DeleteList(string TL_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLesson ");
            strSql.Append(" where TL_Code in (" + TL_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainLesson GetModel(int TL_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TL_Code,TL_Train,TL_Parent,TL_Name,TL_Overview,TL_Teacher,TL_StartTime,TL_EndTime,TL_SpendTime,TL_SpendTimeUnit,TL_TrainAddress,TL_Memo from TB_TrainLesson ");
            strSql.Append(" where TL_Code=@TL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TL_Code;

            Ixtalix.Model.TrainLesson model = new Ixtalix.Model.TrainLesson();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Null, not an empty model, signals that the code was not found.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Every listed column must exist in the row, or the indexer throws. A null row gives a
        /// model with default values.
        /// </summary>
        public Ixtalix.Model.TrainLesson DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainLesson model = new Ixtalix.Model.TrainLesson();
            if (row != null) {
                // The DataRow indexer returns DBNull.Value for NULL, never null. DBNull prints as
                // "", so the empty check is what skips NULL columns and leaves the property at its
                // default.
                if (row["TL_Code"] != null && row["TL_Code"].ToString() != "") {
                    model.TL_Code = int.Parse(row["TL_Code"].ToString());
                }
                if (row["TL_Train"] != null && row["TL_Train"].ToString() != "") {
                    model.TL_Train = int.Parse(row["TL_Train"].ToString());
                }
                if (row["TL_Parent"] != null && row["TL_Parent"].ToString() != "") {
                    model.TL_Parent = int.Parse(row["TL_Parent"].ToString());
                }
                // There is no empty check here, so a NULL text column becomes "" rather than null.
                if (row["TL_Name"] != null) {
                    model.TL_Name = row["TL_Name"].ToString();
                }
                if (row["TL_Overview"] != null) {
                    model.TL_Overview = row["TL_Overview"].ToString();
                }
                if (row["TL_Teacher"] != null) {
                    model.TL_Teacher = row["TL_Teacher"].ToString();
                }
                // Dates round-trip through ToString and DateTime.Parse under the current culture.
                if (row["TL_StartTime"] != null && row["TL_StartTime"].ToString() != "") {
                    model.TL_StartTime = DateTime.Parse(row["TL_StartTime"].ToString());
                }
                if (row["TL_EndTime"] != null && row["TL_EndTime"].ToString() != "") {
                    model.TL_EndTime = DateTime.Parse(row["TL_EndTime"].ToString());
                }
                if (row["TL_SpendTime"] != null && row["TL_SpendTime"].ToString() != "") {
                    model.TL_SpendTime = int.Parse(row["TL_SpendTime"].ToString());
                }
                if (row["TL_SpendTimeUnit"] != null && row["TL_SpendTimeUnit"].ToString() != "") {
                    model.TL_SpendTimeUnit = int.Parse(row["TL_SpendTimeUnit"].ToString());
                }
                if (row["TL_TrainAddress"] != null) {
                    model.TL_TrainAddress = row["TL_TrainAddress"].ToString();
                }
                if (row["TL_Memo"] != null) {
                    model.TL_Memo = row["TL_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended verbatim as a SQL predicate. A blank or whitespace value returns
        /// every row, and null throws from Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TL_Code,TL_Train,TL_Parent,TL_Name,TL_Overview,TL_Teacher,TL_StartTime,TL_EndTime,TL_SpendTime,TL_SpendTimeUnit,TL_TrainAddress,TL_Memo ");
            strSql.Append(" FROM TB_TrainLesson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less omits TOP and returns all rows. filedOrder is always appended, so it
        /// must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TL_Code,TL_Train,TL_Parent,TL_Name,TL_Overview,TL_Teacher,TL_StartTime,TL_EndTime,TL_SpendTime,TL_SpendTimeUnit,TL_TrainAddress,TL_Memo ");
            strSql.Append(" FROM TB_TrainLesson ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainLesson ");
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
        /// ROW_NUMBER starts at 1 and BETWEEN is inclusive, so page 2 of 10 rows is startIndex 11,
        /// endIndex 20. Each row carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the start of orderby gets the T. prefix, so "TL_Name desc" becomes
                // "T.TL_Name desc".
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TL_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainLesson T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListDetailByTrainID(string strWhere, string orderby, int startIndex, int endIndex, string strTrainID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // TL_Code breaks ties between lessons with the same start time, so the numbering
                // repeats across calls when TL_Code is unique.
                strSql.Append("order by T.TL_StartTime, T.TL_Code");
            }
            strSql.Append(")AS Row, T.*, I.TI_Title AS TL_TrainTitle, ");
            // Counts the TB_TrainStudent rows for each lesson, giving 0 when it has none.
            strSql.Append("(select count(1) from TB_TrainStudent S where S.TS_Lesson=T.TL_Code) AS TL_StudentCount ");
            // The left join keeps lessons with no matching TB_TrainInfo row, and their
            // TL_TrainTitle is NULL.
            strSql.Append(" from TB_TrainLesson T left join TB_TrainInfo I on T.TL_Train=I.TI_Code ");
            strSql.Append(" WHERE T.TL_Train=@TL_Train");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // AND binds tighter than OR, so an OR inside strWhere widens the result past the
                // train filter unless strWhere is parenthesized.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            // The parameter is NVarChar while TL_Train is compared as a number, so SQL Server
            // converts the text. A non-numeric strTrainID fails at that conversion.
            SqlParameter[] parameters = {
					new SqlParameter("@TL_Train", SqlDbType.NVarChar,50)			};
            // Null becomes DBNull.Value, and TL_Train = NULL matches no row, so the result is
            // empty.
            parameters[0].Value = (object)strTrainID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
