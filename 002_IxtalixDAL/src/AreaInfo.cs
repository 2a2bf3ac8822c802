using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_AreaInfo. The key AI_Code is a caller-supplied string rather than an
    /// identity, so Add reports success instead of a new key, and there is no GetMaxId.
    /// </summary>
    public class AreaInfo {
        public AreaInfo() { }

        public bool Exists(string AI_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_AreaInfo");
            strSql.Append(" where AI_Code=@AI_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@AI_Code", SqlDbType.NVarChar,50)			};
            parameters[0].Value = AI_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// All eight columns are written, including AI_Code, so the caller must set the key before
        /// calling.
        /// </summary>
        public bool Add(Ixtalix.Model.AreaInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_AreaInfo(");
            strSql.Append("AI_Code,AI_Name,AI_ParentCode,AI_Zip,AI_TP,AI_NationCode,AI_Layer,AI_LayerDesc)");
            strSql.Append(" values (");
            strSql.Append("@AI_Code,@AI_Name,@AI_ParentCode,@AI_Zip,@AI_TP,@AI_NationCode,@AI_Layer,@AI_LayerDesc)");
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Code", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@AI_ParentCode", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_Zip", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_TP", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_NationCode", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_Layer", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_LayerDesc", SqlDbType.NVarChar,500)};
            // Values are set by index and must stay in the same order as the parameter array
            // above.
            parameters[0].Value = model.AI_Code;
            parameters[1].Value = model.AI_Name;
            parameters[2].Value = model.AI_ParentCode;
            parameters[3].Value = model.AI_Zip;
            parameters[4].Value = model.AI_TP;
            parameters[5].Value = model.AI_NationCode;
            parameters[6].Value = model.AI_Layer;
            parameters[7].Value = model.AI_LayerDesc;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Update(Ixtalix.Model.AreaInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_AreaInfo set ");
            strSql.Append("AI_Name=@AI_Name,");
            strSql.Append("AI_ParentCode=@AI_ParentCode,");
            strSql.Append("AI_Zip=@AI_Zip,");
            strSql.Append("AI_TP=@AI_TP,");
            strSql.Append("AI_NationCode=@AI_NationCode,");
            strSql.Append("AI_Layer=@AI_Layer,");
            strSql.Append("AI_LayerDesc=@AI_LayerDesc");
            // AI_Code is only the match condition, so this cannot change a row's key. Changing the
            // key takes Delete followed by Add.
            strSql.Append(" where AI_Code=@AI_Code");
            // Here the key parameter comes last, so the indexes differ from Add. Keep the
            // assignments below aligned with this array.
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@AI_ParentCode", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_Zip", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_TP", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_NationCode", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_Layer", SqlDbType.NVarChar,50),
					new SqlParameter("@AI_LayerDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@AI_Code", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.AI_Name;
            parameters[1].Value = model.AI_ParentCode;
            parameters[2].Value = model.AI_Zip;
            parameters[3].Value = model.AI_TP;
            parameters[4].Value = model.AI_NationCode;
            parameters[5].Value = model.AI_Layer;
            parameters[6].Value = model.AI_LayerDesc;
            parameters[7].Value = model.AI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(string AI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AreaInfo ");
            strSql.Append(" where AI_Code=@AI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Code", SqlDbType.NVarChar,50)			};
            parameters[0].Value = AI_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string AI_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_AreaInfo ");
            // The codes are strings, so each must already be quoted as a SQL literal, e.g.
            // "'110000','120000'". The list is inserted as written, and an empty one yields "in
            // ()", which fails.
            strSql.Append(" where AI_Code in (" + AI_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.AreaInfo GetModel(string AI_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 AI_Code,AI_Name,AI_ParentCode,AI_Zip,AI_TP,AI_NationCode,AI_Layer,AI_LayerDesc from TB_AreaInfo ");
            strSql.Append(" where AI_Code=@AI_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AI_Code", SqlDbType.NVarChar,50)			};
            parameters[0].Value = AI_Code;

            Ixtalix.Model.AreaInfo model = new Ixtalix.Model.AreaInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            // No matching row yields null.
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Text columns are only checked for null. A SQL NULL therefore becomes "" through
        /// DBNull.ToString(), and callers cannot tell NULL from an empty value. A null row returns
        /// a model with every field unset.
        /// </summary>
        public Ixtalix.Model.AreaInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.AreaInfo model = new Ixtalix.Model.AreaInfo();
            if (row != null) {
                if (row["AI_Code"] != null) {
                    model.AI_Code = row["AI_Code"].ToString();
                }
                if (row["AI_Name"] != null) {
                    model.AI_Name = row["AI_Name"].ToString();
                }
                if (row["AI_ParentCode"] != null) {
                    model.AI_ParentCode = row["AI_ParentCode"].ToString();
                }
                if (row["AI_Zip"] != null) {
                    model.AI_Zip = row["AI_Zip"].ToString();
                }
                if (row["AI_TP"] != null) {
                    model.AI_TP = row["AI_TP"].ToString();
                }
                if (row["AI_NationCode"] != null) {
                    model.AI_NationCode = row["AI_NationCode"].ToString();
                }
                if (row["AI_Layer"] != null) {
                    model.AI_Layer = row["AI_Layer"].ToString();
                }
                if (row["AI_LayerDesc"] != null) {
                    model.AI_LayerDesc = row["AI_LayerDesc"].ToString();
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AI_Code,AI_Name,AI_ParentCode,AI_Zip,AI_TP,AI_NationCode,AI_Layer,AI_LayerDesc ");
            strSql.Append(" FROM TB_AreaInfo ");
            // strWhere must be non-null. Pass "" for no filter, and omit the WHERE keyword.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less drops the TOP clause and returns every row.
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" AI_Code,AI_Name,AI_ParentCode,AI_Zip,AI_TP,AI_NationCode,AI_Layer,AI_LayerDesc ");
            strSql.Append(" FROM TB_AreaInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required. An empty value leaves a bare "order by", and the query
            // fails.
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_AreaInfo ");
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
        /// Row numbers start at 1 and the bounds are inclusive. startIndex 21 and endIndex 30 give
        /// the third page of 10.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                // Codes are text, so the default descending order compares characters: "9", "100",
                // "10" come out in that order.
                strSql.Append("order by T.AI_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_AreaInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
