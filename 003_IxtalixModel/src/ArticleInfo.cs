/*
 * Holds one article record as serializable plain data. Each public property reads and writes its
 * own private field with no check or conversion, so whatever a caller stores comes back unchanged.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtalix.Model
{
    /// <summary>
	/// ArticleInfo:实体类
    /// </summary>
    [Serializable]
    public class ArticleInfo	
    {
        /// <summary>
        /// The empty constructor leaves the ints at 0, the strings at null and AI_MakeDate at
        /// DateTime.MinValue until a caller sets them, so 0 cannot be told apart from "not set".
        /// </summary>
        public ArticleInfo()
        { }
        #region Model
        /// <summary>
        /// The class is marked Serializable, so formatters that honour that attribute, such as
        /// BinaryFormatter, record these private fields by name. Renaming or retyping one breaks
        /// reading instances serialized before the change.
        /// </summary>
        private int _ai_code;
        private string _ai_title;
        private int _ai_dir;
        private int _ai_sequence;
        private int _ai_clicknum;
        private int _ai_maker;
        private DateTime _ai_makedate;
        private string _ai_content;

        public int AI_Code
        {
            set { _ai_code = value; }
            get { return _ai_code; }
        }
        public string AI_Title
        {
            set { _ai_title = value; }
            get { return _ai_title; }
        }
        public int AI_Dir
        {
            set { _ai_dir = value; }
            get { return _ai_dir; }
        }
        public int AI_Sequence
        {
            set { _ai_sequence = value; }
            get { return _ai_sequence; }
        }
        public int AI_ClickNum
        {
            set { _ai_clicknum = value; }
            get { return _ai_clicknum; }
        }
        public int AI_Maker
        {
            set { _ai_maker = value; }
            get { return _ai_maker; }
        }
        public DateTime AI_MakeDate
        {
            set { _ai_makedate = value; }
            get { return _ai_makedate; }
        }
        public string AI_Content
        {
            set { _ai_content = value; }
            get { return _ai_content; }
        }
        #endregion Model

    }
}
