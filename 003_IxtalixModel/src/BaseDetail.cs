/*
 * Serializable record pairing a detail code and a base ID with a string value, a use flag and an
 * order. The values are held in private fields behind pass-through properties.
 */
using System;
namespace Ixtalix.Model
{
    [Serializable]
    public class BaseDetail
    {
        public BaseDetail()
        { }
        #region Model
        private int _bd_detailcode;
        private int _bd_baseid;
        private string _bd_value;
        private int _bd_useflag;
        private int _bd_order;
        public int BD_DetailCode
        {
            set { _bd_detailcode = value; }
            get { return _bd_detailcode; }
        }
        public int BD_BaseID
        {
            set { _bd_baseid = value; }
            get { return _bd_baseid; }
        }
        public string BD_Value
        {
            set { _bd_value = value; }
            get { return _bd_value; }
        }
        /// <summary>
        /// An int rather than a bool, so any integer is accepted. The class itself gives no meaning
        /// to particular values, and a new instance reads 0.
        /// </summary>
        public int BD_UseFlag
        {
            set { _bd_useflag = value; }
            get { return _bd_useflag; }
        }
        public int BD_Order
        {
            set { _bd_order = value; }
            get { return _bd_order; }
        }
        #endregion Model

    }
}
