/*
 * Serializable record with a code, two names, an order, an optional parent, a path, a number text
 * and a layer, all stored through plain properties. Nothing here derives TTI_Path or TTI_Layer
 * from TTI_Parent. Each of them changes only when it is set directly, so callers that change one
 * must update the others themselves.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class AssignTypeInfo
    {
        private int _tti_code;
        private string _tti_name;
        private string _tti_jname;
        private int _tti_order;
        private int? _tti_parent;
        private string _tti_path;
        private string _tti_no;
        private int _tti_layer;

        public AssignTypeInfo()
        { }
        public int TTI_Code
        {
            set { _tti_code = value; }
            get { return _tti_code; }
        }
        public string TTI_Name
        {
            set { _tti_name = value; }
            get { return _tti_name; }
        }
        public string TTI_JName
        {
            set { _tti_jname = value; }
            get { return _tti_jname; }
        }
        public int TTI_Order
        {
            set { _tti_order = value; }
            get { return _tti_order; }
        }
        /// <summary>
        /// Unlike the other numbers here, this one is nullable, so "no parent" (null) can be told
        /// apart from a parent code of 0.
        /// </summary>
        public int? TTI_Parent
        {
            set { _tti_parent = value; }
            get { return _tti_parent; }
        }
        public string TTI_Path
        {
            set { _tti_path = value; }
            get { return _tti_path; }
        }
        public string TTI_No
        {
            set { _tti_no = value; }
            get { return _tti_no; }
        }
        public int TTI_Layer
        {
            set { _tti_layer = value; }
            get { return _tti_layer; }
        }
    }
}
