/*
 * Carries three integers in a serializable object; each get/set property stores whatever is
 * assigned, including zero or negative values.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 活动项目投票表:ActivityVote
	/// </summary>
	[Serializable]
	public class ActivityVote
	{
		public ActivityVote()
		{}
		#region Model
		private int _av_code;
		private int _av_project;
		private int _av_tickets;
		public int AV_Code
		{
			set{ _av_code=value;}
			get{return _av_code;}
		}
		public int AV_Project
		{
			set{ _av_project=value;}
			get{return _av_project;}
		}
		public int AV_Tickets
		{
			set{ _av_tickets=value;}
			get{return _av_tickets;}
		}
		#endregion Model

	}
}
