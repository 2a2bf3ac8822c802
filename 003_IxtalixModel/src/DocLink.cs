/*
 * Holds one link attached to the record named by DL_Doc, with the link text, a display name and a
 * memo stored as given.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// DocLink:实体类
	/// </summary>
	[Serializable]
	public class DocLink
	{
		public DocLink()
		{}
		#region Model
		private int _dl_code;
		private int _dl_doc;
		/// <summary>
		/// DL_Link is a plain string, and nothing here checks its format.
		/// </summary>
		private string _dl_link;
		private string _dl_name;
		private string _dl_memo;
		public int DL_Code
		{
			set{ _dl_code=value;}
			get{return _dl_code;}
		}
		public int DL_Doc
		{
			set{ _dl_doc=value;}
			get{return _dl_doc;}
		}
		public string DL_Link
		{
			set{ _dl_link=value;}
			get{return _dl_link;}
		}
		public string DL_Name
		{
			set{ _dl_name=value;}
			get{return _dl_name;}
		}
		public string DL_Memo
		{
			set{ _dl_memo=value;}
			get{return _dl_memo;}
		}
		#endregion Model

	}
}
