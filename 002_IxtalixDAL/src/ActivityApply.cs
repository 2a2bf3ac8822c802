using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ActivityApply, linking AA_Project to AA_Student. Keyed calls bind Int
    /// parameters; list calls append caller text.
    /// </summary>
    public class ActivityApply {
        public ActivityApply() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("AA_Code", "TB_ActivityApply");
        }

        public bool Exists(int AA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ActivityApply");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.ActivityApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ActivityApply(");
            // Duplicate project and student pairs are inserted as given; no check runs first.
            strSql.Append("AA_Project,AA_Student)");
            strSql.Append(" values (");
            strSql.Append("@AA_Project,@AA_Student)");
            // The new identity is read back in the same batch; null becomes 0, so 0 signals no
            // key.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Project", SqlDbType.Int,4),
					new SqlParameter("@AA_Student", SqlDbType.Int,4)};
            parameters[0].Value = model.AA_Project;
            parameters[1].Value = model.AA_Student;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.ActivityApply model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ActivityApply set ");
            strSql.Append("AA_Project=@AA_Project,");
            strSql.Append("AA_Student=@AA_Student");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Project", SqlDbType.Int,4),
					new SqlParameter("@AA_Student", SqlDbType.Int,4),
					new SqlParameter("@AA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.AA_Project;
            parameters[1].Value = model.AA_Student;
            parameters[2].Value = model.AA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False when AA_Code matches no row.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int AA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityApply ");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string AA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ActivityApply ");
            // AA_Codelist is placed inside IN (...) as is; pass a non-empty comma list such as
            // "4,5".
            strSql.Append(" where AA_Code in (" + AA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.ActivityApply GetModel(int AA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AA_Code,AA_Project,AA_Student from TB_ActivityApply ");
            strSql.Append(" where AA_Code=@AA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = AA_Code;

            Ixtalix.Model.ActivityApply model = new Ixtalix.Model.ActivityApply();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when AA_Code is not found.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.ActivityApply DataRowToModel(DataRow row) {
            Ixtalix.Model.ActivityApply model = new Ixtalix.Model.ActivityApply();
            if (row != null) {
                // DBNull values read as "" and are skipped, so an absent AA_Project or AA_Student
                // stays at the model default; every column must exist in row.
                if (row["AA_Code"] != null && row["AA_Code"].ToString() != "") {
                    model.AA_Code = int.Parse(row["AA_Code"].ToString());
                }
                if (row["AA_Project"] != null && row["AA_Project"].ToString() != "") {
                    model.AA_Project = int.Parse(row["AA_Project"].ToString());
                }
                if (row["AA_Student"] != null && row["AA_Student"].ToString() != "") {
                    model.AA_Student = int.Parse(row["AA_Student"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AA_Code,AA_Project,AA_Student ");
            strSql.Append(" FROM TB_ActivityApply ");
            // strWhere must be non-null; blank means every row.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of 0 or less returns all rows; filedOrder must be non-empty.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AA_Code,AA_Project,AA_Student ");
            strSql.Append(" FROM TB_ActivityApply ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ActivityApply ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            // Returns 0 if GetSingle yields null.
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
            // orderby is prefixed with T. and must name a TB_ActivityApply column; blank falls
            // back to highest AA_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.AA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ActivityApply T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Bounds are inclusive and 1-based: 1 and 20 return the first twenty rows.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
