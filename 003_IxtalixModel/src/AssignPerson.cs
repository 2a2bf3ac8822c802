/*
 * Links a person to a task through three int properties over private fields, each reading 0 until
 * set. The class is marked serializable, and nothing here detects duplicate task and person pairs.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for AssignPerson.
	/// </summary>
	[Serializable]
	public class AssignPerson
	{	
#region Fields 
        /// <summary>
		/// TP_Code
        /// </summary>
		private int _tp_code;
		/// <summary>
		/// TP_Task
        /// </summary>
		private int _tp_task;
		/// <summary>
		/// TP_Person
        /// </summary>
		private int _tp_person;
		
		
#endregion

#region Properties

        public AssignPerson()
        { }
        public int TP_Code
        {
            get { return _tp_code; }
            set { _tp_code = value; }
        }

        public int TP_Task
        {
            get { return _tp_task; }
            set { _tp_task = value; }
        }

        /// <summary>
        /// This and TP_Task accept any int, including 0 or negatives.
        /// </summary>
        public int TP_Person
        {
            get { return _tp_person; }
            set { _tp_person = value; }
        }

        #endregion

    }
}
