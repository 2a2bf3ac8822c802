/*
 * Carries one discussion entry as a serializable property bag: a numeric code, the numeric project
 * and maker keys, a posting time and the text, each stored without checks.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类拓展计划项目讨论表 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class ActivityProjectDiscuss
	{
		public ActivityProjectDiscuss()
		{}
		#region Model
		private int _apd_code;
		private int _apd_project;
		private int _apd_maker;
		/// <summary>
		/// The posting time is a non-nullable DateTime, so an entry whose time was never set
		/// carries DateTime.MinValue instead of null.
		/// </summary>
		private DateTime _apd_makedate;
		private string _apd_content;
		/// <summary>
		/// 系统唯一编号
		/// </summary>
		public int APD_Code
		{
			set{ _apd_code=value;}
			get{return _apd_code;}
		}
		/// <summary>
		/// 讨论所属文档ID
		/// </summary>
		public int APD_Project
		{
			set{ _apd_project=value;}
			get{return _apd_project;}
		}
		/// <summary>
		/// 发布讨论人
		/// </summary>
		public int APD_Maker
		{
			set{ _apd_maker=value;}
			get{return _apd_maker;}
		}
		/// <summary>
		/// 发布时间
		/// </summary>
		public DateTime APD_MakeDate
		{
			set{ _apd_makedate=value;}
			get{return _apd_makedate;}
		}
		/// <summary>
		/// 讨论内容
		/// </summary>
		public string APD_Content
		{
			set{ _apd_content=value;}
			get{return _apd_content;}
		}
		#endregion Model

	}
}
