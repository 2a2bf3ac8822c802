/*
 * Serializable pair of an int code and a string content; BRC_Content is null until assigned, so
 * callers reading it should expect null.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 工作通报日-周-月-季度-年报_内容:BulletinReportContent
	/// </summary>
	[Serializable]
	public class BulletinReportContent
	{
		public BulletinReportContent()
		{}
		#region Model
		private int _brc_code;
		private string _brc_content;
		public int BRC_Code
		{
			set{ _brc_code=value;}
			get{return _brc_code;}
		}
		public string BRC_Content
		{
			set{ _brc_content=value;}
			get{return _brc_content;}
		}
		#endregion Model

	}
}
