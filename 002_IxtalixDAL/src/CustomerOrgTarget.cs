using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CustomerOrgTarget rows. The statements follow the sales table's pattern,
    /// with target quantity and date in place of sale ones.
    /// </summary>
    public class CustomerOrgTarget {
        public CustomerOrgTarget() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("COT_Code", "TB_CustomerOrgTarget");
        }

        public bool Exists(int COT_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CustomerOrgTarget");
            strSql.Append(" where COT_Code=@COT_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@COT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = COT_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one row and returns the database-assigned COT_Code, read back through the
        /// trailing select in the same batch.
        /// </summary>
        public int Add(Ixtalix.Model.CustomerOrgTarget model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CustomerOrgTarget(");
            strSql.Append("COT_ProdNo,COT_Organize,COT_TargetQuan,COT_Price,COT_Amount,COT_TargetDate,COT_Sales,COT_Maker,COT_MakeDate)");
            strSql.Append(" values (");
            strSql.Append("@COT_ProdNo,@COT_Organize,@COT_TargetQuan,@COT_Price,@COT_Amount,@COT_TargetDate,@COT_Sales,@COT_Maker,@COT_MakeDate)");
            // @@IDENTITY yields a numeric value, so Convert.ToInt32 is needed to turn it into an
            // int.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@COT_ProdNo", SqlDbType.Int,4),
					new SqlParameter("@COT_Organize", SqlDbType.Int,4),
					new SqlParameter("@COT_TargetQuan", SqlDbType.Decimal,9),
					new SqlParameter("@COT_Price", SqlDbType.Decimal,9),
					new SqlParameter("@COT_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@COT_TargetDate", SqlDbType.DateTime),
					new SqlParameter("@COT_Sales", SqlDbType.Int,4),
					new SqlParameter("@COT_Maker", SqlDbType.Int,4),
					new SqlParameter("@COT_MakeDate", SqlDbType.DateTime)};
            parameters[0].Value = model.COT_ProdNo;
            parameters[1].Value = model.COT_Organize;
            parameters[2].Value = model.COT_TargetQuan;
            parameters[3].Value = model.COT_Price;
            parameters[4].Value = model.COT_Amount;
            parameters[5].Value = model.COT_TargetDate;
            parameters[6].Value = model.COT_Sales;
            parameters[7].Value = model.COT_Maker;
            parameters[8].Value = model.COT_MakeDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result becomes 0, so 0 means no key came back.
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Rewrites all columns of the row matched by COT_Code. Returns false if nothing matched.
        /// </summary>
        public bool Update(Ixtalix.Model.CustomerOrgTarget model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CustomerOrgTarget set ");
            strSql.Append("COT_ProdNo=@COT_ProdNo,");
            strSql.Append("COT_Organize=@COT_Organize,");
            strSql.Append("COT_TargetQuan=@COT_TargetQuan,");
            strSql.Append("COT_Price=@COT_Price,");
            strSql.Append("COT_Amount=@COT_Amount,");
            strSql.Append("COT_TargetDate=@COT_TargetDate,");
            strSql.Append("COT_Sales=@COT_Sales,");
            strSql.Append("COT_Maker=@COT_Maker,");
            strSql.Append("COT_MakeDate=@COT_MakeDate");
            strSql.Append(" where COT_Code=@COT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@COT_ProdNo", SqlDbType.Int,4),
					new SqlParameter("@COT_Organize", SqlDbType.Int,4),
					new SqlParameter("@COT_TargetQuan", SqlDbType.Decimal,9),
					new SqlParameter("@COT_Price", SqlDbType.Decimal,9),
					new SqlParameter("@COT_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@COT_TargetDate", SqlDbType.DateTime),
					new SqlParameter("@COT_Sales", SqlDbType.Int,4),
					new SqlParameter("@COT_Maker", SqlDbType.Int,4),
					new SqlParameter("@COT_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@COT_Code", SqlDbType.Int,4)};
            // Values are assigned by index, so this sequence must line up with the parameter
            // array, with @COT_Code in the last slot.
            parameters[0].Value = model.COT_ProdNo;
            parameters[1].Value = model.COT_Organize;
            parameters[2].Value = model.COT_TargetQuan;
            parameters[3].Value = model.COT_Price;
            parameters[4].Value = model.COT_Amount;
            parameters[5].Value = model.COT_TargetDate;
            parameters[6].Value = model.COT_Sales;
            parameters[7].Value = model.COT_Maker;
            parameters[8].Value = model.COT_MakeDate;
            parameters[9].Value = model.COT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int COT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerOrgTarget ");
            strSql.Append(" where COT_Code=@COT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@COT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = COT_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string COT_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerOrgTarget ");
            strSql.Append(" where COT_Code in (" + COT_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Yields null when the code is not found; at most one row is read.
        /// </summary>
        public Ixtalix.Model.CustomerOrgTarget GetModel(int COT_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 COT_Code,COT_ProdNo,COT_Organize,COT_TargetQuan,COT_Price,COT_Amount,COT_TargetDate,COT_Sales,COT_Maker,COT_MakeDate from TB_CustomerOrgTarget ");
            strSql.Append(" where COT_Code=@COT_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@COT_Code", SqlDbType.Int,4)			};
            parameters[0].Value = COT_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives a model holding only defaults. The row must contain every listed
        /// column, or the column lookup throws.
        /// </summary>
        public Ixtalix.Model.CustomerOrgTarget DataRowToModel(DataRow row) {
            Ixtalix.Model.CustomerOrgTarget model = new Ixtalix.Model.CustomerOrgTarget();
            if (row != null) {
                // Database nulls stringify to "", so those columns are left at their defaults
                // instead of being parsed.
                if (row["COT_Code"] != null && row["COT_Code"].ToString() != "") {
                    model.COT_Code = int.Parse(row["COT_Code"].ToString());
                }
                if (row["COT_ProdNo"] != null && row["COT_ProdNo"].ToString() != "") {
                    model.COT_ProdNo = int.Parse(row["COT_ProdNo"].ToString());
                }
                if (row["COT_Organize"] != null && row["COT_Organize"].ToString() != "") {
                    model.COT_Organize = int.Parse(row["COT_Organize"].ToString());
                }
                if (row["COT_TargetQuan"] != null && row["COT_TargetQuan"].ToString() != "") {
                    // Numbers and dates are rebuilt from their text form using the current
                    // culture, the same culture that produced that text.
                    model.COT_TargetQuan = decimal.Parse(row["COT_TargetQuan"].ToString());
                }
                if (row["COT_Price"] != null && row["COT_Price"].ToString() != "") {
                    model.COT_Price = decimal.Parse(row["COT_Price"].ToString());
                }
                if (row["COT_Amount"] != null && row["COT_Amount"].ToString() != "") {
                    model.COT_Amount = decimal.Parse(row["COT_Amount"].ToString());
                }
                if (row["COT_TargetDate"] != null && row["COT_TargetDate"].ToString() != "") {
                    model.COT_TargetDate = DateTime.Parse(row["COT_TargetDate"].ToString());
                }
                if (row["COT_Sales"] != null && row["COT_Sales"].ToString() != "") {
                    model.COT_Sales = int.Parse(row["COT_Sales"].ToString());
                }
                if (row["COT_Maker"] != null && row["COT_Maker"].ToString() != "") {
                    model.COT_Maker = int.Parse(row["COT_Maker"].ToString());
                }
                if (row["COT_MakeDate"] != null && row["COT_MakeDate"].ToString() != "") {
                    model.COT_MakeDate = DateTime.Parse(row["COT_MakeDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null, because Trim is called on it. "" means no filter.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COT_Code,COT_ProdNo,COT_Organize,COT_TargetQuan,COT_Price,COT_Amount,COT_TargetDate,COT_Sales,COT_Maker,COT_MakeDate ");
            strSql.Append(" FROM TB_CustomerOrgTarget ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of 0 or below removes the row limit. filedOrder is mandatory, because " order by "
        /// is appended unconditionally.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" COT_Code,COT_ProdNo,COT_Organize,COT_TargetQuan,COT_Price,COT_Amount,COT_TargetDate,COT_Sales,COT_Maker,COT_MakeDate ");
            strSql.Append(" FROM TB_CustomerOrgTarget ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CustomerOrgTarget ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A missing scalar counts as 0 rows.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns rows numbered startIndex to endIndex inclusive, starting at 1. For example, 1
        /// and 10 give the first page of 10. The Row column is included in the output.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // The "T." prefix means orderby has to start with a column of this table. When it is
            // blank, rows are ordered by descending code.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.COT_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CustomerOrgTarget T ");
            // The filter runs before numbering, so the row numbers reflect only the filtered rows.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Paged list joined to product, organisation and salesperson names. Left joins keep
        /// unmatched targets, with null names.
        /// </summary>
        public DataSet GetRelationListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.COT_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PI_Name, O.EP_Name, S.PS_Name ");
            strSql.Append(" from TB_CustomerOrgTarget T left outer join TB_ProdInfo P on T.COT_ProdNo=P.PI_ProdID ");
            strSql.Append("left outer join TB_CustomerOrg O on T.COT_Organize=O.EP_Code ");
            strSql.Append("left outer join TB_Person S on T.COT_Sales=S.PS_Code ");
            // The filter lives inside the joined subquery, so conditions on P, O and S columns are
            // allowed.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Bulk-loads dt into the table named by TabelName over a dedicated connection.
        /// </summary>
        public void WriteTDZ(DataTable dt, string TabelName, DataColumnCollection dtColum) {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString)) {
                connection.Open();
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection)) {
                    // Rows are sent 1000 at a time. With no transaction, batches already written
                    // stay in the table if a later one fails.
                    bulkCopy.BatchSize = 1000;
                    // The whole copy must finish within 60 seconds or it is aborted.
                    bulkCopy.BulkCopyTimeout = 60;
                    bulkCopy.DestinationTableName = TabelName;
                    // Columns are mapped by identical names on both sides. Every name in dtColum
                    // must therefore exist in dt and in the destination table.
                    for (int i = 0; i < dtColum.Count; i++) {
                        bulkCopy.ColumnMappings.Add(dtColum[i].ColumnName, dtColum[i].ColumnName);
                    }
                    bulkCopy.WriteToServer(dt);
                }
            }
        }
    }
}
