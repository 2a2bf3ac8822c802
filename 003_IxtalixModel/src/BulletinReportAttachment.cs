/*
 * Describes one file attached to a bulletin report: an int key, an int bulletin number, and name,
 * path, type, size and description strings, each a plain property over a private field, in a
 * serializable class. The key's name starts with BRA_ and the other names start with BPA_, so
 * mapping code has to match each name exactly.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for BulletinReportAttachment.
	/// </summary>
	[Serializable]
	public class BulletinReportAttachment
	{	
#region Fields 
        /// <summary>
		/// BRA_Code
        /// </summary>
		private int _bra_code;
		/// <summary>
		/// BPA_Bulletin
        /// </summary>
		private int _bpa_bulletin;
		/// <summary>
		/// BPA_FileName
        /// </summary>
		private string _bpa_filename;
		/// <summary>
		/// BPA_FilePath
        /// </summary>
		private string _bpa_filepath;
		/// <summary>
		/// BPA_FileType
        /// </summary>
		private string _bpa_filetype;
		/// <summary>
		/// BPA_FileSize
        /// </summary>
		private string _bpa_filesize;
		/// <summary>
		/// BPA_FileDesc
        /// </summary>
		private string _bpa_filedesc;
		
		
#endregion

#region Properties

        public BulletinReportAttachment()
        { }
        public int BRA_Code
        {
            get { return _bra_code; }
            set { _bra_code = value; }
        }

        /// <summary>
        /// Reads 0 until set. Nothing here checks that the number refers to an existing bulletin.
        /// </summary>
        public int BPA_Bulletin
        {
            get { return _bpa_bulletin; }
            set { _bpa_bulletin = value; }
        }

        public string BPA_FileName
        {
            get { return _bpa_filename; }
            set { _bpa_filename = value; }
        }

        public string BPA_FilePath
        {
            get { return _bpa_filepath; }
            set { _bpa_filepath = value; }
        }

        public string BPA_FileType
        {
            get { return _bpa_filetype; }
            set { _bpa_filetype = value; }
        }

        /// <summary>
        /// The size is text, so any string is accepted and none is parsed into a number.
        /// </summary>
        public string BPA_FileSize
        {
            get { return _bpa_filesize; }
            set { _bpa_filesize = value; }
        }

        public string BPA_FileDesc
        {
            get { return _bpa_filedesc; }
            set { _bpa_filedesc = value; }
        }

        #endregion

    }
}
