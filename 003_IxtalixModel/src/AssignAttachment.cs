/*
 * Describes one file attached to a task: a task number plus name, path, description, type and size
 * strings, each a plain property over a private field, in a serializable class. The strings start
 * null and no setter checks or trims its input, so callers must handle null and empty values
 * themselves.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for AssignAttachment.
	/// </summary>
	[Serializable]
	public class AssignAttachment
	{	
#region Fields 
        /// <summary>
		/// TA_Code
        /// </summary>
		private int _ta_code;
		/// <summary>
		/// TA_Task
        /// </summary>
		private int _ta_task;
		/// <summary>
		/// TA_FileName
        /// </summary>
		private string _ta_filename;
		/// <summary>
		/// TA_FilePath
        /// </summary>
		private string _ta_filepath;
		/// <summary>
		/// TA_FileDesc
        /// </summary>
		private string _ta_filedesc;
		/// <summary>
		/// TA_FileType
        /// </summary>
		private string _ta_filetype;
		/// <summary>
		/// TA_FileSize
        /// </summary>
		private string _ta_filesize;
		
		
#endregion

#region Properties

        public AssignAttachment()
        { }
        public int TA_Code
        {
            get { return _ta_code; }
            set { _ta_code = value; }
        }

        /// <summary>
        /// A non-nullable int, so it reads 0 until set and accepts any value.
        /// </summary>
        public int TA_Task
        {
            get { return _ta_task; }
            set { _ta_task = value; }
        }

        public string TA_FileName
        {
            get { return _ta_filename; }
            set { _ta_filename = value; }
        }

        public string TA_FilePath
        {
            get { return _ta_filepath; }
            set { _ta_filepath = value; }
        }

        public string TA_FileDesc
        {
            get { return _ta_filedesc; }
            set { _ta_filedesc = value; }
        }

        public string TA_FileType
        {
            get { return _ta_filetype; }
            set { _ta_filetype = value; }
        }

        /// <summary>
        /// The size is kept as text, so ordering by this property goes by characters, not
        /// magnitude: "10" sorts before "9" under ordinal comparison.
        /// </summary>
        public string TA_FileSize
        {
            get { return _ta_filesize; }
            set { _ta_filesize = value; }
        }

        #endregion

    }
}
