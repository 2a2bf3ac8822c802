/*
 * Serializable record of a send address, a sender number, a send date, a title and content, each
 * stored without checks.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class MailOutbox
    {
        private int _mo_code;
        /// <summary>
        /// A single string that the class neither parses nor validates.
        /// </summary>
        private string _mo_sendaddr;
        private int _mo_sender;
        private DateTime _mo_senddate;
        private string _mo_title;
        private string _mo_content;

        public MailOutbox()
        { }
        public int MO_Code
        {
            set { _mo_code = value; }
            get { return _mo_code; }
        }
        public string MO_SendAddr
        {
            set { _mo_sendaddr = value; }
            get { return _mo_sendaddr; }
        }
        public int MO_Sender
        {
            set { _mo_sender = value; }
            get { return _mo_sender; }
        }
        /// <summary>
        /// Non-nullable, so an unset value reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime MO_SendDate
        {
            set { _mo_senddate = value; }
            get { return _mo_senddate; }
        }
        public string MO_Title
        {
            set { _mo_title = value; }
            get { return _mo_title; }
        }
        public string MO_Content
        {
            set { _mo_content = value; }
            get { return _mo_content; }
        }

    }
}
