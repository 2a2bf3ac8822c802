/*
 * Serializable record with a code, a name, a parent number, a sequence and a type. Each is read
 * and written straight through its property with no validation.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class ArticleClass
    {
        private int _ac_code;
        private string _ac_name;
        private int _ac_parent;
        private int _ac_sequence;
        private int _ac_type;

        public ArticleClass()
        { }
        public int AC_Code
        {
            set { _ac_code = value; }
            get { return _ac_code; }
        }
        public string AC_Name
        {
            set { _ac_name = value; }
            get { return _ac_name; }
        }
        /// <summary>
        /// Plain int, so an absent parent cannot be null and reads 0 until set. Nothing here links
        /// it to any other ArticleClass instance.
        /// </summary>
        public int AC_Parent
        {
            set { _ac_parent = value; }
            get { return _ac_parent; }
        }
        public int AC_Sequence
        {
            set { _ac_sequence = value; }
            get { return _ac_sequence; }
        }
        public int AC_Type
        {
            set { _ac_type = value; }
            get { return _ac_type; }
        }

    }
}
