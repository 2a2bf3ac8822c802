/*
 * Keeps two parallel groups of settings, one with the BD prefix and one with the GG prefix. Each
 * group is an ID, a Scret and a Key string plus an Enable value, and the properties pass every
 * value straight through.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// DailyLBSBaseInfo:实体类
	/// </summary>
	[Serializable]
	public class DailyLBSBaseInfo
	{
		public DailyLBSBaseInfo()
		{}
		#region Model
		private int _dlb_code;
		private string _dlb_bdid;
		private string _dlb_bdscret;
		private string _dlb_bdkey;
		/// <summary>
		/// Each Enable is an int? rather than a bool, so it can be null or any integer; this class
		/// neither interprets it nor checks it against the matching ID and key.
		/// </summary>
		private int? _dlb_bdenable;
		private string _dlb_ggid;
		private string _dlb_ggscret;
		private string _dlb_ggkey;
		private int? _dlb_ggenable;
		public int DLB_Code
		{
			set{ _dlb_code=value;}
			get{return _dlb_code;}
		}
		public string DLB_BDID
		{
			set{ _dlb_bdid=value;}
			get{return _dlb_bdid;}
		}
		public string DLB_BDScret
		{
			set{ _dlb_bdscret=value;}
			get{return _dlb_bdscret;}
		}
		public string DLB_BDKey
		{
			set{ _dlb_bdkey=value;}
			get{return _dlb_bdkey;}
		}
		public int? DLB_BDEnable
		{
			set{ _dlb_bdenable=value;}
			get{return _dlb_bdenable;}
		}
		public string DLB_GGID
		{
			set{ _dlb_ggid=value;}
			get{return _dlb_ggid;}
		}
		public string DLB_GGScret
		{
			set{ _dlb_ggscret=value;}
			get{return _dlb_ggscret;}
		}
		public string DLB_GGKey
		{
			set{ _dlb_ggkey=value;}
			get{return _dlb_ggkey;}
		}
		public int? DLB_GGEnable
		{
			set{ _dlb_ggenable=value;}
			get{return _dlb_ggenable;}
		}
		#endregion Model

	}
}
