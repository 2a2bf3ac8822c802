/*
 * Carries one announcement's data as properties over private fields, with no logic of its own:
 * callers set and read values directly, and nothing checks them against each other. Some values
 * use non-nullable types, while optional ones use int? or string, so an unset optional reads as
 * null rather than 0. The Serializable mark makes every private field part of a serialized copy.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// Announcement:实体类
	/// </summary>
	[Serializable]
	public class Announcement
	{
		/// <summary>
		/// Assigns nothing, so AN_StartDate, AN_ExpDate and AN_MakeDate stay at DateTime.MinValue,
		/// and AN_Code, AN_Type and AN_Maker stay at 0, until set.
		/// </summary>
		public Announcement()
		{}
		#region Model
		private int _an_code;
		private string _an_title;
		private int _an_type;
		private string _an_fileno;
		private int? _an_seq;
		private int? _an_cttemplate;
		private string _an_content;
		/// <summary>
		/// Nothing here keeps AN_ExpDate on or after AN_StartDate; either date is accepted on its
		/// own.
		/// </summary>
		private DateTime _an_startdate;
		private DateTime _an_expdate;
		/// <summary>
		/// The flag fields from here through _an_issmsnotice are int? rather than bool, so each can
		/// hold null, 0, 1 or any other integer; no range is enforced in this class.
		/// </summary>
		private int? _an_isaudit;
		private int? _an_issign;
		private int? _an_issettop;
		private int? _an_settopdays;
		private int? _an_isallperson;
		private int? _an_ismailnotice;
		private int? _an_ispapernotice;
		private int? _an_issmsnotice;
		/// <summary>
		/// Each notice text is stored apart from its matching Is...Notice flag, so setting a text
		/// does not set the flag, and clearing the flag does not clear the text.
		/// </summary>
		private string _an_mailnoticetext;
		private string _an_papernoticetext;
		private string _an_smsnoticetext;
		private int _an_maker;
		private int? _an_makedept;
		private DateTime _an_makedate;
		private int? _an_pagecount;
		public int AN_Code
		{
			set{ _an_code=value;}
			get{return _an_code;}
		}
		public string AN_Title
		{
			set{ _an_title=value;}
			get{return _an_title;}
		}
		public int AN_Type
		{
			set{ _an_type=value;}
			get{return _an_type;}
		}
		public string AN_FileNo
		{
			set{ _an_fileno=value;}
			get{return _an_fileno;}
		}
		public int? AN_Seq
		{
			set{ _an_seq=value;}
			get{return _an_seq;}
		}
		public int? AN_CtTemplate
		{
			set{ _an_cttemplate=value;}
			get{return _an_cttemplate;}
		}
		public string AN_Content
		{
			set{ _an_content=value;}
			get{return _an_content;}
		}
		public DateTime AN_StartDate
		{
			set{ _an_startdate=value;}
			get{return _an_startdate;}
		}
		public DateTime AN_ExpDate
		{
			set{ _an_expdate=value;}
			get{return _an_expdate;}
		}
		public int? AN_IsAudit
		{
			set{ _an_isaudit=value;}
			get{return _an_isaudit;}
		}
		public int? AN_IsSign
		{
			set{ _an_issign=value;}
			get{return _an_issign;}
		}
		public int? AN_IsSetTop
		{
			set{ _an_issettop=value;}
			get{return _an_issettop;}
		}
		public int? AN_SetTopDays
		{
			set{ _an_settopdays=value;}
			get{return _an_settopdays;}
		}
		public int? AN_IsAllPerson
		{
			set{ _an_isallperson=value;}
			get{return _an_isallperson;}
		}
		public int? AN_IsMailNotice
		{
			set{ _an_ismailnotice=value;}
			get{return _an_ismailnotice;}
		}
		public int? AN_IsPaperNotice
		{
			set{ _an_ispapernotice=value;}
			get{return _an_ispapernotice;}
		}
		public int? AN_IsSMSNotice
		{
			set{ _an_issmsnotice=value;}
			get{return _an_issmsnotice;}
		}
		public string AN_MailNoticeText
		{
			set{ _an_mailnoticetext=value;}
			get{return _an_mailnoticetext;}
		}
		public string AN_PaperNoticeText
		{
			set{ _an_papernoticetext=value;}
			get{return _an_papernoticetext;}
		}
		public string AN_SMSNoticeText
		{
			set{ _an_smsnoticetext=value;}
			get{return _an_smsnoticetext;}
		}
		public int AN_Maker
		{
			set{ _an_maker=value;}
			get{return _an_maker;}
		}
		public int? AN_MakeDept
		{
			set{ _an_makedept=value;}
			get{return _an_makedept;}
		}
		public DateTime AN_MakeDate
		{
			set{ _an_makedate=value;}
			get{return _an_makedate;}
		}
		public int? AN_PageCount
		{
			set{ _an_pagecount=value;}
			get{return _an_pagecount;}
		}
		#endregion Model

	}
}
