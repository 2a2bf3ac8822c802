/*
 * Holds one department record: an ID, a name and other text attributes, a company ID, and nullable
 * fields for the parent department, layer, leaf flag and template flag. A parent ID lets
 * departments be stored as a hierarchy, but the hierarchy values are not kept consistent here:
 * changing DE_ParentDept does not update DE_Layer, DE_IsLeaf or DE_Path. Each property only stores
 * and returns its field, and the class is marked serializable.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for Dept.
	/// </summary>
	[Serializable]
	public class Dept
	{	
#region Fields 
        /// <summary>
		/// DE_DeptID
        /// </summary>
		private int _de_deptid;
		/// <summary>
		/// DE_DeptName
        /// </summary>
		private string _de_deptname;
		/// <summary>
		/// DE_ChiefManager
        /// </summary>
		private string _de_chiefmanager;
		/// <summary>
		/// DE_MinorManager
        /// </summary>
		private string _de_minormanager;
		/// <summary>
		/// DE_CompanyID
        /// </summary>
		private int _de_companyid;
		/// <summary>
		/// DE_ParentDept
        /// </summary>
		private Nullable<int> _de_parentdept;
		/// <summary>
		/// DE_DeptDesc
        /// </summary>
		private string _de_deptdesc;
		/// <summary>
		/// DE_Layer
        /// </summary>
		private Nullable<int> _de_layer;
		/// <summary>
		/// DE_IsLeaf
        /// </summary>
		private Nullable<int> _de_isleaf;
		/// <summary>
		/// DE_Path
        /// </summary>
		private string _de_path;
		/// <summary>
		/// DE_AreaCode
        /// </summary>
		private string _de_areacode;
		/// <summary>
		/// DE_ProductString
        /// </summary>
		private string _de_productstring;
		/// <summary>
		/// DE_Type
        /// </summary>
		private string _de_type;
		/// <summary>
		/// DE_IsTemplate
        /// </summary>
		private Nullable<int> _de_istemplate;
		
		
#endregion

#region Properties

        public Dept()
        { }
        public int DE_DeptID
        {
            get { return _de_deptid; }
            set { _de_deptid = value; }
        }

        public string DE_DeptName
        {
            get { return _de_deptname; }
            set { _de_deptname = value; }
        }

        /// <summary>
        /// Managers are held as strings, not as int IDs like DE_CompanyID, and whatever text a
        /// caller stores is returned unchanged.
        /// </summary>
        public string DE_ChiefManager
        {
            get { return _de_chiefmanager; }
            set { _de_chiefmanager = value; }
        }

        public string DE_MinorManager
        {
            get { return _de_minormanager; }
            set { _de_minormanager = value; }
        }

        public int DE_CompanyID
        {
            get { return _de_companyid; }
            set { _de_companyid = value; }
        }

        /// <summary>
        /// Null is how a department without a parent is stored. Any int is accepted here.
        /// </summary>
        public Nullable<int> DE_ParentDept
        {
            get { return _de_parentdept; }
            set { _de_parentdept = value; }
        }

        public string DE_DeptDesc
        {
            get { return _de_deptdesc; }
            set { _de_deptdesc = value; }
        }

        public Nullable<int> DE_Layer
        {
            get { return _de_layer; }
            set { _de_layer = value; }
        }

        /// <summary>
        /// DE_IsLeaf and DE_IsTemplate are nullable ints, not bools, so values other than 0 and 1
        /// are accepted, and null is a third state that callers must handle.
        /// </summary>
        public Nullable<int> DE_IsLeaf
        {
            get { return _de_isleaf; }
            set { _de_isleaf = value; }
        }

        /// <summary>
        /// The path string is stored as given. Its format is neither built nor checked here.
        /// </summary>
        public string DE_Path
        {
            get { return _de_path; }
            set { _de_path = value; }
        }

        public string DE_AreaCode
        {
            get { return _de_areacode; }
            set { _de_areacode = value; }
        }

        /// <summary>
        /// A single string, so any structure inside it is up to callers to build and split.
        /// </summary>
        public string DE_ProductString
        {
            get { return _de_productstring; }
            set { _de_productstring = value; }
        }

        public string DE_Type
        {
            get { return _de_type; }
            set { _de_type = value; }
        }

        public Nullable<int> DE_IsTemplate
        {
            get { return _de_istemplate; }
            set { _de_istemplate = value; }
        }

        #endregion

    }
}
