using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_ProdInfo. Each method opens its own round trip through DbHelperSQL, and
    /// no two calls share a transaction.
    /// </summary>
    public class ProdInfo {
        public ProdInfo() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("PI_ProdID", "TB_ProdInfo");
        }

        /// <summary>
        /// True when a row with this PI_ProdID exists. The id is bound as a parameter, so any int
        /// value is accepted.
        /// </summary>
        public bool Exists(int PI_ProdID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_ProdInfo");
            strSql.Append(" where PI_ProdID=@PI_ProdID");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@PI_ProdID", SqlDbType.Int,4)			};
            parameters[0].Value = PI_ProdID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts one product and returns its new PI_ProdID, or 0 when the batch yields no value.
        /// PI_ProdID is not in the column list, so the database assigns it.
        /// </summary>
        public int Add(Ixtalix.Model.ProdInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_ProdInfo(");
            strSql.Append("PI_HandCode,PI_Type,PI_Unit,PI_Spec,PI_PackageSpec,PI_BuyPrice,PI_BatchPrice,PI_SupplyPrice,PI_RetailPrice,PI_CostPrice,PI_StockBound,PI_Stock,PI_Discount,PI_Specification,PI_Technical,PI_FAQ,PI_Name,PI_Abbr,PI_Model,PI_Factory,PI_Memo)");
            strSql.Append(" values (");
            strSql.Append("@PI_HandCode,@PI_Type,@PI_Unit,@PI_Spec,@PI_PackageSpec,@PI_BuyPrice,@PI_BatchPrice,@PI_SupplyPrice,@PI_RetailPrice,@PI_CostPrice,@PI_StockBound,@PI_Stock,@PI_Discount,@PI_Specification,@PI_Technical,@PI_FAQ,@PI_Name,@PI_Abbr,@PI_Model,@PI_Factory,@PI_Memo)");
            // This runs in the same batch as the insert, so the select reads the identity value
            // produced by the row just added.
            strSql.Append(";select @@IDENTITY");
            // Sized NVarChar parameters cut longer strings at the stated length. For example, a
            // 60-character PI_HandCode is sent as its first 50 characters. Types and sizes here
            // must stay in step with the Update list below.
            SqlParameter[] parameters = {
					new SqlParameter("@PI_HandCode", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Type", SqlDbType.Int,4),
					new SqlParameter("@PI_Unit", SqlDbType.Int,4),
					new SqlParameter("@PI_Spec", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_PackageSpec", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_BuyPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_BatchPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_SupplyPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_RetailPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_CostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_StockBound", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Stock", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Discount", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Specification", SqlDbType.NVarChar),
					new SqlParameter("@PI_Technical", SqlDbType.NVarChar),
					new SqlParameter("@PI_FAQ", SqlDbType.NVarChar),
					new SqlParameter("@PI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Abbr", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Model", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Factory", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Memo", SqlDbType.NVarChar)};
            // Values are set by array position, so adding a parameter to the array shifts every
            // index after it. A C# null Value is treated as not supplied, and the command then
            // fails; DBNull.Value is what stores SQL NULL.
            parameters[0].Value = model.PI_HandCode;
            parameters[1].Value = model.PI_Type;
            parameters[2].Value = model.PI_Unit;
            parameters[3].Value = model.PI_Spec;
            parameters[4].Value = model.PI_PackageSpec;
            parameters[5].Value = model.PI_BuyPrice;
            parameters[6].Value = model.PI_BatchPrice;
            parameters[7].Value = model.PI_SupplyPrice;
            parameters[8].Value = model.PI_RetailPrice;
            parameters[9].Value = model.PI_CostPrice;
            parameters[10].Value = model.PI_StockBound;
            parameters[11].Value = model.PI_Stock;
            parameters[12].Value = model.PI_Discount;
            parameters[13].Value = model.PI_Specification;
            parameters[14].Value = model.PI_Technical;
            parameters[15].Value = model.PI_FAQ;
            parameters[16].Value = model.PI_Name;
            parameters[17].Value = model.PI_Abbr;
            parameters[18].Value = model.PI_Model;
            parameters[19].Value = model.PI_Factory;
            parameters[20].Value = model.PI_Memo;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Overwrites every column of the row matching model.PI_ProdID, so every field must be
        /// filled, not just the changed ones. Returns false when no row has that id.
        /// </summary>
        public bool Update(Ixtalix.Model.ProdInfo model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_ProdInfo set ");
            strSql.Append("PI_HandCode=@PI_HandCode,");
            strSql.Append("PI_Type=@PI_Type,");
            strSql.Append("PI_Unit=@PI_Unit,");
            strSql.Append("PI_Spec=@PI_Spec,");
            strSql.Append("PI_PackageSpec=@PI_PackageSpec,");
            strSql.Append("PI_BuyPrice=@PI_BuyPrice,");
            strSql.Append("PI_BatchPrice=@PI_BatchPrice,");
            strSql.Append("PI_SupplyPrice=@PI_SupplyPrice,");
            strSql.Append("PI_RetailPrice=@PI_RetailPrice,");
            strSql.Append("PI_CostPrice=@PI_CostPrice,");
            strSql.Append("PI_StockBound=@PI_StockBound,");
            strSql.Append("PI_Stock=@PI_Stock,");
            strSql.Append("PI_Discount=@PI_Discount,");
            strSql.Append("PI_Specification=@PI_Specification,");
            strSql.Append("PI_Technical=@PI_Technical,");
            strSql.Append("PI_FAQ=@PI_FAQ,");
            strSql.Append("PI_Name=@PI_Name,");
            strSql.Append("PI_Abbr=@PI_Abbr,");
            strSql.Append("PI_Model=@PI_Model,");
            strSql.Append("PI_Factory=@PI_Factory,");
            strSql.Append("PI_Memo=@PI_Memo");
            strSql.Append(" where PI_ProdID=@PI_ProdID");
            SqlParameter[] parameters = {
					new SqlParameter("@PI_HandCode", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Type", SqlDbType.Int,4),
					new SqlParameter("@PI_Unit", SqlDbType.Int,4),
					new SqlParameter("@PI_Spec", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_PackageSpec", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_BuyPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_BatchPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_SupplyPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_RetailPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_CostPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PI_StockBound", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Stock", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Discount", SqlDbType.NVarChar,50),
					new SqlParameter("@PI_Specification", SqlDbType.NVarChar),
					new SqlParameter("@PI_Technical", SqlDbType.NVarChar),
					new SqlParameter("@PI_FAQ", SqlDbType.NVarChar),
					new SqlParameter("@PI_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Abbr", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Model", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Factory", SqlDbType.NVarChar,100),
					new SqlParameter("@PI_Memo", SqlDbType.NVarChar),
					new SqlParameter("@PI_ProdID", SqlDbType.Int,4)};
            parameters[0].Value = model.PI_HandCode;
            parameters[1].Value = model.PI_Type;
            parameters[2].Value = model.PI_Unit;
            parameters[3].Value = model.PI_Spec;
            parameters[4].Value = model.PI_PackageSpec;
            parameters[5].Value = model.PI_BuyPrice;
            parameters[6].Value = model.PI_BatchPrice;
            parameters[7].Value = model.PI_SupplyPrice;
            parameters[8].Value = model.PI_RetailPrice;
            parameters[9].Value = model.PI_CostPrice;
            parameters[10].Value = model.PI_StockBound;
            parameters[11].Value = model.PI_Stock;
            parameters[12].Value = model.PI_Discount;
            parameters[13].Value = model.PI_Specification;
            parameters[14].Value = model.PI_Technical;
            parameters[15].Value = model.PI_FAQ;
            parameters[16].Value = model.PI_Name;
            parameters[17].Value = model.PI_Abbr;
            parameters[18].Value = model.PI_Model;
            parameters[19].Value = model.PI_Factory;
            parameters[20].Value = model.PI_Memo;
            // The key is the last parameter, matching its place after the SET list. It only
            // selects the row and is never written.
            parameters[21].Value = model.PI_ProdID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns true only if a row was removed, so a missing id gives false rather than an
        /// error.
        /// </summary>
        public bool Delete(int PI_ProdID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ProdInfo ");
            strSql.Append(" where PI_ProdID=@PI_ProdID");
            SqlParameter[] parameters = {
					new SqlParameter("@PI_ProdID", SqlDbType.Int,4)			};
            parameters[0].Value = PI_ProdID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// The argument is placed inside IN ( ) as text and must be a non-empty, comma-separated
        /// list of ids, such as "3,7,9". An empty string produces "in ()" and the statement fails.
        /// </summary>
        public bool DeleteList(string PI_ProdIDlist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_ProdInfo ");
            strSql.Append(" where PI_ProdID in (" + PI_ProdIDlist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches. Otherwise it maps the single row read with top 1.
        /// </summary>
        public Ixtalix.Model.ProdInfo GetModel(int PI_ProdID) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 PI_ProdID,PI_HandCode,PI_Type,PI_Unit,PI_Spec,PI_PackageSpec,PI_BuyPrice,PI_BatchPrice,PI_SupplyPrice,PI_RetailPrice,PI_CostPrice,PI_StockBound,PI_Stock,PI_Discount,PI_Specification,PI_Technical,PI_FAQ,PI_Name,PI_Abbr,PI_Model,PI_Factory,PI_Memo from TB_ProdInfo ");
            strSql.Append(" where PI_ProdID=@PI_ProdID");
            SqlParameter[] parameters = {
					new SqlParameter("@PI_ProdID", SqlDbType.Int,4)			};
            parameters[0].Value = PI_ProdID;

            Ixtalix.Model.ProdInfo model = new Ixtalix.Model.ProdInfo();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// A NULL column arrives as DBNull, not null. Its ToString() is "", so numeric fields keep
        /// the model's default and string fields become "". A column missing from the row throws
        /// instead of being skipped.
        /// </summary>
        public Ixtalix.Model.ProdInfo DataRowToModel(DataRow row) {
            Ixtalix.Model.ProdInfo model = new Ixtalix.Model.ProdInfo();
            if (row != null) {
                // Numbers go through text and back. A decimal such as 12.50 is formatted and
                // parsed with the same culture, so its value is kept.
                if (row["PI_ProdID"] != null && row["PI_ProdID"].ToString() != "") {
                    model.PI_ProdID = int.Parse(row["PI_ProdID"].ToString());
                }
                if (row["PI_HandCode"] != null) {
                    model.PI_HandCode = row["PI_HandCode"].ToString();
                }
                if (row["PI_Type"] != null && row["PI_Type"].ToString() != "") {
                    model.PI_Type = int.Parse(row["PI_Type"].ToString());
                }
                if (row["PI_Unit"] != null && row["PI_Unit"].ToString() != "") {
                    model.PI_Unit = int.Parse(row["PI_Unit"].ToString());
                }
                if (row["PI_Spec"] != null) {
                    model.PI_Spec = row["PI_Spec"].ToString();
                }
                if (row["PI_PackageSpec"] != null) {
                    model.PI_PackageSpec = row["PI_PackageSpec"].ToString();
                }
                if (row["PI_BuyPrice"] != null && row["PI_BuyPrice"].ToString() != "") {
                    model.PI_BuyPrice = decimal.Parse(row["PI_BuyPrice"].ToString());
                }
                if (row["PI_BatchPrice"] != null && row["PI_BatchPrice"].ToString() != "") {
                    model.PI_BatchPrice = decimal.Parse(row["PI_BatchPrice"].ToString());
                }
                if (row["PI_SupplyPrice"] != null && row["PI_SupplyPrice"].ToString() != "") {
                    model.PI_SupplyPrice = decimal.Parse(row["PI_SupplyPrice"].ToString());
                }
                if (row["PI_RetailPrice"] != null && row["PI_RetailPrice"].ToString() != "") {
                    model.PI_RetailPrice = decimal.Parse(row["PI_RetailPrice"].ToString());
                }
                if (row["PI_CostPrice"] != null && row["PI_CostPrice"].ToString() != "") {
                    model.PI_CostPrice = decimal.Parse(row["PI_CostPrice"].ToString());
                }
                if (row["PI_StockBound"] != null) {
                    model.PI_StockBound = row["PI_StockBound"].ToString();
                }
                if (row["PI_Stock"] != null) {
                    model.PI_Stock = row["PI_Stock"].ToString();
                }
                if (row["PI_Discount"] != null) {
                    model.PI_Discount = row["PI_Discount"].ToString();
                }
                if (row["PI_Specification"] != null) {
                    model.PI_Specification = row["PI_Specification"].ToString();
                }
                if (row["PI_Technical"] != null) {
                    model.PI_Technical = row["PI_Technical"].ToString();
                }
                if (row["PI_FAQ"] != null) {
                    model.PI_FAQ = row["PI_FAQ"].ToString();
                }
                if (row["PI_Name"] != null) {
                    model.PI_Name = row["PI_Name"].ToString();
                }
                if (row["PI_Abbr"] != null) {
                    model.PI_Abbr = row["PI_Abbr"].ToString();
                }
                if (row["PI_Model"] != null) {
                    model.PI_Model = row["PI_Model"].ToString();
                }
                if (row["PI_Factory"] != null) {
                    model.PI_Factory = row["PI_Factory"].ToString();
                }
                if (row["PI_Memo"] != null) {
                    model.PI_Memo = row["PI_Memo"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after WHERE exactly as given and must be a complete predicate. An
        /// empty or blank string returns every row, and null throws on Trim().
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select PI_ProdID,PI_HandCode,PI_Type,PI_Unit,PI_Spec,PI_PackageSpec,PI_BuyPrice,PI_BatchPrice,PI_SupplyPrice,PI_RetailPrice,PI_CostPrice,PI_StockBound,PI_Stock,PI_Discount,PI_Specification,PI_Technical,PI_FAQ,PI_Name,PI_Abbr,PI_Model,PI_Factory,PI_Memo ");
            strSql.Append(" FROM TB_ProdInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Top &lt;= 0 drops the TOP clause and returns all matching rows. filedOrder is always
        /// appended, so it must name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" PI_ProdID,PI_HandCode,PI_Type,PI_Unit,PI_Spec,PI_PackageSpec,PI_BuyPrice,PI_BatchPrice,PI_SupplyPrice,PI_RetailPrice,PI_CostPrice,PI_StockBound,PI_Stock,PI_Discount,PI_Specification,PI_Technical,PI_FAQ,PI_Name,PI_Abbr,PI_Model,PI_Factory,PI_Memo ");
            strSql.Append(" FROM TB_ProdInfo ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Counts rows matching strWhere, under the same rules as GetList. A null scalar is
        /// reported as 0.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_ProdInfo ");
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
        /// Returns rows numbered startIndex to endIndex inclusive, counted from 1 after strWhere is
        /// applied. For example, page 3 with 10 rows per page is startIndex 21 and endIndex 30.
        /// Each result row also carries a Row column.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby gets the prefix "T.", so its first column must be a TB_ProdInfo column.
            // Without an order, rows are numbered newest id first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.PI_ProdID desc");
            }
            strSql.Append(")AS Row, T.*  from TB_ProdInfo T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
