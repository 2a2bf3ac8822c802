using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_CustomerOrgSales rows, one method per statement, all run through
    /// DbHelperSQL.
    /// </summary>
    public class CustomerOrgSales {
        public CustomerOrgSales() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("COS_Code", "TB_CustomerOrgSales");
        }

        public bool Exists(int COS_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_CustomerOrgSales");
            strSql.Append(" where COS_Code=@COS_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@COS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = COS_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one row and returns the new COS_Code. The key is never sent; the database
        /// assigns it and the trailing select hands it back in the same batch.
        /// </summary>
        public int Add(Ixtalix.Model.CustomerOrgSales model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_CustomerOrgSales(");
            strSql.Append("COS_ProdNo,COS_Organize,COS_SaleQuan,COS_Price,COS_Amount,COS_SaleDate,COS_Sales,COS_Maker,COS_MakeDate)");
            strSql.Append(" values (");
            strSql.Append("@COS_ProdNo,@COS_Organize,@COS_SaleQuan,@COS_Price,@COS_Amount,@COS_SaleDate,@COS_Sales,@COS_Maker,@COS_MakeDate)");
            // @@IDENTITY comes back as a numeric rather than an int, which is why Convert.ToInt32
            // is used below instead of a cast.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@COS_ProdNo", SqlDbType.Int,4),
					new SqlParameter("@COS_Organize", SqlDbType.Int,4),
					new SqlParameter("@COS_SaleQuan", SqlDbType.Decimal,9),
					new SqlParameter("@COS_Price", SqlDbType.Decimal,9),
					new SqlParameter("@COS_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@COS_SaleDate", SqlDbType.DateTime),
					new SqlParameter("@COS_Sales", SqlDbType.Int,4),
					new SqlParameter("@COS_Maker", SqlDbType.Int,4),
					new SqlParameter("@COS_MakeDate", SqlDbType.DateTime)};
            parameters[0].Value = model.COS_ProdNo;
            parameters[1].Value = model.COS_Organize;
            parameters[2].Value = model.COS_SaleQuan;
            parameters[3].Value = model.COS_Price;
            parameters[4].Value = model.COS_Amount;
            parameters[5].Value = model.COS_SaleDate;
            parameters[6].Value = model.COS_Sales;
            parameters[7].Value = model.COS_Maker;
            parameters[8].Value = model.COS_MakeDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result is reported as 0, so callers read 0 as "no key returned".
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose COS_Code matches the model. Returns false when
        /// no row carries that code.
        /// </summary>
        public bool Update(Ixtalix.Model.CustomerOrgSales model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_CustomerOrgSales set ");
            strSql.Append("COS_ProdNo=@COS_ProdNo,");
            strSql.Append("COS_Organize=@COS_Organize,");
            strSql.Append("COS_SaleQuan=@COS_SaleQuan,");
            strSql.Append("COS_Price=@COS_Price,");
            strSql.Append("COS_Amount=@COS_Amount,");
            strSql.Append("COS_SaleDate=@COS_SaleDate,");
            strSql.Append("COS_Sales=@COS_Sales,");
            strSql.Append("COS_Maker=@COS_Maker,");
            strSql.Append("COS_MakeDate=@COS_MakeDate");
            strSql.Append(" where COS_Code=@COS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@COS_ProdNo", SqlDbType.Int,4),
					new SqlParameter("@COS_Organize", SqlDbType.Int,4),
					new SqlParameter("@COS_SaleQuan", SqlDbType.Decimal,9),
					new SqlParameter("@COS_Price", SqlDbType.Decimal,9),
					new SqlParameter("@COS_Amount", SqlDbType.Decimal,9),
					new SqlParameter("@COS_SaleDate", SqlDbType.DateTime),
					new SqlParameter("@COS_Sales", SqlDbType.Int,4),
					new SqlParameter("@COS_Maker", SqlDbType.Int,4),
					new SqlParameter("@COS_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@COS_Code", SqlDbType.Int,4)};
            // Values are set by position, so this order must follow the parameter array above,
            // with @COS_Code last.
            parameters[0].Value = model.COS_ProdNo;
            parameters[1].Value = model.COS_Organize;
            parameters[2].Value = model.COS_SaleQuan;
            parameters[3].Value = model.COS_Price;
            parameters[4].Value = model.COS_Amount;
            parameters[5].Value = model.COS_SaleDate;
            parameters[6].Value = model.COS_Sales;
            parameters[7].Value = model.COS_Maker;
            parameters[8].Value = model.COS_MakeDate;
            parameters[9].Value = model.COS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int COS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerOrgSales ");
            strSql.Append(" where COS_Code=@COS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@COS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = COS_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string COS_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_CustomerOrgSales ");
            strSql.Append(" where COS_Code in (" + COS_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has this code; top 1 stops at a single row.
        /// </summary>
        public Ixtalix.Model.CustomerOrgSales GetModel(int COS_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 COS_Code,COS_ProdNo,COS_Organize,COS_SaleQuan,COS_Price,COS_Amount,COS_SaleDate,COS_Sales,COS_Maker,COS_MakeDate from TB_CustomerOrgSales ");
            strSql.Append(" where COS_Code=@COS_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@COS_Code", SqlDbType.Int,4)			};
            parameters[0].Value = COS_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A null row gives an empty model with default field values. Every listed column must be
        /// present in the row, or the indexer throws.
        /// </summary>
        public Ixtalix.Model.CustomerOrgSales DataRowToModel(DataRow row) {
            Ixtalix.Model.CustomerOrgSales model = new Ixtalix.Model.CustomerOrgSales();
            if (row != null) {
                // A database null turns into "" through ToString, so null columns are skipped and
                // keep the model's default.
                if (row["COS_Code"] != null && row["COS_Code"].ToString() != "") {
                    model.COS_Code = int.Parse(row["COS_Code"].ToString());
                }
                if (row["COS_ProdNo"] != null && row["COS_ProdNo"].ToString() != "") {
                    model.COS_ProdNo = int.Parse(row["COS_ProdNo"].ToString());
                }
                if (row["COS_Organize"] != null && row["COS_Organize"].ToString() != "") {
                    model.COS_Organize = int.Parse(row["COS_Organize"].ToString());
                }
                if (row["COS_SaleQuan"] != null && row["COS_SaleQuan"].ToString() != "") {
                    // Decimals and dates travel through their string form. They are parsed back
                    // under the same current culture that wrote them.
                    model.COS_SaleQuan = decimal.Parse(row["COS_SaleQuan"].ToString());
                }
                if (row["COS_Price"] != null && row["COS_Price"].ToString() != "") {
                    model.COS_Price = decimal.Parse(row["COS_Price"].ToString());
                }
                if (row["COS_Amount"] != null && row["COS_Amount"].ToString() != "") {
                    model.COS_Amount = decimal.Parse(row["COS_Amount"].ToString());
                }
                if (row["COS_SaleDate"] != null && row["COS_SaleDate"].ToString() != "") {
                    model.COS_SaleDate = DateTime.Parse(row["COS_SaleDate"].ToString());
                }
                if (row["COS_Sales"] != null && row["COS_Sales"].ToString() != "") {
                    model.COS_Sales = int.Parse(row["COS_Sales"].ToString());
                }
                if (row["COS_Maker"] != null && row["COS_Maker"].ToString() != "") {
                    model.COS_Maker = int.Parse(row["COS_Maker"].ToString());
                }
                if (row["COS_MakeDate"] != null && row["COS_MakeDate"].ToString() != "") {
                    model.COS_MakeDate = DateTime.Parse(row["COS_MakeDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere must not be null, since Trim is called on it. Pass "" to return every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COS_Code,COS_ProdNo,COS_Organize,COS_SaleQuan,COS_Price,COS_Amount,COS_SaleDate,COS_Sales,COS_Maker,COS_MakeDate ");
            strSql.Append(" FROM TB_CustomerOrgSales ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top of 0 or less means no limit. filedOrder is always appended after "order by", so it
        /// must not be empty.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" COS_Code,COS_ProdNo,COS_Organize,COS_SaleQuan,COS_Price,COS_Amount,COS_SaleDate,COS_Sales,COS_Maker,COS_MakeDate ");
            strSql.Append(" FROM TB_CustomerOrgSales ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_CustomerOrgSales ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // A null scalar is reported as 0 rows.
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Returns rows startIndex through endIndex, counting from 1, with both ends inclusive. For
        /// example, 11 and 20 give the second page of 10. Each row also carries the extra Row
        /// column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets the prefix "T.", so it must begin with a column of this table. An empty
            // value falls back to newest code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.COS_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_CustomerOrgSales T ");
            // The filter is applied inside the subquery, before the rows are numbered. Row numbers
            // therefore count only the matching rows.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Same paging as GetListByPage, plus product, organisation and salesperson names. Left
        /// joins keep sales rows that have no match, and those names come back null.
        /// </summary>
        public DataSet GetRelationListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.COS_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PI_Name, O.EP_Name, S.PS_Name ");
            strSql.Append(" from TB_CustomerOrgSales T left outer join TB_ProdInfo P on T.COS_ProdNo=P.PI_ProdID ");
            strSql.Append("left outer join TB_CustomerOrg O on T.COS_Organize=O.EP_Code ");
            strSql.Append("left outer join TB_Person S on T.COS_Sales=S.PS_Code ");
            // Because the filter sits inside the joined subquery, it may also refer to P, O and S
            // columns.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
