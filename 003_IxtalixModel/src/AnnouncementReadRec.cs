/*
 * Pairs an announcement code with a user code and a read time, as plain get/set properties with no
 * validation.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// AnnouncementReadRec:实体类
	/// </summary>
	[Serializable]
	public class AnnouncementReadRec
	{
		public AnnouncementReadRec()
		{}
		#region Model
		private int _arr_code;
		private int _arr_announce;
		private int _arr_user;
		/// <summary>
		/// Non-nullable, so a record built without it reads DateTime.MinValue, not null.
		/// </summary>
		private DateTime _arr_readdate;
		public int ARR_Code
		{
			set{ _arr_code=value;}
			get{return _arr_code;}
		}
		public int ARR_Announce
		{
			set{ _arr_announce=value;}
			get{return _arr_announce;}
		}
		public int ARR_User
		{
			set{ _arr_user=value;}
			get{return _arr_user;}
		}
		public DateTime ARR_ReadDate
		{
			set{ _arr_readdate=value;}
			get{return _arr_readdate;}
		}
		#endregion Model

	}
}
