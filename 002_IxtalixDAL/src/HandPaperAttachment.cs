using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    public class HandPaperAttachment {
        public HandPaperAttachment() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("HPA_Code", "TB_HandPaperAttachment");
        }

        public bool Exists(int HPA_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_HandPaperAttachment");
            strSql.Append(" where HPA_Code=@HPA_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@HPA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = HPA_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.HandPaperAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_HandPaperAttachment(");
            strSql.Append("HPA_MainID,HPA_Type,HPA_Name,HPA_Size,HPA_Path,HPA_FileType)");
            strSql.Append(" values (");
            strSql.Append("@HPA_MainID,@HPA_Type,@HPA_Name,@HPA_Size,@HPA_Path,@HPA_FileType)");
            // The second statement of the batch returns the identity of the inserted row; Add
            // returns 0 only when no scalar comes back.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@HPA_MainID", SqlDbType.Int,4),
					new SqlParameter("@HPA_Type", SqlDbType.Int,4),
					new SqlParameter("@HPA_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@HPA_Size", SqlDbType.NVarChar,50),
					new SqlParameter("@HPA_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@HPA_FileType", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.HPA_MainID;
            parameters[1].Value = model.HPA_Type;
            parameters[2].Value = model.HPA_Name;
            parameters[3].Value = model.HPA_Size;
            parameters[4].Value = model.HPA_Path;
            parameters[5].Value = model.HPA_FileType;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public bool Update(Ixtalix.Model.HandPaperAttachment model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_HandPaperAttachment set ");
            strSql.Append("HPA_MainID=@HPA_MainID,");
            strSql.Append("HPA_Type=@HPA_Type,");
            strSql.Append("HPA_Name=@HPA_Name,");
            strSql.Append("HPA_Size=@HPA_Size,");
            strSql.Append("HPA_Path=@HPA_Path,");
            strSql.Append("HPA_FileType=@HPA_FileType");
            strSql.Append(" where HPA_Code=@HPA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@HPA_MainID", SqlDbType.Int,4),
					new SqlParameter("@HPA_Type", SqlDbType.Int,4),
					new SqlParameter("@HPA_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@HPA_Size", SqlDbType.NVarChar,50),
					new SqlParameter("@HPA_Path", SqlDbType.NVarChar,500),
					new SqlParameter("@HPA_FileType", SqlDbType.NVarChar,50),
					new SqlParameter("@HPA_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.HPA_MainID;
            parameters[1].Value = model.HPA_Type;
            parameters[2].Value = model.HPA_Name;
            parameters[3].Value = model.HPA_Size;
            parameters[4].Value = model.HPA_Path;
            parameters[5].Value = model.HPA_FileType;
            parameters[6].Value = model.HPA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when at least one row changed; false means no row had this HPA_Code.
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int HPA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_HandPaperAttachment ");
            strSql.Append(" where HPA_Code=@HPA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@HPA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = HPA_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// HPA_Codelist is placed as is inside IN (...), so it must be a non-empty comma-separated
        /// list such as "3,7,12"; an empty string produces "in ()", which SQL Server rejects.
        /// </summary>
        public bool DeleteList(string HPA_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_HandPaperAttachment ");
            strSql.Append(" where HPA_Code in (" + HPA_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code; top 1 keeps only the first row.
        /// </summary>
        public Ixtalix.Model.HandPaperAttachment GetModel(int HPA_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 HPA_Code,HPA_MainID,HPA_Type,HPA_Name,HPA_Size,HPA_Path,HPA_FileType from TB_HandPaperAttachment ");
            strSql.Append(" where HPA_Code=@HPA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@HPA_Code", SqlDbType.Int,4)			};
            parameters[0].Value = HPA_Code;

            Ixtalix.Model.HandPaperAttachment model = new Ixtalix.Model.HandPaperAttachment();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// DBNull is not null, so the null checks pass for NULL columns. DBNull.ToString() gives
        /// "", which makes the integer columns skip parsing and keep the model default, while the
        /// string columns receive "" rather than null. A null row returns a model with every field
        /// at its default, and a column missing from the row throws from the indexer.
        /// </summary>
        public Ixtalix.Model.HandPaperAttachment DataRowToModel(DataRow row) {
            Ixtalix.Model.HandPaperAttachment model = new Ixtalix.Model.HandPaperAttachment();
            if (row != null) {
                if (row["HPA_Code"] != null && row["HPA_Code"].ToString() != "") {
                    model.HPA_Code = int.Parse(row["HPA_Code"].ToString());
                }
                if (row["HPA_MainID"] != null && row["HPA_MainID"].ToString() != "") {
                    model.HPA_MainID = int.Parse(row["HPA_MainID"].ToString());
                }
                if (row["HPA_Type"] != null && row["HPA_Type"].ToString() != "") {
                    model.HPA_Type = int.Parse(row["HPA_Type"].ToString());
                }
                if (row["HPA_Name"] != null) {
                    model.HPA_Name = row["HPA_Name"].ToString();
                }
                if (row["HPA_Size"] != null) {
                    model.HPA_Size = row["HPA_Size"].ToString();
                }
                if (row["HPA_Path"] != null) {
                    model.HPA_Path = row["HPA_Path"].ToString();
                }
                if (row["HPA_FileType"] != null) {
                    model.HPA_FileType = row["HPA_FileType"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is predicate text without the "where" keyword; a blank or whitespace value adds
        /// no filter, and null throws at Trim.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select HPA_Code,HPA_MainID,HPA_Type,HPA_Name,HPA_Size,HPA_Path,HPA_FileType ");
            strSql.Append(" FROM TB_HandPaperAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or less selects every matching row. filedOrder is required, because "order by
        /// " is always appended and an empty value leaves the statement incomplete.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" HPA_Code,HPA_MainID,HPA_Type,HPA_Name,HPA_Size,HPA_Path,HPA_FileType ");
            strSql.Append(" FROM TB_HandPaperAttachment ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns 0 when the query yields no scalar.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_HandPaperAttachment ");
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
        /// ROW_NUMBER starts at 1 and BETWEEN includes both ends, so startIndex 11 and endIndex 20
        /// return ten rows, the second page of ten. orderby is prefixed with "T." and must name a
        /// column of the table; a blank value falls back to HPA_Code descending. Each row carries
        /// an extra Row column, and a null strWhere or orderby throws at Trim.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.HPA_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_HandPaperAttachment T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListByPaperID(string strPaperID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select HPA_Code,HPA_MainID,HPA_Type,HPA_Name,HPA_Size,HPA_Path,HPA_FileType ");
            strSql.Append(" FROM TB_HandPaperAttachment ");
            strSql.Append(" where HPA_MainID=@HPA_MainID");
            strSql.Append(" order by HPA_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@HPA_MainID", SqlDbType.NVarChar,50)			};
            // A null id binds as NULL, and "= NULL" matches no row, so the result holds an empty
            // table. Matching rows come back in HPA_Code order.
            parameters[0].Value = (object)strPaperID ?? DBNull.Value;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Removes every row whose HPA_MainID equals PaperID and returns false when there were
        /// none.
        /// </summary>
        public bool DeleteByPaperID(int PaperID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_HandPaperAttachment ");
            strSql.Append(" where HPA_MainID=@HPA_MainID");
            SqlParameter[] parameters = {
					new SqlParameter("@HPA_MainID", SqlDbType.Int,4)			};
            parameters[0].Value = PaperID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
