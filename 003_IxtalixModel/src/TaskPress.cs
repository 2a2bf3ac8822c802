/*
 * Serializable record of a TP_Task number plus departments, people, a date, two texts, an urgency
 * value, TP_RequestDL, sign and finish statuses and a result. TP_Code is the only non-nullable
 * number. Every other number and date is nullable, so a newly built instance reads null for all of
 * them. Callers can test HasValue to see which were filled. The properties store and return their
 * fields unchanged.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class TaskPress
    {
        private int _tp_code;
        private int? _tp_task;
        private int? _tp_pressdept;
        private int? _tp_pressperson;
        private DateTime? _tp_pressdate;
        private string _tp_pressitem;
        private string _tp_pressrequest;
        private int? _tp_urgencydegree;
        private DateTime? _tp_requestdl;
        private int? _tp_coordinatedept;
        private int? _tp_coordinateperson;
        private int? _tp_respdept;
        private int? _tp_respperson;
        private int? _tp_signstatus;
        private int? _tp_finishstatus;
        private string _tp_result;

        public TaskPress()
        { }
        #region Model
        public int TP_Code
        {
            set { _tp_code = value; }
            get { return _tp_code; }
        }
        /// <summary>
        /// Nullable, so an unset value is null, not 0. Nothing here checks it against any Tasks
        /// record.
        /// </summary>
        public int? TP_Task
        {
            set { _tp_task = value; }
            get { return _tp_task; }
        }
        /// <summary>
        /// The press, coordinate and responsible values each come as a separate department and
        /// person pair. Setting a person never fills or checks the matching department.
        /// </summary>
        public int? TP_PressDept
        {
            set { _tp_pressdept = value; }
            get { return _tp_pressdept; }
        }
        public int? TP_PressPerson
        {
            set { _tp_pressperson = value; }
            get { return _tp_pressperson; }
        }
        public DateTime? TP_PressDate
        {
            set { _tp_pressdate = value; }
            get { return _tp_pressdate; }
        }
        public string TP_PressItem
        {
            set { _tp_pressitem = value; }
            get { return _tp_pressitem; }
        }
        public string TP_PressRequest
        {
            set { _tp_pressrequest = value; }
            get { return _tp_pressrequest; }
        }
        /// <summary>
        /// Nullable int with no range check. The class gives no meaning to its values.
        /// </summary>
        public int? TP_UrgencyDegree
        {
            set { _tp_urgencydegree = value; }
            get { return _tp_urgencydegree; }
        }
        public DateTime? TP_RequestDL
        {
            set { _tp_requestdl = value; }
            get { return _tp_requestdl; }
        }
        public int? TP_CoordinateDept
        {
            set { _tp_coordinatedept = value; }
            get { return _tp_coordinatedept; }
        }
        public int? TP_CoordinatePerson
        {
            set { _tp_coordinateperson = value; }
            get { return _tp_coordinateperson; }
        }
        public int? TP_RespDept
        {
            set { _tp_respdept = value; }
            get { return _tp_respdept; }
        }
        public int? TP_RespPerson
        {
            set { _tp_respperson = value; }
            get { return _tp_respperson; }
        }
        /// <summary>
        /// The sign and finish statuses are independent, so either can be set while the other stays
        /// null.
        /// </summary>
        public int? TP_SignStatus
        {
            set { _tp_signstatus = value; }
            get { return _tp_signstatus; }
        }
        public int? TP_FinishStatus
        {
            set { _tp_finishstatus = value; }
            get { return _tp_finishstatus; }
        }
        /// <summary>
        /// Free text that starts as null and is not cleared when either status changes.
        /// </summary>
        public string TP_Result
        {
            set { _tp_result = value; }
            get { return _tp_result; }
        }
        #endregion Model

    }
}
