/*
 * Holds one record tied to a task, with press department, person and date, item and request text,
 * urgency, a deadline, coordinating and responsible departments and persons, sign and finish
 * status, and a result. Every member except TP_Code is nullable or a string, so a partly filled
 * record can be kept with its gaps shown as null, while TP_Code reads 0 until set. Each property
 * only stores and returns its field, with no status transitions or checks across fields, and the
 * class is marked serializable.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for AssignPress.
	/// </summary>
	[Serializable]
	public class AssignPress
	{	
#region Fields 
        /// <summary>
		/// TP_Code
        /// </summary>
		private int _tp_code;
		/// <summary>
		/// TP_Task
        /// </summary>
		private Nullable<int> _tp_task;
		/// <summary>
		/// TP_PressDept
        /// </summary>
		private Nullable<int> _tp_pressdept;
		/// <summary>
		/// TP_PressPerson
        /// </summary>
		private Nullable<int> _tp_pressperson;
		/// <summary>
		/// TP_PressDate
        /// </summary>
		private Nullable<DateTime> _tp_pressdate;
		/// <summary>
		/// TP_PressItem
        /// </summary>
		private string _tp_pressitem;
		/// <summary>
		/// TP_PressRequest
        /// </summary>
		private string _tp_pressrequest;
		/// <summary>
		/// TP_UrgencyDegree
        /// </summary>
		private Nullable<int> _tp_urgencydegree;
		/// <summary>
		/// TP_RequestDL
        /// </summary>
		private Nullable<DateTime> _tp_requestdl;
		/// <summary>
		/// TP_CoordinateDept
        /// </summary>
		private Nullable<int> _tp_coordinatedept;
		/// <summary>
		/// TP_CoordinatePerson
        /// </summary>
		private Nullable<int> _tp_coordinateperson;
		/// <summary>
		/// TP_RespDept
        /// </summary>
		private Nullable<int> _tp_respdept;
		/// <summary>
		/// TP_RespPerson
        /// </summary>
		private Nullable<int> _tp_respperson;
		/// <summary>
		/// TP_SignStatus
        /// </summary>
		private Nullable<int> _tp_signstatus;
		/// <summary>
		/// TP_FinishStatus
        /// </summary>
		private Nullable<int> _tp_finishstatus;
		/// <summary>
		/// TP_Result
        /// </summary>
		private string _tp_result;
		
		
#endregion

#region Properties

        public AssignPress()
        { }
        public int TP_Code
        {
            get { return _tp_code; }
            set { _tp_code = value; }
        }

        /// <summary>
        /// Nullable, so a record can exist without a task. Check HasValue before reading .Value,
        /// which throws InvalidOperationException when the value is null.
        /// </summary>
        public Nullable<int> TP_Task
        {
            get { return _tp_task; }
            set { _tp_task = value; }
        }

        public Nullable<int> TP_PressDept
        {
            get { return _tp_pressdept; }
            set { _tp_pressdept = value; }
        }

        public Nullable<int> TP_PressPerson
        {
            get { return _tp_pressperson; }
            set { _tp_pressperson = value; }
        }

        public Nullable<DateTime> TP_PressDate
        {
            get { return _tp_pressdate; }
            set { _tp_pressdate = value; }
        }

        public string TP_PressItem
        {
            get { return _tp_pressitem; }
            set { _tp_pressitem = value; }
        }

        public string TP_PressRequest
        {
            get { return _tp_pressrequest; }
            set { _tp_pressrequest = value; }
        }

        /// <summary>
        /// Urgency, sign status and finish status are bare nullable ints. No range or set of
        /// allowed values is enforced here, so any int is stored.
        /// </summary>
        public Nullable<int> TP_UrgencyDegree
        {
            get { return _tp_urgencydegree; }
            set { _tp_urgencydegree = value; }
        }

        /// <summary>
        /// The deadline is not compared with TP_PressDate, so an earlier deadline is stored as
        /// given.
        /// </summary>
        public Nullable<DateTime> TP_RequestDL
        {
            get { return _tp_requestdl; }
            set { _tp_requestdl = value; }
        }

        public Nullable<int> TP_CoordinateDept
        {
            get { return _tp_coordinatedept; }
            set { _tp_coordinatedept = value; }
        }

        public Nullable<int> TP_CoordinatePerson
        {
            get { return _tp_coordinateperson; }
            set { _tp_coordinateperson = value; }
        }

        /// <summary>
        /// Each department and person pair is independent. Setting TP_RespPerson neither sets nor
        /// checks TP_RespDept, and the press and coordinate pairs work the same way.
        /// </summary>
        public Nullable<int> TP_RespDept
        {
            get { return _tp_respdept; }
            set { _tp_respdept = value; }
        }

        public Nullable<int> TP_RespPerson
        {
            get { return _tp_respperson; }
            set { _tp_respperson = value; }
        }

        public Nullable<int> TP_SignStatus
        {
            get { return _tp_signstatus; }
            set { _tp_signstatus = value; }
        }

        public Nullable<int> TP_FinishStatus
        {
            get { return _tp_finishstatus; }
            set { _tp_finishstatus = value; }
        }

        /// <summary>
        /// This result and the two other text members start null rather than empty.
        /// </summary>
        public string TP_Result
        {
            get { return _tp_result; }
            set { _tp_result = value; }
        }

        #endregion

    }
}
