/*
 * Holds one inbox mail: code, sender address and id, send date, send flag, title and content.
 * Properties store values as given.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class MailInbox
 {
  public MailInbox(){}
  #region Model
  private int _mi_code;
  private string _mi_sendaddr;
  private int _mi_sender;
  private DateTime _mi_senddate;
  /// <summary>
  /// Initialized to 1, so a new instance reports MI_IsSend as 1 until changed. The other integer
  /// fields start at 0.
  /// </summary>
  private int _mi_issend=1;
  private string _mi_title;
  private string _mi_content;
  public int MI_Code
  {
   set{ _mi_code=value;}
   get{return _mi_code;}
  }
  public string MI_SendAddr
  {
   set{ _mi_sendaddr=value;}
   get{return _mi_sendaddr;}
  }
  public int MI_Sender
  {
   set{ _mi_sender=value;}
   get{return _mi_sender;}
  }
  public DateTime MI_SendDate
  {
   set{ _mi_senddate=value;}
   get{return _mi_senddate;}
  }
  public int MI_IsSend
  {
   set{ _mi_issend=value;}
   get{return _mi_issend;}
  }
  public string MI_Title
  {
   set{ _mi_title=value;}
   get{return _mi_title;}
  }
  public string MI_Content
  {
   set{ _mi_content=value;}
   get{return _mi_content;}
  }
  #endregion Model

 }
}
