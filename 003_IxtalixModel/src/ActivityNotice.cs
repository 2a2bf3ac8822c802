/*
 * Holds one notice's values in a serializable object with six private fields; each field is read
 * and written only through its matching public property, with no checks or conversion.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 活动通告表:ActivityNotice
	/// </summary>
	[Serializable]
	public class ActivityNotice
	{
		public ActivityNotice()
		{}
		#region Model
		private int _an_code;
		private int _an_project;
		private int _an_noticeway;
		/// <summary>
		/// Stays DateTime.MinValue until assigned, so a new instance carries that value rather than
		/// an empty date.
		/// </summary>
		private DateTime _an_noticedate;
		private int _an_noticesender;
		private string _an_content;
		public int AN_Code
		{
			set{ _an_code=value;}
			get{return _an_code;}
		}
		public int AN_Project
		{
			set{ _an_project=value;}
			get{return _an_project;}
		}
		public int AN_NoticeWay
		{
			set{ _an_noticeway=value;}
			get{return _an_noticeway;}
		}
		public DateTime AN_NoticeDate
		{
			set{ _an_noticedate=value;}
			get{return _an_noticedate;}
		}
		public int AN_NoticeSender
		{
			set{ _an_noticesender=value;}
			get{return _an_noticesender;}
		}
		public string AN_Content
		{
			set{ _an_content=value;}
			get{return _an_content;}
		}
		#endregion Model

	}
}
