/*
 * Holds one product's record. It stores an int product id, a manual code, optional type and unit
 * keys, packaging and specification text, five nullable prices and stock figures. It also keeps
 * descriptive text such as technical documents, FAQ, name, model and maker. Every property simply
 * reads or writes its field, and only the prices get a starting value.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类产品信息 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class ProdInfo
	{
		public ProdInfo()
		{}
        #region Model
        /// <summary>
        /// The product id is a non-nullable int, so it reads 0 until assigned; the manual code
        /// beside it is a separate free string.
        /// </summary>
        private int _pi_prodid;
        private string _pi_handcode;
        /// <summary>
        /// Type and unit are nullable ints, so null marks an unset category or unit while 0 remains
        /// a distinct stored value.
        /// </summary>
        private int? _pi_type;
        private int? _pi_unit;
        private string _pi_spec;
        private string _pi_packagespec;
        /// <summary>
        /// Each price starts at 0 rather than null, so a new instance reports 0 for all five prices
        /// until they are assigned. Assigning null still clears a price, so readers must handle
        /// both null and 0. No price is derived from another; changing the cost price leaves the
        /// retail price unchanged.
        /// </summary>
        private decimal? _pi_buyprice = 0;
        private decimal? _pi_batchprice = 0;
        private decimal? _pi_supplyprice = 0;
        private decimal? _pi_retailprice = 0;
        private decimal? _pi_costprice = 0;
        /// <summary>
        /// Stock bound and stock amount are strings, not numbers, so comparing stock against its
        /// bounds needs parsing first. This class does not fix the format of a bound, such as how a
        /// lower and upper limit are combined.
        /// </summary>
        private string _pi_stockbound;
        private string _pi_stock;
        /// <summary>
        /// The discount is free text, so it is never applied to any price field here.
        /// </summary>
        private string _pi_discount;
        /// <summary>
        /// Specification, technical document and FAQ are strings that this class holds without any
        /// length limit.
        /// </summary>
        private string _pi_specification;
        private string _pi_technical;
        private string _pi_faq;
        /// <summary>
        /// Name, abbreviation, model, factory and memo are independent strings; the abbreviation is
        /// not derived from the name.
        /// </summary>
        private string _pi_name;
        private string _pi_abbr;
        private string _pi_model;
        private string _pi_factory;
        private string _pi_memo;
        /// <summary>
        /// 产品ID
        /// </summary>
        public int PI_ProdID
        {
            set { _pi_prodid = value; }
            get { return _pi_prodid; }
        }
        /// <summary>
        /// 手工编码
        /// </summary>
        public string PI_HandCode
        {
            set { _pi_handcode = value; }
            get { return _pi_handcode; }
        }
        /// <summary>
        /// 产品类别
        /// </summary>
        public int? PI_Type
        {
            set { _pi_type = value; }
            get { return _pi_type; }
        }
        /// <summary>
        /// 主计量单位
        /// </summary>
        public int? PI_Unit
        {
            set { _pi_unit = value; }
            get { return _pi_unit; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string PI_Spec
        {
            set { _pi_spec = value; }
            get { return _pi_spec; }
        }
        /// <summary>
        /// 包装规格
        /// </summary>
        public string PI_PackageSpec
        {
            set { _pi_packagespec = value; }
            get { return _pi_packagespec; }
        }
        /// <summary>
        /// 参考进价
        /// </summary>
        public decimal? PI_BuyPrice
        {
            set { _pi_buyprice = value; }
            get { return _pi_buyprice; }
        }
        /// <summary>
        /// 批发价
        /// </summary>
        public decimal? PI_BatchPrice
        {
            set { _pi_batchprice = value; }
            get { return _pi_batchprice; }
        }
        /// <summary>
        /// 供货价
        /// </summary>
        public decimal? PI_SupplyPrice
        {
            set { _pi_supplyprice = value; }
            get { return _pi_supplyprice; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal? PI_RetailPrice
        {
            set { _pi_retailprice = value; }
            get { return _pi_retailprice; }
        }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal? PI_CostPrice
        {
            set { _pi_costprice = value; }
            get { return _pi_costprice; }
        }
        /// <summary>
        /// 库存上下限
        /// </summary>
        public string PI_StockBound
        {
            set { _pi_stockbound = value; }
            get { return _pi_stockbound; }
        }
        /// <summary>
        /// 库存量
        /// </summary>
        public string PI_Stock
        {
            set { _pi_stock = value; }
            get { return _pi_stock; }
        }
        /// <summary>
        /// 优惠政策
        /// </summary>
        public string PI_Discount
        {
            set { _pi_discount = value; }
            get { return _pi_discount; }
        }
        /// <summary>
        /// 详细规格
        /// </summary>
        public string PI_Specification
        {
            set { _pi_specification = value; }
            get { return _pi_specification; }
        }
        /// <summary>
        /// 技术文档
        /// </summary>
        public string PI_Technical
        {
            set { _pi_technical = value; }
            get { return _pi_technical; }
        }
        /// <summary>
        /// 常见问题（FAQ）
        /// </summary>
        public string PI_FAQ
        {
            set { _pi_faq = value; }
            get { return _pi_faq; }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PI_Name
        {
            set { _pi_name = value; }
            get { return _pi_name; }
        }
        /// <summary>
        /// 简称
        /// </summary>
        public string PI_Abbr
        {
            set { _pi_abbr = value; }
            get { return _pi_abbr; }
        }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string PI_Model
        {
            set { _pi_model = value; }
            get { return _pi_model; }
        }
        /// <summary>
        /// 厂家
        /// </summary>
        public string PI_Factory
        {
            set { _pi_factory = value; }
            get { return _pi_factory; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string PI_Memo
        {
            set { _pi_memo = value; }
            get { return _pi_memo; }
        }
        #endregion Model

	}
}
