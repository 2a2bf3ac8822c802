/*
 * Serializable record holding three ints: a code, a calendar value and a product value. Each is 0
 * until set and is stored through its property without checks.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class WeekReportProduct
    {
        private int _wrp_code;
        private int _wrp_calendar;
        private int _wrp_product;

        public WeekReportProduct()
        { }
        public int WRP_Code
        {
            set { _wrp_code = value; }
            get { return _wrp_code; }
        }
        public int WRP_Calendar
        {
            set { _wrp_calendar = value; }
            get { return _wrp_calendar; }
        }
        public int WRP_Product
        {
            set { _wrp_product = value; }
            get { return _wrp_product; }
        }
    }
}
