/*
 * Ties one CPR_User, CPR_Customer and CPR_Product together under a CPR_Code. All four are plain
 * non-nullable ints, so an unset one reads 0 and can never be null.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// CustomerProductRange:实体类
	/// </summary>
	[Serializable]
	public class CustomerProductRange
	{
		public CustomerProductRange()
		{}
		#region Model
		private int _cpr_code;
		private int _cpr_user;
		private int _cpr_customer;
		private int _cpr_product;
		public int CPR_Code
		{
			set{ _cpr_code=value;}
			get{return _cpr_code;}
		}
		public int CPR_User
		{
			set{ _cpr_user=value;}
			get{return _cpr_user;}
		}
		public int CPR_Customer
		{
			set{ _cpr_customer=value;}
			get{return _cpr_customer;}
		}
		public int CPR_Product
		{
			set{ _cpr_product=value;}
			get{return _cpr_product;}
		}
		#endregion Model

	}
}
