/*
 * Serializable record holding an int competitor value with customer text, an area, a description
 * and an optional order.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class CompetitorCustomer
    {
        private int _cc_code;
        private int _cc_competitor;
        private string _cc_customer;
        private string _cc_customerarea;
        private string _cc_customerdesc;
        private int? _cc_order;

        public CompetitorCustomer()
        { }
        #region Model

        public int CC_Code
        {
            set { _cc_code = value; }
            get { return _cc_code; }
        }
        /// <summary>
        /// Plain int that reads 0 when unset. Nothing here checks it against any Competitor's
        /// CM_Code.
        /// </summary>
        public int CC_Competitor
        {
            set { _cc_competitor = value; }
            get { return _cc_competitor; }
        }
        public string CC_Customer
        {
            set { _cc_customer = value; }
            get { return _cc_customer; }
        }
        public string CC_CustomerArea
        {
            set { _cc_customerarea = value; }
            get { return _cc_customerarea; }
        }
        public string CC_CustomerDesc
        {
            set { _cc_customerdesc = value; }
            get { return _cc_customerdesc; }
        }
        /// <summary>
        /// Nullable, so a row without an order keeps null instead of 0. Any sort on it must decide
        /// where the nulls go.
        /// </summary>
        public int? CC_Order
        {
            set { _cc_order = value; }
            get { return _cc_order; }
        }
        #endregion Model

    }
}
