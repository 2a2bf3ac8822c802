/*
 * Links one ASD_Announce value to one ASD_SignDept value under its own ASD_Code. All three are
 * plain ints that default to 0 when unset and are never checked.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// AnnouncementSigDept:实体类
	/// </summary>
	[Serializable]
	public class AnnouncementSigDept
	{
		public AnnouncementSigDept()
		{}
		#region Model
		private int _asd_code;
		private int _asd_announce;
		private int _asd_signdept;
		public int ASD_Code
		{
			set{ _asd_code=value;}
			get{return _asd_code;}
		}
		public int ASD_Announce
		{
			set{ _asd_announce=value;}
			get{return _asd_announce;}
		}
		public int ASD_SignDept
		{
			set{ _asd_signdept=value;}
			get{return _asd_signdept;}
		}
		#endregion Model

	}
}
