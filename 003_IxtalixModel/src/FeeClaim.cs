/*
 * Holds one fee claim, with a claim date, a pay period given by start and end dates, an amount, a
 * cause and several int codes. Every value-typed member is non-nullable, so unset ones read 0, 0m
 * or DateTime.MinValue, and only FC_Cause can be null. The properties only hold values, and the
 * class is marked serializable.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for FeeClaim.
	/// </summary>
	[Serializable]
	public class FeeClaim
	{	
#region Fields 
        /// <summary>
		/// FC_Code
        /// </summary>
		private int _fc_code;
		/// <summary>
		/// FC_Date
        /// </summary>
		private DateTime _fc_date;
		/// <summary>
		/// FC_Person
        /// </summary>
		private int _fc_person;
		/// <summary>
		/// FC_PayStartDate
        /// </summary>
		private DateTime _fc_paystartdate;
		/// <summary>
		/// FC_PayEndDate
        /// </summary>
		private DateTime _fc_payenddate;
		/// <summary>
		/// FC_Amount
        /// </summary>
		private decimal _fc_amount;
		/// <summary>
		/// FC_Cause
        /// </summary>
		private string _fc_cause;
		/// <summary>
		/// FC_FeeType
        /// </summary>
		private int _fc_feetype;
		/// <summary>
		/// FC_Status
        /// </summary>
		private int _fc_status;
		/// <summary>
		/// FC_Filler
        /// </summary>
		private int _fc_filler;
		/// <summary>
		/// FC_FillDate
        /// </summary>
		private DateTime _fc_filldate;
		
		
#endregion

#region Properties

        public FeeClaim()
        { }
        public int FC_Code
        {
            get { return _fc_code; }
            set { _fc_code = value; }
        }

        public DateTime FC_Date
        {
            get { return _fc_date; }
            set { _fc_date = value; }
        }

        public int FC_Person
        {
            get { return _fc_person; }
            set { _fc_person = value; }
        }

        /// <summary>
        /// Start and end dates are independent, so an end date before the start date is stored as
        /// given.
        /// </summary>
        public DateTime FC_PayStartDate
        {
            get { return _fc_paystartdate; }
            set { _fc_paystartdate = value; }
        }

        public DateTime FC_PayEndDate
        {
            get { return _fc_payenddate; }
            set { _fc_payenddate = value; }
        }

        /// <summary>
        /// Not derived from the pay period: moving FC_PayEndDate a month later leaves FC_Amount
        /// unchanged.
        /// </summary>
        public decimal FC_Amount
        {
            get { return _fc_amount; }
            set { _fc_amount = value; }
        }

        public string FC_Cause
        {
            get { return _fc_cause; }
            set { _fc_cause = value; }
        }

        /// <summary>
        /// Fee type and status are bare ints, and no set of allowed values is enforced here.
        /// </summary>
        public int FC_FeeType
        {
            get { return _fc_feetype; }
            set { _fc_feetype = value; }
        }

        public int FC_Status
        {
            get { return _fc_status; }
            set { _fc_status = value; }
        }

        public int FC_Filler
        {
            get { return _fc_filler; }
            set { _fc_filler = value; }
        }

        /// <summary>
        /// FC_FillDate and FC_Date are separate, and neither is set automatically when an instance
        /// is created.
        /// </summary>
        public DateTime FC_FillDate
        {
            get { return _fc_filldate; }
            set { _fc_filldate = value; }
        }

        #endregion

    }
}
