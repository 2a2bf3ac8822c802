/*
 * Holds one sale line in a serializable object: integer codes, a decimal quantity, price and
 * amount, and two DateTime values, each behind a pass-through property.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 客户单位销售记录表:CustomerOrgSales
	/// </summary>
	[Serializable]
	public class CustomerOrgSales
	{
		public CustomerOrgSales()
		{}
		#region Model
		private int _cos_code;
		private int _cos_prodno;
		private int _cos_organize;
		private decimal _cos_salequan;
		private decimal _cos_price;
		/// <summary>
		/// Not derived from quantity and price: setting COS_SaleQuan to 3 and COS_Price to 2.50
		/// leaves COS_Amount at 0 until it is assigned, so callers must keep the three consistent.
		/// </summary>
		private decimal _cos_amount;
		private DateTime _cos_saledate;
		private int _cos_sales;
		private int _cos_maker;
		/// <summary>
		/// Both dates are non-nullable and read as DateTime.MinValue when never set.
		/// </summary>
		private DateTime _cos_makedate;
		public int COS_Code
		{
			set{ _cos_code=value;}
			get{return _cos_code;}
		}
		public int COS_ProdNo
		{
			set{ _cos_prodno=value;}
			get{return _cos_prodno;}
		}
		public int COS_Organize
		{
			set{ _cos_organize=value;}
			get{return _cos_organize;}
		}
		public decimal COS_SaleQuan
		{
			set{ _cos_salequan=value;}
			get{return _cos_salequan;}
		}
		public decimal COS_Price
		{
			set{ _cos_price=value;}
			get{return _cos_price;}
		}
		public decimal COS_Amount
		{
			set{ _cos_amount=value;}
			get{return _cos_amount;}
		}
		public DateTime COS_SaleDate
		{
			set{ _cos_saledate=value;}
			get{return _cos_saledate;}
		}
		public int COS_Sales
		{
			set{ _cos_sales=value;}
			get{return _cos_sales;}
		}
		public int COS_Maker
		{
			set{ _cos_maker=value;}
			get{return _cos_maker;}
		}
		public DateTime COS_MakeDate
		{
			set{ _cos_makedate=value;}
			get{return _cos_makedate;}
		}
		#endregion Model

	}
}
