/*
 * Serializable trio of integers with pass-through properties; nothing checks that AR_Announce or
 * AR_Receiver match any other instance, and unset values read as 0.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 通知申接收人:AnnouncementReceiver
	/// </summary>
	[Serializable]
	public class AnnouncementReceiver
	{
		public AnnouncementReceiver()
		{}
		#region Model
		private int _ar_code;
		private int _ar_announce;
		private int _ar_receiver;
		public int AR_Code
		{
			set{ _ar_code=value;}
			get{return _ar_code;}
		}
		public int AR_Announce
		{
			set{ _ar_announce=value;}
			get{return _ar_announce;}
		}
		public int AR_Receiver
		{
			set{ _ar_receiver=value;}
			get{return _ar_receiver;}
		}
		#endregion Model

	}
}
