/*
 * Describes one file attached to a document: an int key, an int document number and five strings
 * for name, path, type, size and description. Each is a plain get/set over a private field, and
 * the class is marked serializable.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for DocAttach.
	/// </summary>
	[Serializable]
	public class DocAttach
	{	
#region Fields 
        /// <summary>
		/// DA_Code
        /// </summary>
		private int _da_code;
		/// <summary>
		/// DA_Doc
        /// </summary>
		private int _da_doc;
		/// <summary>
		/// DA_FileName
        /// </summary>
		private string _da_filename;
		/// <summary>
		/// DA_FilePath
        /// </summary>
		private string _da_filepath;
		/// <summary>
		/// DA_FileType
        /// </summary>
		private string _da_filetype;
		/// <summary>
		/// DA_FileSize
        /// </summary>
		private string _da_filesize;
		/// <summary>
		/// DA_FileDesc
        /// </summary>
		private string _da_filedesc;
		
		
#endregion

#region Properties

        public DocAttach()
        { }
        public int DA_Code
        {
            get { return _da_code; }
            set { _da_code = value; }
        }

        /// <summary>
        /// Reads 0 until set. The class holds only this number, with no reference to a document
        /// object.
        /// </summary>
        public int DA_Doc
        {
            get { return _da_doc; }
            set { _da_doc = value; }
        }

        public string DA_FileName
        {
            get { return _da_filename; }
            set { _da_filename = value; }
        }

        /// <summary>
        /// The path is stored as text and is not checked against the file system, so a missing or
        /// moved file is only found when a caller opens it.
        /// </summary>
        public string DA_FilePath
        {
            get { return _da_filepath; }
            set { _da_filepath = value; }
        }

        public string DA_FileType
        {
            get { return _da_filetype; }
            set { _da_filetype = value; }
        }

        public string DA_FileSize
        {
            get { return _da_filesize; }
            set { _da_filesize = value; }
        }

        public string DA_FileDesc
        {
            get { return _da_filedesc; }
            set { _da_filedesc = value; }
        }

        #endregion

    }
}
