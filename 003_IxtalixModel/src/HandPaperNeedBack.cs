/*
 * Pairs an ID with an optional MailID and a Receiver string as serializable plain data, with no
 * check that either value refers to anything.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtalix.Model
{
    /// <summary>
	/// HandPaperNeedBack:实体类
    /// </summary>
    [Serializable]
    public class HandPaperNeedBack	
    {
        public HandPaperNeedBack()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// _mailid is int?, so an unset value reads as null, while _id starts at 0.
        /// </summary>
        private int? _mailid;
        private string _receiver;

        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        public int? MailID
        {
            set { _mailid = value; }
            get { return _mailid; }
        }
        public string Receiver
        {
            set { _receiver = value; }
            get { return _receiver; }
        }
        #endregion Model

    }
}
