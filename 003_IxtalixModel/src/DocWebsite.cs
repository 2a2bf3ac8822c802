using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类站点表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class DocWebsite
	{
		/// <summary>
		/// Serializable bookmarked website. All int and DateTime fields are non-nullable, so unset
		/// values read as 0 or DateTime.MinValue.
		/// </summary>
		public DocWebsite()
		{}
		#region Model
		private int _dw_code;
		private string _dw_site;
		private string _dw_name;
		private string _dw_tag;
		/// <summary>
		/// The parent folder ID. A value of 0 is indistinguishable from not set.
		/// </summary>
		private int _dw_parent;
		/// <summary>
		/// The sharing flag and the sharing range are separate ints. The range only matters when
		/// sharing is on.
		/// </summary>
		private int _dw_isshare;
		private int _dw_sharerange;
		private int _dw_creator;
		private DateTime _dw_createdate;
		/// <summary>
		/// The recommendation level is an int. Its range is not checked here.
		/// </summary>
		private int _dw_recommandlevel;
		private string _dw_promotword;
		private string _dw_memo;
		/// <summary>
		/// 系统自动编号
		/// </summary>
		public int DW_Code
		{
			set{ _dw_code=value;}
			get{return _dw_code;}
		}
		/// <summary>
		/// 站点地址
		/// </summary>
		public string DW_Site
		{
			set{ _dw_site=value;}
			get{return _dw_site;}
		}
		/// <summary>
		/// 网站名称
		/// </summary>
		public string DW_Name
		{
			set{ _dw_name=value;}
			get{return _dw_name;}
		}
		/// <summary>
		/// 标签
		/// </summary>
		public string DW_Tag
		{
			set{ _dw_tag=value;}
			get{return _dw_tag;}
		}
		/// <summary>
		/// 归属目录
		/// </summary>
		public int DW_Parent
		{
			set{ _dw_parent=value;}
			get{return _dw_parent;}
		}
		/// <summary>
		/// 是共享
		/// </summary>
		public int DW_IsShare
		{
			set{ _dw_isshare=value;}
			get{return _dw_isshare;}
		}
		/// <summary>
		/// 是共享范围
		/// </summary>
		public int DW_ShareRange
		{
			set{ _dw_sharerange=value;}
			get{return _dw_sharerange;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public int DW_Creator
		{
			set{ _dw_creator=value;}
			get{return _dw_creator;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime DW_CreateDate
		{
			set{ _dw_createdate=value;}
			get{return _dw_createdate;}
		}
		/// <summary>
		/// 推荐星级
		/// </summary>
		public int DW_RecommandLevel
		{
			set{ _dw_recommandlevel=value;}
			get{return _dw_recommandlevel;}
		}
		/// <summary>
		/// 推荐语
		/// </summary>
		public string DW_PromotWord
		{
			set{ _dw_promotword=value;}
			get{return _dw_promotword;}
		}
		/// <summary>
		/// 说明
		/// </summary>
		public string DW_Memo
		{
			set{ _dw_memo=value;}
			get{return _dw_memo;}
		}
		#endregion Model

	}
}
