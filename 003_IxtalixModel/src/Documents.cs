using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 文档
	/// </summary>
	[Serializable]
	public class Documents
	{
		public Documents()
		{}
		#region Model
		/// <summary>
		/// Dates here are non-nullable, so unset ones read as DateTime.MinValue rather than null.
		/// </summary>
		private int _doc_code;
		private string _doc_title;
		private string _doc_subject;
		private string _doc_tag;
		private int _doc_parent;
		private int _doc_isshare;
		private int _doc_sharerange;
		private int _doc_creator;
		private DateTime _doc_createdate;
		private int _doc_type;
		private int _doc_recommandlevel;
		private int _doc_isexpire;
		private DateTime _doc_timelimit;
		private int _doc_lastrevisor;
		private DateTime _doc_lastrevisedate;
		private string _doc_promotword;
		private string _doc_summary;
		private int? _doc_clicknum;
		/// <summary>
		/// 主键
		/// </summary>
		public int DOC_Code
		{
			set{ _doc_code=value;}
			get{return _doc_code;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string DOC_Title
		{
			set{ _doc_title=value;}
			get{return _doc_title;}
		}
		/// <summary>
		/// 主题词
		/// </summary>
		public string DOC_Subject
		{
			set{ _doc_subject=value;}
			get{return _doc_subject;}
		}
		/// <summary>
		/// 附加关键词
		/// </summary>
		public string DOC_Tag
		{
			set{ _doc_tag=value;}
			get{return _doc_tag;}
		}
		/// <summary>
		/// 文件夹编号
		/// </summary>
		public int DOC_Parent
		{
			set{ _doc_parent=value;}
			get{return _doc_parent;}
		}
		/// <summary>
		/// 是否共享
		/// </summary>
		public int DOC_IsShare
		{
			// Sharing is an int flag; DOC_ShareRange is only meaningful when sharing is on.
			set{ _doc_isshare=value;}
			get{return _doc_isshare;}
		}
		/// <summary>
		/// 共享范围类别（1：全员 2：角色 3：部门 44: 个人）
		/// </summary>
		public int DOC_ShareRange
		{
			// The documented range codes are 1, 2, 3 and 44, not 4; code that matches on the
			// individual range must use 44.
			set{ _doc_sharerange=value;}
			get{return _doc_sharerange;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public int DOC_Creator
		{
			set{ _doc_creator=value;}
			get{return _doc_creator;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime DOC_CreateDate
		{
			set{ _doc_createdate=value;}
			get{return _doc_createdate;}
		}
		/// <summary>
		/// 文档类型
		/// </summary>
		public int DOC_Type
		{
			set{ _doc_type=value;}
			get{return _doc_type;}
		}
		/// <summary>
		/// 推荐等级
		/// </summary>
		public int DOC_RecommandLevel
		{
			set{ _doc_recommandlevel=value;}
			get{return _doc_recommandlevel;}
		}
		/// <summary>
		/// 是否过期
		/// </summary>
		public int DOC_IsExpire
		{
			// The expiry flag is stored apart from DOC_TimeLimit, so the two can disagree unless
			// callers keep them in step.
			set{ _doc_isexpire=value;}
			get{return _doc_isexpire;}
		}
		/// <summary>
		/// 到期时间
		/// </summary>
		public DateTime DOC_TimeLimit
		{
			set{ _doc_timelimit=value;}
			get{return _doc_timelimit;}
		}
		/// <summary>
		/// 上次修订者
		/// </summary>
		public int DOC_LastRevisor
		{
			set{ _doc_lastrevisor=value;}
			get{return _doc_lastrevisor;}
		}
		/// <summary>
		/// 上次修订时间
		/// </summary>
		public DateTime DOC_LastReviseDate
		{
			set{ _doc_lastrevisedate=value;}
			get{return _doc_lastrevisedate;}
		}
		/// <summary>
		/// 主题词
		/// </summary>
		public string DOC_PromotWord
		{
			// DOC_PromotWord carries the same summary text as DOC_Subject, yet the two are
			// separate fields.
			set{ _doc_promotword=value;}
			get{return _doc_promotword;}
		}
		/// <summary>
		/// 文档摘要
		/// </summary>
		public string DOC_Summary
		{
			set{ _doc_summary=value;}
			get{return _doc_summary;}
		}
		/// <summary>
		/// 点击次数
		/// </summary>
		public int? DOC_ClickNum
		{
			set{ _doc_clicknum=value;}
			get{return _doc_clicknum;}
		}
		#endregion Model

	}
}
