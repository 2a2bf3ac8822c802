/*
 * Holds the main record of one message: sender, receiver lists, subject, content, edit time,
 * importance, folder, and nullable int flags such as IsAttach, NeedBack, IsSend and the two
 * deletion flags. Most members start null, but ReadType starts at the literal set in its field
 * initializer, so a new instance already has a read state. The receiver members are single
 * strings, and nothing here splits them or keeps them in line with HandPaperReceiver records. Each
 * property only stores and returns its field, and the class is marked serializable.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for HandPaperMain.
	/// </summary>
	[Serializable]
	public class HandPaperMain
	{	
#region Fields 
        /// <summary>
		/// ID
        /// </summary>
		private int _id;
		/// <summary>
		/// Sender
        /// </summary>
		private string _sender;
		/// <summary>
		/// SenderName
        /// </summary>
		private string _sendername;
		/// <summary>
		/// Receivers
        /// </summary>
		private string _receivers;
		/// <summary>
		/// CsReceivers
        /// </summary>
		private string _csreceivers;
		/// <summary>
		/// MsReceivers
        /// </summary>
		private string _msreceivers;
		/// <summary>
		/// Subject
        /// </summary>
		private string _subject;
		/// <summary>
		/// Content
        /// </summary>
		private string _content;
		/// <summary>
		/// IsAttach
        /// </summary>
		private Nullable<int> _isattach;
		/// <summary>
		/// Edittime
        /// </summary>
		private Nullable<DateTime> _edittime;
		/// <summary>
		/// Importance
        /// </summary>
		private string _importance;
		/// <summary>
		/// ReadType
        /// </summary>
		private string _readtype = "未读";
		/// <summary>
		/// FolderID
        /// </summary>
		private Nullable<int> _folderid;
		/// <summary>
		/// NeedBack
        /// </summary>
		private Nullable<int> _needback;
		/// <summary>
		/// Auto
        /// </summary>
		private Nullable<int> _auto;
		/// <summary>
		/// IsSend
        /// </summary>
		private Nullable<int> _issend;
		/// <summary>
		/// DeleteFlag
        /// </summary>
		private Nullable<int> _deleteflag;
		/// <summary>
		/// IsDeleted
        /// </summary>
		private Nullable<int> _isdeleted;
		
		
#endregion

#region Properties

        public HandPaperMain()
        { }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        public string SenderName
        {
            get { return _sendername; }
            set { _sendername = value; }
        }

        /// <summary>
        /// Receivers, CsReceivers and MsReceivers each hold one string, and any separator between
        /// several receivers is up to callers.
        /// </summary>
        public string Receivers
        {
            get { return _receivers; }
            set { _receivers = value; }
        }

        public string CsReceivers
        {
            get { return _csreceivers; }
            set { _csreceivers = value; }
        }

        public string MsReceivers
        {
            get { return _msreceivers; }
            set { _msreceivers = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// A nullable int rather than a bool, so null, 0, 1 and other ints can all be stored.
        /// </summary>
        public Nullable<int> IsAttach
        {
            get { return _isattach; }
            set { _isattach = value; }
        }

        /// <summary>
        /// Not updated automatically when other properties change.
        /// </summary>
        public Nullable<DateTime> Edittime
        {
            get { return _edittime; }
            set { _edittime = value; }
        }

        public string Importance
        {
            get { return _importance; }
            set { _importance = value; }
        }

        /// <summary>
        /// The default literal comes from the field initializer, which runs on construction.
        /// Setting null here replaces it, and later reads return null.
        /// </summary>
        public string ReadType
        {
            get { return _readtype; }
            set { _readtype = value; }
        }

        public Nullable<int> FolderID
        {
            get { return _folderid; }
            set { _folderid = value; }
        }

        public Nullable<int> NeedBack
        {
            get { return _needback; }
            set { _needback = value; }
        }

        public Nullable<int> Auto
        {
            get { return _auto; }
            set { _auto = value; }
        }

        public Nullable<int> IsSend
        {
            get { return _issend; }
            set { _issend = value; }
        }

        /// <summary>
        /// DeleteFlag and IsDeleted are Nullable&lt;int&gt; here, while HandPaperReceiver declares
        /// the same names as bool, so copying between the two needs an explicit conversion and a
        /// choice of what null becomes.
        /// </summary>
        public Nullable<int> DeleteFlag
        {
            get { return _deleteflag; }
            set { _deleteflag = value; }
        }

        public Nullable<int> IsDeleted
        {
            get { return _isdeleted; }
            set { _isdeleted = value; }
        }

        #endregion

    }
}
