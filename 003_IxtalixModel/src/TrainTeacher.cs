/*
 * Keeps one trainer's details: an int code, a name, TT_Overover, a nullable sex code, TT_HP,
 * TT_Tele and a memo.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 培训讲师表:TrainTeacher
	/// </summary>
	[Serializable]
	public class TrainTeacher
	{
		public TrainTeacher()
		{}
		#region Model
		private int _tt_code;
		private string _tt_name;
		private string _tt_overover;
		/// <summary>
		/// Nullable int, so "not given" is null; this class maps no numbers to meanings.
		/// </summary>
		private int? _tt_sex;
		/// <summary>
		/// Contact values are strings, so leading zeros and symbols are kept as entered.
		/// </summary>
		private string _tt_hp;
		private string _tt_tele;
		private string _tt_memo;
		public int TT_Code
		{
			set{ _tt_code=value;}
			get{return _tt_code;}
		}
		public string TT_Name
		{
			set{ _tt_name=value;}
			get{return _tt_name;}
		}
		public string TT_Overover
		{
			set{ _tt_overover=value;}
			get{return _tt_overover;}
		}
		public int? TT_Sex
		{
			set{ _tt_sex=value;}
			get{return _tt_sex;}
		}
		public string TT_HP
		{
			set{ _tt_hp=value;}
			get{return _tt_hp;}
		}
		public string TT_Tele
		{
			set{ _tt_tele=value;}
			get{return _tt_tele;}
		}
		public string TT_Memo
		{
			set{ _tt_memo=value;}
			get{return _tt_memo;}
		}
		#endregion Model

	}
}
