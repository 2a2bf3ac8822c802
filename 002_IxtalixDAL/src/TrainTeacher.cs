using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainTeacher, keyed by the identity column TT_Code.
    /// </summary>
    public class TrainTeacher {
        public TrainTeacher() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TT_Code", "TB_TrainTeacher");
        }

        public bool Exists(int TT_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainTeacher");
            strSql.Append(" where TT_Code=@TT_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TT_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainTeacher model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainTeacher(");
            strSql.Append("TT_Name,TT_Overover,TT_Sex,TT_HP,TT_Tele,TT_Memo)");
            strSql.Append(" values (");
            strSql.Append("@TT_Name,@TT_Overover,@TT_Sex,@TT_HP,@TT_Tele,@TT_Memo)");
            // Returns the identity just generated on this connection as the new TT_Code. The
            // method yields 0 when nothing comes back.
            strSql.Append(";select @@IDENTITY");
            // TT_Overover and TT_Memo are declared without a size, so each parameter's size
            // follows the length of the value passed.
            SqlParameter[] parameters = {
					new SqlParameter("@TT_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TT_Overover", SqlDbType.NVarChar),
					new SqlParameter("@TT_Sex", SqlDbType.Int,4),
					new SqlParameter("@TT_HP", SqlDbType.NVarChar,50),
					new SqlParameter("@TT_Tele", SqlDbType.NVarChar,50),
					new SqlParameter("@TT_Memo", SqlDbType.NVarChar)};
            parameters[0].Value = model.TT_Name;
            parameters[1].Value = model.TT_Overover;
            parameters[2].Value = model.TT_Sex;
            parameters[3].Value = model.TT_HP;
            parameters[4].Value = model.TT_Tele;
            parameters[5].Value = model.TT_Memo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY is numeric rather than int, so it is converted instead of cast.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites all six data columns of the row keyed by model.TT_Code, so unloaded fields
        /// are written as their defaults. Returns false when no row has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.TrainTeacher model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainTeacher set ");
            strSql.Append("TT_Name=@TT_Name,");
            strSql.Append("TT_Overover=@TT_Overover,");
            strSql.Append("TT_Sex=@TT_Sex,");
            strSql.Append("TT_HP=@TT_HP,");
            strSql.Append("TT_Tele=@TT_Tele,");
            strSql.Append("TT_Memo=@TT_Memo");
            strSql.Append(" where TT_Code=@TT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TT_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@TT_Overover", SqlDbType.NVarChar),
					new SqlParameter("@TT_Sex", SqlDbType.Int,4),
					new SqlParameter("@TT_HP", SqlDbType.NVarChar,50),
					new SqlParameter("@TT_Tele", SqlDbType.NVarChar,50),
					new SqlParameter("@TT_Memo", SqlDbType.NVarChar),
					new SqlParameter("@TT_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TT_Name;
            parameters[1].Value = model.TT_Overover;
            parameters[2].Value = model.TT_Sex;
            parameters[3].Value = model.TT_HP;
            parameters[4].Value = model.TT_Tele;
            parameters[5].Value = model.TT_Memo;
            parameters[6].Value = model.TT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainTeacher ");
            strSql.Append(" where TT_Code=@TT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TT_Codelist is placed inside IN (...) exactly as given and must be a comma-separated
        /// list of integer codes. An empty string produces "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string TT_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainTeacher ");
            strSql.Append(" where TT_Code in (" + TT_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainTeacher GetModel(int TT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TT_Code,TT_Name,TT_Overover,TT_Sex,TT_HP,TT_Tele,TT_Memo from TB_TrainTeacher ");
            strSql.Append(" where TT_Code=@TT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TT_Code;

            Ixtalix.Model.TrainTeacher model = new Ixtalix.Model.TrainTeacher();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // The key matches at most one row. An absent code returns null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Text columns keep the value as read, so a NULL becomes an empty string rather than null.
        /// A load followed by Update therefore writes "" where NULL was. Integer columns that are
        /// NULL keep the model default.
        /// </summary>
        public Ixtalix.Model.TrainTeacher DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainTeacher model = new Ixtalix.Model.TrainTeacher();
            if (row != null) {
                if (row["TT_Code"] != null && row["TT_Code"].ToString() != "") {
                    model.TT_Code = int.Parse(row["TT_Code"].ToString());
                }
                if (row["TT_Name"] != null) {
                    model.TT_Name = row["TT_Name"].ToString();
                }
                if (row["TT_Overover"] != null) {
                    model.TT_Overover = row["TT_Overover"].ToString();
                }
                if (row["TT_Sex"] != null && row["TT_Sex"].ToString() != "") {
                    model.TT_Sex = int.Parse(row["TT_Sex"].ToString());
                }
                if (row["TT_HP"] != null) {
                    model.TT_HP = row["TT_HP"].ToString();
                }
                if (row["TT_Tele"] != null) {
                    model.TT_Tele = row["TT_Tele"].ToString();
                }
                if (row["TT_Memo"] != null) {
                    model.TT_Memo = row["TT_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is a bare condition without "where". Pass "" for all rows, never null, because
        /// Trim is called on it.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TT_Code,TT_Name,TT_Overover,TT_Sex,TT_HP,TT_Tele,TT_Memo ");
            strSql.Append(" FROM TB_TrainTeacher ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less means no row limit.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TT_Code,TT_Name,TT_Overover,TT_Sex,TT_HP,TT_Tele,TT_Memo ");
            strSql.Append(" FROM TB_TrainTeacher ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended, so an empty value leaves a bare "order by", which
            // fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainTeacher ");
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
        /// Rows are numbered from 1 and both bounds are inclusive. For example, startIndex 1 and
        /// endIndex 15 is the first page of 15. orderby must start with a TB_TrainTeacher column,
        /// because only that column receives the T. prefix. The result includes an extra Row
        /// column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TT_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainTeacher T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Pages the same way as GetListByPage and adds the computed TT_SexName column. strWhere
        /// can only refer to TB_TrainTeacher columns, through T.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TT_Code desc");
            }
            strSql.Append(")AS Row, T.*, ");
            // TT_Sex values 1 and 2 map to fixed labels. Any other value, including NULL, gives an
            // empty label.
            strSql.Append("case T.TT_Sex when 1 then N'男' when 2 then N'女' else N'' end AS TT_SexName ");
            strSql.Append(" from TB_TrainTeacher T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
