using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类学习课件讨论表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TrainLessonDiscuss
	{
		/// <summary>
		/// Serializable discussion post on a training lesson. It has the same shape as
		/// ActivityProjectDiscuss.
		/// </summary>
		public TrainLessonDiscuss()
		{}
		#region Model
		private int _tld_code;
		/// <summary>
		/// The lesson ID the post belongs to.
		/// </summary>
		private int _tld_lesson;
		private int _tld_maker;
		/// <summary>
		/// The post time is non-nullable, so it reads as DateTime.MinValue if it is never set.
		/// </summary>
		private DateTime _tld_makedate;
		private string _tld_content;
		/// <summary>
		/// 系统唯一编号
		/// </summary>
		public int TLD_Code
		{
			set{ _tld_code=value;}
			get{return _tld_code;}
		}
		/// <summary>
		/// 讨论所属文档ID
		/// </summary>
		public int TLD_Lesson
		{
			set{ _tld_lesson=value;}
			get{return _tld_lesson;}
		}
		/// <summary>
		/// 发布讨论人
		/// </summary>
		public int TLD_Maker
		{
			set{ _tld_maker=value;}
			get{return _tld_maker;}
		}
		/// <summary>
		/// 发布时间
		/// </summary>
		public DateTime TLD_MakeDate
		{
			set{ _tld_makedate=value;}
			get{return _tld_makedate;}
		}
		/// <summary>
		/// 讨论内容
		/// </summary>
		public string TLD_Content
		{
			set{ _tld_content=value;}
			get{return _tld_content;}
		}
		#endregion Model

	}
}
