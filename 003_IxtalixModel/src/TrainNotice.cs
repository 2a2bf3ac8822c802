/*
 * Holds one training notice with the same fields as ActivityNotice, using TN_Lesson where that
 * class has AN_Project, plus a title.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 培训通告表:TrainNotice
	/// </summary>
	[Serializable]
	public class TrainNotice
	{
		public TrainNotice()
		{}
		#region Model
		private int _tn_code;
		private int _tn_lesson;
		/// <summary>
		/// TN_NoticeWay accepts any int; nothing here restricts it to known values.
		/// </summary>
		private int _tn_noticeway;
		private DateTime _tn_noticedate;
		private int _tn_noticesender;
		private string _tn_content;
        /// <summary>
        /// The title is optional at this level: it reads null until set, and no other property
        /// falls back to it.
        /// </summary>
        private string _tn_title;
		public int TN_Code
		{
			set{ _tn_code=value;}
			get{return _tn_code;}
		}
		public int TN_Lesson
		{
			set{ _tn_lesson=value;}
			get{return _tn_lesson;}
		}
		public int TN_NoticeWay
		{
			set{ _tn_noticeway=value;}
			get{return _tn_noticeway;}
		}
		public DateTime TN_NoticeDate
		{
			set{ _tn_noticedate=value;}
			get{return _tn_noticedate;}
		}
		public int TN_NoticeSender
		{
			set{ _tn_noticesender=value;}
			get{return _tn_noticesender;}
		}
		public string TN_Content
		{
			set{ _tn_content=value;}
			get{return _tn_content;}
		}
        public string TN_Title
        {
            set { _tn_title = value; }
            get { return _tn_title; }
        }
		#endregion Model

	}
}
