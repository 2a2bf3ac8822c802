/*
 * Links a document to a department through three int properties over private fields, each reading
 * 0 until set. The class is marked serializable, and repeated document and department pairs are
 * not detected here.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for DocPrivilDeptInclude.
	/// </summary>
	[Serializable]
	public class DocPrivilDeptInclude
	{	
#region Fields 
        /// <summary>
		/// DPDI_Code
        /// </summary>
		private int _dpdi_code;
		/// <summary>
		/// DPDI_Doc
        /// </summary>
		private int _dpdi_doc;
		/// <summary>
		/// DPDI_Dept
        /// </summary>
		private int _dpdi_dept;
		
		
#endregion

#region Properties

        public DocPrivilDeptInclude()
        { }
        public int DPDI_Code
        {
            get { return _dpdi_code; }
            set { _dpdi_code = value; }
        }

        public int DPDI_Doc
        {
            get { return _dpdi_doc; }
            set { _dpdi_doc = value; }
        }

        /// <summary>
        /// Accepts any int, including one that matches no department.
        /// </summary>
        public int DPDI_Dept
        {
            get { return _dpdi_dept; }
            set { _dpdi_dept = value; }
        }

        #endregion

    }
}
