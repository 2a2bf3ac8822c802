/*
 * Holds one record's values as plain properties, each reading and writing its own private field
 * with no checks or conversion. The Serializable mark makes all six fields travel together when
 * the object is serialized.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// ActivityProjectDoc:实体类
	/// </summary>
	[Serializable]
	public class ActivityProjectDoc
	{
		/// <summary>
		/// Sets nothing, so ints start at 0, strings at null and APD_PublicDate at
		/// DateTime.MinValue until a caller assigns them.
		/// </summary>
		public ActivityProjectDoc()
		{}
		#region Model
		private int _apd_code;
		private int _apd_project;
		private string _apd_title;
		private int _apd_publicpsn;
		private DateTime _apd_publicdate;
		private string _apd_content;
		public int APD_Code
		{
			set{ _apd_code=value;}
			get{return _apd_code;}
		}
		public int APD_Project
		{
			set{ _apd_project=value;}
			get{return _apd_project;}
		}
		public string APD_Title
		{
			set{ _apd_title=value;}
			get{return _apd_title;}
		}
		public int APD_PublicPsn
		{
			set{ _apd_publicpsn=value;}
			get{return _apd_publicpsn;}
		}
		public DateTime APD_PublicDate
		{
			set{ _apd_publicdate=value;}
			get{return _apd_publicdate;}
		}
		public string APD_Content
		{
			set{ _apd_content=value;}
			get{return _apd_content;}
		}
		#endregion Model

	}
}
