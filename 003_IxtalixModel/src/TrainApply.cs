/*
 * Links a student to a lesson through three int properties over private fields, each reading 0
 * until set. The class is marked serializable, and nothing here stops the same student applying
 * twice for one lesson.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for TrainApply.
	/// </summary>
	[Serializable]
	public class TrainApply
	{	
#region Fields 
        /// <summary>
		/// TA_Code
        /// </summary>
		private int _ta_code;
		/// <summary>
		/// TA_Lesson
        /// </summary>
		private int _ta_lesson;
		/// <summary>
		/// TA_Student
        /// </summary>
		private int _ta_student;
		
		
#endregion

#region Properties

        public TrainApply()
        { }
        public int TA_Code
        {
            get { return _ta_code; }
            set { _ta_code = value; }
        }

        /// <summary>
        /// Accepts any int, including 0 or negatives.
        /// </summary>
        public int TA_Lesson
        {
            get { return _ta_lesson; }
            set { _ta_lesson = value; }
        }

        public int TA_Student
        {
            get { return _ta_student; }
            set { _ta_student = value; }
        }

        #endregion

    }
}
