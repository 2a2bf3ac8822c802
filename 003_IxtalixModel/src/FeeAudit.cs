/*
 * Records one audit on a fee bill: the bill number, the auditor, a date, an audit view string, a
 * status and an amount. Each is a non-nullable value or a string over a private field, in a
 * serializable class, so unset ints and the amount read 0 and the date reads DateTime.MinValue.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for FeeAudit.
	/// </summary>
	[Serializable]
	public class FeeAudit
	{	
#region Fields 
        /// <summary>
		/// FA_Code
        /// </summary>
		private int _fa_code;
		/// <summary>
		/// FA_BillCode
        /// </summary>
		private int _fa_billcode;
		/// <summary>
		/// FA_Auditor
        /// </summary>
		private int _fa_auditor;
		/// <summary>
		/// FA_AuditDate
        /// </summary>
		private DateTime _fa_auditdate;
		/// <summary>
		/// FA_AuditView
        /// </summary>
		private string _fa_auditview;
		/// <summary>
		/// FA_AuditStatus
        /// </summary>
		private int _fa_auditstatus;
		/// <summary>
		/// FA_Amount
        /// </summary>
		private decimal _fa_amount;
		
		
#endregion

#region Properties

        public FeeAudit()
        { }
        public int FA_Code
        {
            get { return _fa_code; }
            set { _fa_code = value; }
        }

        /// <summary>
        /// Links the audit to its bill by number only. Several audits may share one FA_BillCode,
        /// because nothing here enforces uniqueness.
        /// </summary>
        public int FA_BillCode
        {
            get { return _fa_billcode; }
            set { _fa_billcode = value; }
        }

        public int FA_Auditor
        {
            get { return _fa_auditor; }
            set { _fa_auditor = value; }
        }

        public DateTime FA_AuditDate
        {
            get { return _fa_auditdate; }
            set { _fa_auditdate = value; }
        }

        public string FA_AuditView
        {
            get { return _fa_auditview; }
            set { _fa_auditview = value; }
        }

        public int FA_AuditStatus
        {
            get { return _fa_auditstatus; }
            set { _fa_auditstatus = value; }
        }

        /// <summary>
        /// The audited amount is stored separately and is not checked against any bill total.
        /// </summary>
        public decimal FA_Amount
        {
            get { return _fa_amount; }
            set { _fa_amount = value; }
        }

        #endregion

    }
}
