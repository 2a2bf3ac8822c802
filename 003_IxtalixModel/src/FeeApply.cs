/*
 * Holds one fee application in a serializable class whose properties only store and return their
 * fields. Date, person, amount, use time, status, filler and fill date are non-nullable, so unset
 * ones read 0, 0m or DateTime.MinValue, values that cannot be told apart from real ones. Guarantor
 * and repayment date are nullable and can stay unset.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for FeeApply.
	/// </summary>
	[Serializable]
	public class FeeApply
	{	
#region Fields 
        /// <summary>
		/// FA_Code
        /// </summary>
		private int _fa_code;
		/// <summary>
		/// FA_Date
        /// </summary>
		private DateTime _fa_date;
		/// <summary>
		/// FA_Person
        /// </summary>
		private int _fa_person;
		/// <summary>
		/// FA_Amount
        /// </summary>
		private decimal _fa_amount;
		/// <summary>
		/// FA_UseTime
        /// </summary>
		private int _fa_usetime;
		/// <summary>
		/// FA_Status
        /// </summary>
		private int _fa_status;
		/// <summary>
		/// FA_Filler
        /// </summary>
		private int _fa_filler;
		/// <summary>
		/// FA_FillDate
        /// </summary>
		private DateTime _fa_filldate;
		/// <summary>
		/// FA_Cause
        /// </summary>
		private string _fa_cause;
		/// <summary>
		/// FA_Guarantor
        /// </summary>
		private Nullable<int> _fa_guarantor;
		/// <summary>
		/// FA_RepayDate
        /// </summary>
		private Nullable<DateTime> _fa_repaydate;
		
		
#endregion

#region Properties

        public FeeApply()
        { }
        public int FA_Code
        {
            get { return _fa_code; }
            set { _fa_code = value; }
        }

        public DateTime FA_Date
        {
            get { return _fa_date; }
            set { _fa_date = value; }
        }

        public int FA_Person
        {
            get { return _fa_person; }
            set { _fa_person = value; }
        }

        /// <summary>
        /// A decimal, so amounts keep exact base-10 cents. Negative values are accepted, because no
        /// setter checks the range.
        /// </summary>
        public decimal FA_Amount
        {
            get { return _fa_amount; }
            set { _fa_amount = value; }
        }

        public int FA_UseTime
        {
            get { return _fa_usetime; }
            set { _fa_usetime = value; }
        }

        /// <summary>
        /// Status is a bare int, and no set of allowed values is enforced here.
        /// </summary>
        public int FA_Status
        {
            get { return _fa_status; }
            set { _fa_status = value; }
        }

        public int FA_Filler
        {
            get { return _fa_filler; }
            set { _fa_filler = value; }
        }

        public DateTime FA_FillDate
        {
            get { return _fa_filldate; }
            set { _fa_filldate = value; }
        }

        public string FA_Cause
        {
            get { return _fa_cause; }
            set { _fa_cause = value; }
        }

        /// <summary>
        /// Null lets an application exist without a guarantor. Read it with HasValue or
        /// GetValueOrDefault, because .Value throws InvalidOperationException when the value is
        /// null.
        /// </summary>
        public Nullable<int> FA_Guarantor
        {
            get { return _fa_guarantor; }
            set { _fa_guarantor = value; }
        }

        /// <summary>
        /// Not compared with FA_Date, so a repayment date before the application date is stored as
        /// given.
        /// </summary>
        public Nullable<DateTime> FA_RepayDate
        {
            get { return _fa_repaydate; }
            set { _fa_repaydate = value; }
        }

        #endregion

    }
}
