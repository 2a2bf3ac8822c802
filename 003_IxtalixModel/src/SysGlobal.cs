/*
 * Holds system-wide settings as one record: an int code and eight strings for version information,
 * picture references and the theme. All the strings start null and no property supplies a
 * fallback, so callers that read a picture or the theme must handle null themselves. The class is
 * marked serializable, and its properties only store and return their fields.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for SysGlobal.
	/// </summary>
	[Serializable]
	public class SysGlobal
	{	
#region Fields 
        /// <summary>
		/// SG_Code
        /// </summary>
		private int _sg_code;
		/// <summary>
		/// SG_FileVersion
        /// </summary>
		private string _sg_fileversion;
		/// <summary>
		/// SG_FileDescription
        /// </summary>
		private string _sg_filedescription;
		/// <summary>
		/// SG_InternalName
        /// </summary>
		private string _sg_internalname;
		/// <summary>
		/// SG_PrivateBuild
        /// </summary>
		private string _sg_privatebuild;
		/// <summary>
		/// SG_CopyrightOrg
        /// </summary>
		private string _sg_copyrightorg;
		/// <summary>
		/// SG_LoginPic
        /// </summary>
		private string _sg_loginpic;
		/// <summary>
		/// SG_TopPanelPic
        /// </summary>
		private string _sg_toppanelpic;
		/// <summary>
		/// SG_SysTheme
        /// </summary>
		private string _sg_systheme;
		
		
#endregion

#region Properties

        public SysGlobal()
        { }
        public int SG_Code
        {
            get { return _sg_code; }
            set { _sg_code = value; }
        }

        /// <summary>
        /// The version is text, not System.Version, so ordinal comparison puts "1.10" before "1.9".
        /// </summary>
        public string SG_FileVersion
        {
            get { return _sg_fileversion; }
            set { _sg_fileversion = value; }
        }

        public string SG_FileDescription
        {
            get { return _sg_filedescription; }
            set { _sg_filedescription = value; }
        }

        public string SG_InternalName
        {
            get { return _sg_internalname; }
            set { _sg_internalname = value; }
        }

        public string SG_PrivateBuild
        {
            get { return _sg_privatebuild; }
            set { _sg_privatebuild = value; }
        }

        public string SG_CopyrightOrg
        {
            get { return _sg_copyrightorg; }
            set { _sg_copyrightorg = value; }
        }

        /// <summary>
        /// Picture settings are plain strings. Whether they hold a path or a name is not checked
        /// here, and no file is loaded.
        /// </summary>
        public string SG_LoginPic
        {
            get { return _sg_loginpic; }
            set { _sg_loginpic = value; }
        }

        public string SG_TopPanelPic
        {
            get { return _sg_toppanelpic; }
            set { _sg_toppanelpic = value; }
        }

        /// <summary>
        /// Returns whatever string is stored, and no list of known themes is enforced.
        /// </summary>
        public string SG_SysTheme
        {
            get { return _sg_systheme; }
            set { _sg_systheme = value; }
        }

        #endregion

    }
}
