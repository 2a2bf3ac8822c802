/*
 * Pairs one TN_Train value with one TN_NoticeSender value under a TN_Code, as three non-nullable
 * ints with no checks that read 0 until set.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// TrainNoticePerson:实体类
	/// </summary>
	[Serializable]
	public class TrainNoticePerson
	{
		public TrainNoticePerson()
		{}
		#region Model
		private int _tn_code;
		private int _tn_train;
		private int _tn_noticesender;
		public int TN_Code
		{
			set{ _tn_code=value;}
			get{return _tn_code;}
		}
		public int TN_Train
		{
			set{ _tn_train=value;}
			get{return _tn_train;}
		}
		public int TN_NoticeSender
		{
			set{ _tn_noticesender=value;}
			get{return _tn_noticesender;}
		}
		#endregion Model

	}
}
