using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类系统基础信息子表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class SysBaseDetail
	{
		/// <summary>
		/// Serializable entry in a lookup list, grouped by SBD_BaseID and ordered by SBD_Order.
		/// </summary>
		public SysBaseDetail()
		{}
		#region Model
		private int _sbd_detailcode;
		private int _sbd_baseid;
		private string _sbd_value;
		/// <summary>
		/// The usable flag is an int rather than a bool, so any value other than the expected codes
		/// is still accepted here.
		/// </summary>
		private int _sbd_useflag;
		/// <summary>
		/// Ordering is a plain int. Equal values give no defined order among entries.
		/// </summary>
		private int _sbd_order;
		/// <summary>
		/// 详细编号
		/// </summary>
		public int SBD_DetailCode
		{
			set{ _sbd_detailcode=value;}
			get{return _sbd_detailcode;}
		}
		/// <summary>
		/// 基础信息编号
		/// </summary>
		public int SBD_BaseID
		{
			set{ _sbd_baseid=value;}
			get{return _sbd_baseid;}
		}
		/// <summary>
		/// 标签
		/// </summary>
		public string SBD_Value
		{
			set{ _sbd_value=value;}
			get{return _sbd_value;}
		}
		/// <summary>
		/// 是可用
		/// </summary>
		public int SBD_UseFlag
		{
			set{ _sbd_useflag=value;}
			get{return _sbd_useflag;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int SBD_Order
		{
			set{ _sbd_order=value;}
			get{return _sbd_order;}
		}
		#endregion Model

	}
}
