/*
 * Serializable record of a title, content, start and end dates, a maker number and a make date.
 * The properties store values unchanged.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class Bulletin
    {
        private int _bu_code;
        private string _bu_title;
        private string _bu_content;
        private DateTime _bu_startdate;
        private DateTime _bu_enddate;
        private int _bu_maker;
        private DateTime _bu_makedate;

        public Bulletin()
        { }
        public int BU_Code
        {
            set { _bu_code = value; }
            get { return _bu_code; }
        }
        public string BU_Title
        {
            set { _bu_title = value; }
            get { return _bu_title; }
        }
        public string BU_Content
        {
            set { _bu_content = value; }
            get { return _bu_content; }
        }
        /// <summary>
        /// The start and end dates are independent. The setters accept an end earlier than the
        /// start, and both read DateTime.MinValue until assigned.
        /// </summary>
        public DateTime BU_StartDate
        {
            set { _bu_startdate = value; }
            get { return _bu_startdate; }
        }
        public DateTime BU_EndDate
        {
            set { _bu_enddate = value; }
            get { return _bu_enddate; }
        }
        /// <summary>
        /// Holds only an int. No object for the maker is loaded or kept here.
        /// </summary>
        public int BU_Maker
        {
            set { _bu_maker = value; }
            get { return _bu_maker; }
        }
        public DateTime BU_MakeDate
        {
            set { _bu_makedate = value; }
            get { return _bu_makedate; }
        }
    }
}
