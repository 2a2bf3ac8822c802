/*
 * Describes one node in a tree of task types: code, full and short name, sort order, optional
 * parent code, path string, number string and layer depth. The properties are plain field
 * accessors, so nothing keeps TTI_Parent, TTI_Path and TTI_Layer consistent with each other.
 */
using System;

namespace Ixtalix.Model
{
    /// <summary>
    /// 任务类型
    /// </summary>
    [Serializable]
    public class TaskTypeInfo
    {
        public TaskTypeInfo()
        { }
        #region Model
        private int _tti_code;
        private string _tti_name;
        private string _tti_jname;
        /// <summary>
        /// The sort order is a required int; types that share an order value are not ordered
        /// further here.
        /// </summary>
        private int _tti_order;
        /// <summary>
        /// The parent is nullable, so a top-level type can hold null instead of a code.
        /// </summary>
        private int? _tti_parent;
        private string _tti_path;
        /// <summary>
        /// TTI_No is a string separate from the integer TTI_Code, even though both carry the same
        /// summary.
        /// </summary>
        private string _tti_no;
        private int _tti_layer;
        /// <summary>
        /// 编码
        /// </summary>
        public int TTI_Code
        {
            set { _tti_code = value; }
            get { return _tti_code; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string TTI_Name
        {
            set { _tti_name = value; }
            get { return _tti_name; }
        }
        /// <summary>
        /// 简称
        /// </summary>
        public string TTI_JName
        {
            set { _tti_jname = value; }
            get { return _tti_jname; }
        }
        /// <summary>
        /// 顺序
        /// </summary>
        public int TTI_Order
        {
            set { _tti_order = value; }
            get { return _tti_order; }
        }
        /// <summary>
        /// 上级编码
        /// </summary>
        public int? TTI_Parent
        {
            set { _tti_parent = value; }
            get { return _tti_parent; }
        }
        /// <summary>
        /// 路径
        /// </summary>
        public string TTI_Path
        {
            set { _tti_path = value; }
            get { return _tti_path; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string TTI_No
        {
            set { _tti_no = value; }
            get { return _tti_no; }
        }
        /// <summary>
        /// 层次
        /// </summary>
        public int TTI_Layer
        {
            set { _tti_layer = value; }
            get { return _tti_layer; }
        }
        #endregion Model

    }
}
