using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_OperateLog; every method builds its SQL text and runs it through
    /// DbHelperSQL.
    /// </summary>
    public class OperateLog {
        public OperateLog() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("OL_Code", "TB_OperateLog");
        }

        public bool Exists(int OL_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_OperateLog");
            strSql.Append(" where OL_Code=@OL_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@OL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = OL_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.OperateLog model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_OperateLog(");
            strSql.Append("OL_Date,OL_User,OL_ObjectName,OL_ParentObjectName,OL_Event,OL_SQL)");
            strSql.Append(" values (");
            strSql.Append("@OL_Date,@OL_User,@OL_ObjectName,@OL_ParentObjectName,@OL_Event,@OL_SQL)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@OL_Date", SqlDbType.DateTime),
					new SqlParameter("@OL_User", SqlDbType.Int,4),
					new SqlParameter("@OL_ObjectName", SqlDbType.NVarChar,100),
					new SqlParameter("@OL_ParentObjectName", SqlDbType.NVarChar,100),
					new SqlParameter("@OL_Event", SqlDbType.NVarChar,200),
					new SqlParameter("@OL_SQL", SqlDbType.NVarChar)};
            parameters[0].Value = model.OL_Date;
            parameters[1].Value = model.OL_User;
            parameters[2].Value = model.OL_ObjectName;
            parameters[3].Value = model.OL_ParentObjectName;
            parameters[4].Value = model.OL_Event;
            parameters[5].Value = model.OL_SQL;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                // @@IDENTITY arrives as a numeric value, hence Convert.ToInt32 instead of a cast.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Rewrites all six data columns of the entry matching model.OL_Code. Returns false when no
        /// entry has that code.
        /// </summary>
        public bool Update(Ixtalix.Model.OperateLog model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_OperateLog set ");
            strSql.Append("OL_Date=@OL_Date,");
            strSql.Append("OL_User=@OL_User,");
            strSql.Append("OL_ObjectName=@OL_ObjectName,");
            strSql.Append("OL_ParentObjectName=@OL_ParentObjectName,");
            strSql.Append("OL_Event=@OL_Event,");
            strSql.Append("OL_SQL=@OL_SQL");
            strSql.Append(" where OL_Code=@OL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@OL_Date", SqlDbType.DateTime),
					new SqlParameter("@OL_User", SqlDbType.Int,4),
					new SqlParameter("@OL_ObjectName", SqlDbType.NVarChar,100),
					new SqlParameter("@OL_ParentObjectName", SqlDbType.NVarChar,100),
					new SqlParameter("@OL_Event", SqlDbType.NVarChar,200),
					new SqlParameter("@OL_SQL", SqlDbType.NVarChar),
					new SqlParameter("@OL_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.OL_Date;
            parameters[1].Value = model.OL_User;
            parameters[2].Value = model.OL_ObjectName;
            parameters[3].Value = model.OL_ParentObjectName;
            parameters[4].Value = model.OL_Event;
            parameters[5].Value = model.OL_SQL;
            parameters[6].Value = model.OL_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int OL_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_OperateLog ");
            strSql.Append(" where OL_Code=@OL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@OL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = OL_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// OL_Codelist is pasted inside IN ( ) unchanged. For example, "10,11" removes two entries.
        /// An empty list leaves "in ()", which the server rejects.
        /// </summary>
        public bool DeleteList(string OL_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_OperateLog ");
            strSql.Append(" where OL_Code in (" + OL_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the code matches no entry.
        /// </summary>
        public Ixtalix.Model.OperateLog GetModel(int OL_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 OL_Code,OL_Date,OL_User,OL_ObjectName,OL_ParentObjectName,OL_Event,OL_SQL from TB_OperateLog ");
            strSql.Append(" where OL_Code=@OL_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@OL_Code", SqlDbType.Int,4)			};
            parameters[0].Value = OL_Code;

            Ixtalix.Model.OperateLog model = new Ixtalix.Model.OperateLog();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model with default values. Numeric and date columns holding DBNull
        /// render as "" and are skipped.
        /// </summary>
        public Ixtalix.Model.OperateLog DataRowToModel(DataRow row) {
            Ixtalix.Model.OperateLog model = new Ixtalix.Model.OperateLog();
            if (row != null) {
                if (row["OL_Code"] != null && row["OL_Code"].ToString() != "") {
                    model.OL_Code = int.Parse(row["OL_Code"].ToString());
                }
                if (row["OL_Date"] != null && row["OL_Date"].ToString() != "") {
                    // The date is turned to text and parsed back, so both steps use the current
                    // culture.
                    model.OL_Date = DateTime.Parse(row["OL_Date"].ToString());
                }
                if (row["OL_User"] != null && row["OL_User"].ToString() != "") {
                    model.OL_User = int.Parse(row["OL_User"].ToString());
                }
                if (row["OL_ObjectName"] != null) {
                    // Text columns holding DBNull become "" here, not null.
                    model.OL_ObjectName = row["OL_ObjectName"].ToString();
                }
                if (row["OL_ParentObjectName"] != null) {
                    model.OL_ParentObjectName = row["OL_ParentObjectName"].ToString();
                }
                if (row["OL_Event"] != null) {
                    model.OL_Event = row["OL_Event"].ToString();
                }
                if (row["OL_SQL"] != null) {
                    model.OL_SQL = row["OL_SQL"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null (Trim would throw). A blank value returns every entry.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select OL_Code,OL_Date,OL_User,OL_ObjectName,OL_ParentObjectName,OL_Event,OL_SQL ");
            strSql.Append(" FROM TB_OperateLog ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less means no TOP clause. filedOrder is always appended after "order by"
        /// and so must not be blank.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" OL_Code,OL_Date,OL_User,OL_ObjectName,OL_ParentObjectName,OL_Event,OL_SQL ");
            strSql.Append(" FROM TB_OperateLog ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// The left join to TB_Person lets strWhere refer to P columns, matching the filter
        /// GetListByPage2 accepts. Entries with no matching person still count. An entry matching
        /// several persons with the same PS_Code counts once per match.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_OperateLog T left join TB_Person P on T.OL_User=P.PS_Code ");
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
        /// Numbering starts at 1 and both bounds are inclusive: startIndex 1, endIndex 20 is the
        /// first twenty entries. strWhere runs inside the numbered subquery and may use only T
        /// columns. A blank orderby puts the highest OL_Code first.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.OL_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_OperateLog T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Same paging as GetListByPage, plus P.PS_Name for the entry's user. strWhere may refer to
        /// either T or P. PS_Name is null when OL_User matches no person.
        /// </summary>
        public DataSet GetListByPage2(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                // Only the first column in orderby gets the "T." prefix, so it must be a
                // TB_OperateLog column.
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.OL_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name  from TB_OperateLog T left join TB_Person P on T.OL_User=P.PS_Code ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
