/*
 * Stores one review of the item given by BRR_Bulletin: a score flag, grade, score, status, scorer,
 * date, percentage and remarks, all optional and each set independently.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// BulletinReportReview:实体类
	/// </summary>
	[Serializable]
	public class BulletinReportReview
	{
		public BulletinReportReview()
		{}
		#region Model
		private int _brr_code;
		private int _brr_bulletin;
		/// <summary>
		/// BRR_IsScore is an int? rather than a bool, and nothing here ties it to whether BRR_Score
		/// or the other score fields are filled in.
		/// </summary>
		private int? _brr_isscore;
		private int? _brr_scoregrade;
		private int? _brr_score;
		private int? _brr_scorestatus;
		private int? _brr_scorer;
		private DateTime? _brr_scoredate;
		/// <summary>
		/// A decimal?, so it keeps exact base-10 fractions; it is stored as given and never
		/// computed from BRR_Score here.
		/// </summary>
		private decimal? _brr_scoreprecent;
		private string _brr_scoreinfo;
		public int BRR_Code
		{
			set{ _brr_code=value;}
			get{return _brr_code;}
		}
		public int BRR_Bulletin
		{
			set{ _brr_bulletin=value;}
			get{return _brr_bulletin;}
		}
		public int? BRR_IsScore
		{
			set{ _brr_isscore=value;}
			get{return _brr_isscore;}
		}
		public int? BRR_ScoreGrade
		{
			set{ _brr_scoregrade=value;}
			get{return _brr_scoregrade;}
		}
		public int? BRR_Score
		{
			set{ _brr_score=value;}
			get{return _brr_score;}
		}
		public int? BRR_ScoreStatus
		{
			set{ _brr_scorestatus=value;}
			get{return _brr_scorestatus;}
		}
		public int? BRR_Scorer
		{
			set{ _brr_scorer=value;}
			get{return _brr_scorer;}
		}
		public DateTime? BRR_ScoreDate
		{
			set{ _brr_scoredate=value;}
			get{return _brr_scoredate;}
		}
		public decimal? BRR_ScorePrecent
		{
			set{ _brr_scoreprecent=value;}
			get{return _brr_scoreprecent;}
		}
		public string BRR_ScoreInfo
		{
			set{ _brr_scoreinfo=value;}
			get{return _brr_scoreinfo;}
		}
		#endregion Model

	}
}
