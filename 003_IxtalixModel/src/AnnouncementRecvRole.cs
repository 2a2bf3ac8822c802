/*
 * Same shape as AnnouncementReceiver, with ARR_RecvRole where that class has a receiver;
 * properties store and return values unchanged, and unset ones read as 0.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 通知申接收人角色:AnnouncementRecvRole
	/// </summary>
	[Serializable]
	public class AnnouncementRecvRole
	{
		public AnnouncementRecvRole()
		{}
		#region Model
		private int _arr_code;
		private int _arr_announce;
		private int _arr_recvrole;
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
		public int ARR_RecvRole
		{
			set{ _arr_recvrole=value;}
			get{return _arr_recvrole;}
		}
		#endregion Model

	}
}
