/*
 * Pairs a code with a content string in a serializable holder. DC_Code reads 0 and DC_Content
 * reads null until set, and content of any length is stored as given.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for DocContent.
	/// </summary>
	[Serializable]
	public class DocContent
	{	
#region Fields 
        /// <summary>
		/// DC_Code
        /// </summary>
		private int _dc_code;
		/// <summary>
		/// DC_Content
        /// </summary>
		private string _dc_content;
		
		
#endregion

#region Properties

        public DocContent()
        { }
        public int DC_Code
        {
            get { return _dc_code; }
            set { _dc_code = value; }
        }

        public string DC_Content
        {
            get { return _dc_content; }
            set { _dc_content = value; }
        }

        #endregion
    }
}
