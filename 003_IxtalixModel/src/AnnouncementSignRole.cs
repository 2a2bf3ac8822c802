/*
 * Joins an ASR_Announce value to an ASR_SignRole value under an ASR_Code. The three ints are plain
 * get/set pairs that default to 0 and carry no checks.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// AnnouncementSignRole:实体类
	/// </summary>
	[Serializable]
	public class AnnouncementSignRole
	{
		public AnnouncementSignRole()
		{}
		#region Model
		private int _asr_code;
		private int _asr_announce;
		private int _asr_signrole;
		public int ASR_Code
		{
			set{ _asr_code=value;}
			get{return _asr_code;}
		}
		public int ASR_Announce
		{
			set{ _asr_announce=value;}
			get{return _asr_announce;}
		}
		public int ASR_SignRole
		{
			set{ _asr_signrole=value;}
			get{return _asr_signrole;}
		}
		#endregion Model

	}
}
