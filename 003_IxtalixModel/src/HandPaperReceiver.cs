/*
 * Holds one receiver's copy of a message: the message number, receiver and receiver name, a
 * receiver flag, two delete flags, a read type and a folder, in a serializable class of plain
 * properties. ReadType starts at the literal in its field initializer, which differs from the
 * literal HandPaperMain uses, and the two bool flags start false.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for HandPaperReceiver.
	/// </summary>
	[Serializable]
	public class HandPaperReceiver
	{	
#region Fields 
        /// <summary>
		/// ID
        /// </summary>
		private int _id;
		/// <summary>
		/// MailID
        /// </summary>
		private Nullable<int> _mailid;
		/// <summary>
		/// Receiver
        /// </summary>
		private string _receiver;
		/// <summary>
		/// ReceiverName
        /// </summary>
		private string _receivername;
		/// <summary>
		/// ReceiverFlag
        /// </summary>
		private Nullable<int> _receiverflag;
		/// <summary>
		/// DeleteFlag
        /// </summary>
		private bool _deleteflag;
		/// <summary>
		/// IsDeleted
        /// </summary>
		private bool _isdeleted ;
		/// <summary>
		/// ReadType
        /// </summary>
		private string _readtype = "已读";
		/// <summary>
		/// FolderID
        /// </summary>
		private Nullable<int> _folderid;
		
		
#endregion

#region Properties

        public HandPaperReceiver()
        { }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Nullable, so a receiver record can exist with no message number. Nothing here checks
        /// that the number matches a HandPaperMain.ID.
        /// </summary>
        public Nullable<int> MailID
        {
            get { return _mailid; }
            set { _mailid = value; }
        }

        public string Receiver
        {
            get { return _receiver; }
            set { _receiver = value; }
        }

        public string ReceiverName
        {
            get { return _receivername; }
            set { _receivername = value; }
        }

        public Nullable<int> ReceiverFlag
        {
            get { return _receiverflag; }
            set { _receiverflag = value; }
        }

        /// <summary>
        /// A plain bool has no unset state, so a new instance reads false for this flag and for
        /// IsDeleted.
        /// </summary>
        public bool DeleteFlag
        {
            get { return _deleteflag; }
            set { _deleteflag = value; }
        }

        public bool IsDeleted
        {
            get { return _isdeleted; }
            set { _isdeleted = value; }
        }

        /// <summary>
        /// Set by the initializer on construction, so callers that need the other state must assign
        /// it explicitly.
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

        #endregion

    }
}
