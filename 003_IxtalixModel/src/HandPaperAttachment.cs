/*
 * Describes one attachment record as serializable plain data whose properties map one-to-one to
 * private fields. HPA_MainID and HPA_Type are bare ints, so any value, including 0 when unset, is
 * accepted without a lookup.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtalix.Model
{
    /// <summary>
	/// HandPaperAttachment:实体类
    /// </summary>
    [Serializable]
    public class HandPaperAttachment	
    {
        /// <summary>
        /// The constructor sets nothing, so the ints start at 0 and the strings at null.
        /// </summary>
        public HandPaperAttachment()
        { }
        #region Model
        private int _hpa_code;
        private int _hpa_mainid;
        private int _hpa_type;
        private string _hpa_name;
        /// <summary>
        /// _hpa_size is a string, not a number, so sizes cannot be compared or summed without
        /// parsing. _hpa_path and _hpa_filetype are not checked against each other or against the
        /// file system.
        /// </summary>
        private string _hpa_size;
        private string _hpa_path;
        private string _hpa_filetype;

        public int HPA_Code
        {
            set { _hpa_code = value; }
            get { return _hpa_code; }
        }
        public int HPA_MainID
        {
            set { _hpa_mainid = value; }
            get { return _hpa_mainid; }
        }
        public int HPA_Type
        {
            set { _hpa_type = value; }
            get { return _hpa_type; }
        }
        public string HPA_Name
        {
            set { _hpa_name = value; }
            get { return _hpa_name; }
        }
        public string HPA_Size
        {
            set { _hpa_size = value; }
            get { return _hpa_size; }
        }
        public string HPA_Path
        {
            set { _hpa_path = value; }
            get { return _hpa_path; }
        }
        public string HPA_FileType
        {
            set { _hpa_filetype = value; }
            get { return _hpa_filetype; }
        }
        #endregion Model

    }
}
