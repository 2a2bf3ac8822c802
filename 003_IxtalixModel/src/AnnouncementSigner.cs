/*
 * Records one AS_Signer against one AS_Announce under an AS_Code, as three unchecked int
 * properties that stay at 0 until a caller assigns them.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// AnnouncementSigner:实体类
	/// </summary>
	[Serializable]
	public class AnnouncementSigner
	{
		public AnnouncementSigner()
		{}
		#region Model
		private int _as_code;
		private int _as_announce;
		private int _as_signer;
		public int AS_Code
		{
			set{ _as_code=value;}
			get{return _as_code;}
		}
		public int AS_Announce
		{
			set{ _as_announce=value;}
			get{return _as_announce;}
		}
		public int AS_Signer
		{
			set{ _as_signer=value;}
			get{return _as_signer;}
		}
		#endregion Model

	}
}
