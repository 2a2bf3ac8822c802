using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_TrainLessonDocAttach, one row per file attached to a lesson document
    /// (TLDA_LessonDoc). TLDA_Code is the key. Add leaves it out of the insert and reads it back.
    /// </summary>
    public class TrainLessonDocAttach {
        public TrainLessonDocAttach() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("TLDA_Code", "TB_TrainLessonDocAttach");
        }

        public bool Exists(int TLDA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_TrainLessonDocAttach");
            strSql.Append(" where TLDA_Code=@TLDA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@TLDA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLDA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.TrainLessonDocAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_TrainLessonDocAttach(");
            strSql.Append("TLDA_LessonDoc,TLDA_FileName,TLDA_FilePath,TLDA_FileType,TLDA_FileSize,TLDA_FileDesc)");
            strSql.Append(" values (");
            strSql.Append("@TLDA_LessonDoc,@TLDA_FileName,@TLDA_FilePath,@TLDA_FileType,@TLDA_FileSize,@TLDA_FileDesc)");
            // This runs in the same batch as the insert, so @@IDENTITY reports this row's key. It
            // comes back as a decimal, hence Convert.ToInt32. Add returns 0 when nothing is read
            // back.
            strSql.Append(";select @@IDENTITY");
            // The sizes match the column widths. TLDA_FileSize is stored as text of up to 50
            // characters, not as a number.
            SqlParameter[] parameters = {
					new SqlParameter("@TLDA_LessonDoc", SqlDbType.Int,4),
					new SqlParameter("@TLDA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@TLDA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@TLDA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@TLDA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@TLDA_FileDesc", SqlDbType.NVarChar,500)};
            parameters[0].Value = model.TLDA_LessonDoc;
            parameters[1].Value = model.TLDA_FileName;
            parameters[2].Value = model.TLDA_FilePath;
            parameters[3].Value = model.TLDA_FileType;
            parameters[4].Value = model.TLDA_FileSize;
            parameters[5].Value = model.TLDA_FileDesc;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.TrainLessonDocAttach model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_TrainLessonDocAttach set ");
            strSql.Append("TLDA_LessonDoc=@TLDA_LessonDoc,");
            strSql.Append("TLDA_FileName=@TLDA_FileName,");
            strSql.Append("TLDA_FilePath=@TLDA_FilePath,");
            strSql.Append("TLDA_FileType=@TLDA_FileType,");
            strSql.Append("TLDA_FileSize=@TLDA_FileSize,");
            strSql.Append("TLDA_FileDesc=@TLDA_FileDesc");
            strSql.Append(" where TLDA_Code=@TLDA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLDA_LessonDoc", SqlDbType.Int,4),
					new SqlParameter("@TLDA_FileName", SqlDbType.NVarChar,100),
					new SqlParameter("@TLDA_FilePath", SqlDbType.NVarChar,500),
					new SqlParameter("@TLDA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@TLDA_FileSize", SqlDbType.NVarChar,50),
					new SqlParameter("@TLDA_FileDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@TLDA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.TLDA_LessonDoc;
            parameters[1].Value = model.TLDA_FileName;
            parameters[2].Value = model.TLDA_FilePath;
            parameters[3].Value = model.TLDA_FileType;
            parameters[4].Value = model.TLDA_FileSize;
            parameters[5].Value = model.TLDA_FileDesc;
            parameters[6].Value = model.TLDA_Code;

            // Returns true only when a row with model.TLDA_Code exists. Every column is
            // overwritten, so fields that should stay unchanged must already be loaded into the
            // model.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int TLDA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLessonDocAttach ");
            strSql.Append(" where TLDA_Code=@TLDA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLDA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLDA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// TLDA_Codelist is placed inside IN ( ) as is. It must be a non-empty comma-separated list
        /// of codes, such as "3,7,9".
        /// </summary>
        public bool DeleteList(string TLDA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLessonDocAttach ");
            strSql.Append(" where TLDA_Code in (" + TLDA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.TrainLessonDocAttach GetModel(int TLDA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 TLDA_Code,TLDA_LessonDoc,TLDA_FileName,TLDA_FilePath,TLDA_FileType,TLDA_FileSize,TLDA_FileDesc from TB_TrainLessonDocAttach ");
            strSql.Append(" where TLDA_Code=@TLDA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@TLDA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = TLDA_Code;

            Ixtalix.Model.TrainLessonDocAttach model = new Ixtalix.Model.TrainLessonDocAttach();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // When no row matches, the result is null, not an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.TrainLessonDocAttach DataRowToModel(DataRow row) {
            Ixtalix.Model.TrainLessonDocAttach model = new Ixtalix.Model.TrainLessonDocAttach();
            if (row != null) {
                // A NULL column reads as DBNull, whose text is "". So NULL numeric fields keep the
                // model's defaults instead of reaching int.Parse.
                if (row["TLDA_Code"] != null && row["TLDA_Code"].ToString() != "") {
                    model.TLDA_Code = int.Parse(row["TLDA_Code"].ToString());
                }
                if (row["TLDA_LessonDoc"] != null && row["TLDA_LessonDoc"].ToString() != "") {
                    model.TLDA_LessonDoc = int.Parse(row["TLDA_LessonDoc"].ToString());
                }
                // The indexer returns DBNull rather than null, so this test always passes and a
                // NULL text column becomes "".
                if (row["TLDA_FileName"] != null) {
                    model.TLDA_FileName = row["TLDA_FileName"].ToString();
                }
                if (row["TLDA_FilePath"] != null) {
                    model.TLDA_FilePath = row["TLDA_FilePath"].ToString();
                }
                if (row["TLDA_FileType"] != null) {
                    model.TLDA_FileType = row["TLDA_FileType"].ToString();
                }
                if (row["TLDA_FileSize"] != null) {
                    model.TLDA_FileSize = row["TLDA_FileSize"].ToString();
                }
                if (row["TLDA_FileDesc"] != null) {
                    model.TLDA_FileDesc = row["TLDA_FileDesc"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TLDA_Code,TLDA_LessonDoc,TLDA_FileName,TLDA_FilePath,TLDA_FileType,TLDA_FileSize,TLDA_FileDesc ");
            strSql.Append(" FROM TB_TrainLessonDocAttach ");
            // strWhere must not be null; pass "" for no filter. Otherwise it is raw SQL over the
            // bare column names.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less returns every row. "order by" is always appended, so filedOrder
            // must name at least one column.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" TLDA_Code,TLDA_LessonDoc,TLDA_FileName,TLDA_FilePath,TLDA_FileType,TLDA_FileSize,TLDA_FileDesc ");
            strSql.Append(" FROM TB_TrainLessonDocAttach ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_TrainLessonDocAttach ");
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
        /// Rows are numbered from 1 and both bounds are inclusive: page 3 with 10 rows per page is
        /// startIndex 21, endIndex 30. The result also carries an extra Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets a "T." prefix, so it names one column of this table, e.g.
            // "TLDA_FileName desc". An empty value sorts by highest code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TLDA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_TrainLessonDocAttach T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Removes every attachment whose TLDA_LessonDoc matches. Returns false when there were
        /// none.
        /// </summary>
        public bool DeleteByLessonID(int TLDA_LessonDoc) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_TrainLessonDocAttach ");
            strSql.Append(" where TLDA_LessonDoc=@TLDA_LessonDoc");
            SqlParameter[] parameters = {
					new SqlParameter("@TLDA_LessonDoc", SqlDbType.Int,4)			};
            parameters[0].Value = TLDA_LessonDoc;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        private DataSet GetListDetailByParent(string strParentCond, string strWhere, string orderby, int startIndex, int endIndex, string strParent) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.TLDA_Code desc");
            }
            strSql.Append(")AS Row, T.*, D.TLA_Lesson, D.TLA_Title, D.TLA_PublicPsn, D.TLA_PublicDate, L.TL_Train, L.TL_Name, P.PS_Name AS TLA_PublicPsnName ");
            // The inner join drops attachments that have no document row. The left joins keep rows
            // whose lesson or person is missing, with those columns NULL.
            strSql.Append(" from TB_TrainLessonDocAttach T inner join TB_TrainLessonDoc D on T.TLDA_LessonDoc=D.TLA_Code ");
            strSql.Append(" left join TB_TrainLesson L on D.TLA_Lesson=L.TL_Code ");
            strSql.Append(" left join TB_Person P on D.TLA_PublicPsn=P.PS_Code ");
            strSql.Append(" WHERE " + strParentCond);
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                // strWhere is ANDed after the parent condition and may use the aliases T, D, L and
                // P.
                strSql.Append(" AND " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            SqlParameter[] parameters = {
					new SqlParameter("@Parent", SqlDbType.NVarChar,50)			};
            // A null parent is sent as NULL. Under the default ANSI_NULLS setting, "= NULL"
            // matches nothing, so the page comes back empty.
            parameters[0].Value = (object)strParent ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        public DataSet GetListDetailByTrainID(string strWhere, string orderby, int startIndex, int endIndex, string strTrainID) {
            // Matches attachments whose document's lesson belongs to the given train.
            return GetListDetailByParent("L.TL_Train=@Parent", strWhere, orderby, startIndex, endIndex, strTrainID);
        }

        public DataSet GetListPageByLessonID(string strWhere, string orderby, int startIndex, int endIndex, string strLessonID) {
            // Matches attachments whose document belongs to the given lesson.
            return GetListDetailByParent("D.TLA_Lesson=@Parent", strWhere, orderby, startIndex, endIndex, strLessonID);
        }
    }
}
