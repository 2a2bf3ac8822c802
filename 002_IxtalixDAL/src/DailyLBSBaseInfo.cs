using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_DailyLBSBaseInfo rows, keyed by the integer DLB_Code. Every query goes
    /// through DbHelperSQL.
    /// </summary>
    public class DailyLBSBaseInfo {
        public DailyLBSBaseInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("DLB_Code", "TB_DailyLBSBaseInfo");
        }

        public bool Exists(int DLB_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_DailyLBSBaseInfo");
            strSql.Append(" where DLB_Code=@DLB_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@DLB_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DLB_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.DailyLBSBaseInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_DailyLBSBaseInfo(");
            strSql.Append("DLB_BDID,DLB_BDScret,DLB_BDKey,DLB_BDEnable,DLB_GGID,DLB_GGScret,DLB_GGKey,DLB_GGEnable)");
            strSql.Append(" values (");
            strSql.Append("@DLB_BDID,@DLB_BDScret,@DLB_BDKey,@DLB_BDEnable,@DLB_GGID,@DLB_GGScret,@DLB_GGKey,@DLB_GGEnable)");
            // DLB_Code is left out of the insert because the database assigns it. The trailing
            // select @@IDENTITY returns that new value in the same batch.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@DLB_BDID", SqlDbType.NVarChar,50),
					new SqlParameter("@DLB_BDScret", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_BDKey", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_BDEnable", SqlDbType.Int,4),
					new SqlParameter("@DLB_GGID", SqlDbType.NVarChar,50),
					new SqlParameter("@DLB_GGScret", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_GGKey", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_GGEnable", SqlDbType.Int,4)};
            // Values are bound by array index, so index 0 must stay @DLB_BDID and so on.
            // Reordering the array without these lines puts values under the wrong names.
            parameters[0].Value = model.DLB_BDID;
            parameters[1].Value = model.DLB_BDScret;
            parameters[2].Value = model.DLB_BDKey;
            parameters[3].Value = model.DLB_BDEnable;
            parameters[4].Value = model.DLB_GGID;
            parameters[5].Value = model.DLB_GGScret;
            parameters[6].Value = model.DLB_GGKey;
            parameters[7].Value = model.DLB_GGEnable;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result becomes 0, so callers see 0 when no identity came back. @@IDENTITY is
            // numeric, not int, so Convert.ToInt32 is used instead of a cast.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.DailyLBSBaseInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_DailyLBSBaseInfo set ");
            strSql.Append("DLB_BDID=@DLB_BDID,");
            strSql.Append("DLB_BDScret=@DLB_BDScret,");
            strSql.Append("DLB_BDKey=@DLB_BDKey,");
            strSql.Append("DLB_BDEnable=@DLB_BDEnable,");
            strSql.Append("DLB_GGID=@DLB_GGID,");
            strSql.Append("DLB_GGScret=@DLB_GGScret,");
            strSql.Append("DLB_GGKey=@DLB_GGKey,");
            strSql.Append("DLB_GGEnable=@DLB_GGEnable");
            strSql.Append(" where DLB_Code=@DLB_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DLB_BDID", SqlDbType.NVarChar,50),
					new SqlParameter("@DLB_BDScret", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_BDKey", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_BDEnable", SqlDbType.Int,4),
					new SqlParameter("@DLB_GGID", SqlDbType.NVarChar,50),
					new SqlParameter("@DLB_GGScret", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_GGKey", SqlDbType.NVarChar,100),
					new SqlParameter("@DLB_GGEnable", SqlDbType.Int,4),
					new SqlParameter("@DLB_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.DLB_BDID;
            parameters[1].Value = model.DLB_BDScret;
            parameters[2].Value = model.DLB_BDKey;
            parameters[3].Value = model.DLB_BDEnable;
            parameters[4].Value = model.DLB_GGID;
            parameters[5].Value = model.DLB_GGScret;
            parameters[6].Value = model.DLB_GGKey;
            parameters[7].Value = model.DLB_GGEnable;
            // DLB_Code is only used in the where clause. Every other column is overwritten from
            // the model, so unset model fields replace stored values.
            parameters[8].Value = model.DLB_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // An unknown DLB_Code returns false rather than throwing.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int DLB_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DailyLBSBaseInfo ");
            strSql.Append(" where DLB_Code=@DLB_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DLB_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DLB_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string DLB_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_DailyLBSBaseInfo ");
            // DLB_Codelist goes into the IN list exactly as given, so it must be comma-separated
            // integers such as "3,7,12". An empty string gives "in ()", which SQL Server rejects.
            strSql.Append(" where DLB_Code in (" + DLB_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.DailyLBSBaseInfo GetModel(int DLB_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 DLB_Code,DLB_BDID,DLB_BDScret,DLB_BDKey,DLB_BDEnable,DLB_GGID,DLB_GGScret,DLB_GGKey,DLB_GGEnable from TB_DailyLBSBaseInfo ");
            strSql.Append(" where DLB_Code=@DLB_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@DLB_Code", SqlDbType.Int,4)			};
            parameters[0].Value = DLB_Code;

            Ixtalix.Model.DailyLBSBaseInfo model = new Ixtalix.Model.DailyLBSBaseInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // Returns null when no row has this code. Only the first row is mapped.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A DBNull cell turns into "" through ToString. Numeric fields then keep their default and
        /// string fields become "". A null row yields a model with every field at its default. A
        /// column missing from the row throws instead.
        /// </summary>
        public Ixtalix.Model.DailyLBSBaseInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.DailyLBSBaseInfo model = new Ixtalix.Model.DailyLBSBaseInfo();
            if (row != null) {
                // int.Parse throws FormatException if the text is not an integer.
                if (row["DLB_Code"] != null && row["DLB_Code"].ToString() != "") {
                    model.DLB_Code = int.Parse(row["DLB_Code"].ToString());
                }
                if (row["DLB_BDID"] != null) {
                    model.DLB_BDID = row["DLB_BDID"].ToString();
                }
                if (row["DLB_BDScret"] != null) {
                    model.DLB_BDScret = row["DLB_BDScret"].ToString();
                }
                if (row["DLB_BDKey"] != null) {
                    model.DLB_BDKey = row["DLB_BDKey"].ToString();
                }
                if (row["DLB_BDEnable"] != null && row["DLB_BDEnable"].ToString() != "") {
                    model.DLB_BDEnable = int.Parse(row["DLB_BDEnable"].ToString());
                }
                if (row["DLB_GGID"] != null) {
                    model.DLB_GGID = row["DLB_GGID"].ToString();
                }
                if (row["DLB_GGScret"] != null) {
                    model.DLB_GGScret = row["DLB_GGScret"].ToString();
                }
                if (row["DLB_GGKey"] != null) {
                    model.DLB_GGKey = row["DLB_GGKey"].ToString();
                }
                if (row["DLB_GGEnable"] != null && row["DLB_GGEnable"].ToString() != "") {
                    model.DLB_GGEnable = int.Parse(row["DLB_GGEnable"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended as raw SQL after "where", so pass the condition only, without the
        /// keyword. It must not be null, because Trim is called on it. Blank returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DLB_Code,DLB_BDID,DLB_BDScret,DLB_BDKey,DLB_BDEnable,DLB_GGID,DLB_GGScret,DLB_GGKey,DLB_GGEnable ");
            strSql.Append(" FROM TB_DailyLBSBaseInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no limit. filedOrder is required: an empty value leaves a bare
        /// "order by" and the query fails.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" DLB_Code,DLB_BDID,DLB_BDScret,DLB_BDKey,DLB_BDEnable,DLB_GGID,DLB_GGScret,DLB_GGKey,DLB_GGEnable ");
            strSql.Append(" FROM TB_DailyLBSBaseInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_DailyLBSBaseInfo ");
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
        /// startIndex and endIndex are 1-based, inclusive row numbers: 11 and 20 give the second
        /// page of ten. "T." is prefixed only to the start of orderby, so "DLB_Code desc" becomes
        /// "T.DLB_Code desc". A blank orderby sorts newest code first. A null orderby or strWhere
        /// throws.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.DLB_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_DailyLBSBaseInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
