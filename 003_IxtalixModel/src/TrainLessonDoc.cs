/*
 * Keeps one lesson attachment: a code, TLA_Lesson, a title, the publishing person, a publish date
 * and the content, each behind a pass-through property.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 培训课程附件:TrainLessonDoc
	/// </summary>
	[Serializable]
	public class TrainLessonDoc
	{
		public TrainLessonDoc()
		{}
		#region Model
		private int _tla_code;
		private int _tla_lesson;
		private string _tla_title;
		private int _tla_publicpsn;
		/// <summary>
		/// Non-nullable, so an attachment never given a date reads as DateTime.MinValue rather than
		/// null.
		/// </summary>
		private DateTime _tla_publicdate;
		/// <summary>
		/// Content is held as one in-memory string; no size limit applies here.
		/// </summary>
		private string _tla_content;
		public int TLA_Code
		{
			set{ _tla_code=value;}
			get{return _tla_code;}
		}
		public int TLA_Lesson
		{
			set{ _tla_lesson=value;}
			get{return _tla_lesson;}
		}
		public string TLA_Title
		{
			set{ _tla_title=value;}
			get{return _tla_title;}
		}
		public int TLA_PublicPsn
		{
			set{ _tla_publicpsn=value;}
			get{return _tla_publicpsn;}
		}
		public DateTime TLA_PublicDate
		{
			set{ _tla_publicdate=value;}
			get{return _tla_publicdate;}
		}
		public string TLA_Content
		{
			set{ _tla_content=value;}
			get{return _tla_content;}
		}
		#endregion Model

	}
}
