/*
 * Holds one reminder for a task: code, task, mode, time, repeat flag, frequency, two code strings
 * and three message texts. Every property stores and returns its field unchanged.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class TaskRemind
 {
  public TaskRemind(){}
  #region Model
  private int _tr_code;
  private int _tr_task;
  private int _tr_mode;
  /// <summary>
  /// Non-nullable, so an unset reminder time reads DateTime.MinValue.
  /// </summary>
  private DateTime _tr_time;
  /// <summary>
  /// The repeat flag and frequency are independent integers. Nothing here ties a nonzero frequency
  /// to the repeat flag.
  /// </summary>
  private int _tr_isrepeat;
  private int _tr_frequency;
  /// <summary>
  /// These strings start as null and are kept exactly as assigned, with no format checks.
  /// </summary>
  private string _tr_mailcode;
  private string _tr_mobilcode;
  private string _tr_mailcontent;
  private string _tr_smscontent;
  private string _tr_msgcontent;
  public int TR_Code
  {
   set{ _tr_code=value;}
   get{return _tr_code;}
  }
  public int TR_Task
  {
   set{ _tr_task=value;}
   get{return _tr_task;}
  }
  public int TR_Mode
  {
   set{ _tr_mode=value;}
   get{return _tr_mode;}
  }
  public DateTime TR_Time
  {
   set{ _tr_time=value;}
   get{return _tr_time;}
  }
  public int TR_IsRepeat
  {
   set{ _tr_isrepeat=value;}
   get{return _tr_isrepeat;}
  }
  public int TR_Frequency
  {
   set{ _tr_frequency=value;}
   get{return _tr_frequency;}
  }
  public string TR_MailCode
  {
   set{ _tr_mailcode=value;}
   get{return _tr_mailcode;}
  }
  public string TR_MobilCode
  {
   set{ _tr_mobilcode=value;}
   get{return _tr_mobilcode;}
  }
  public string TR_MailContent
  {
   set{ _tr_mailcontent=value;}
   get{return _tr_mailcontent;}
  }
  public string TR_SMSContent
  {
   set{ _tr_smscontent=value;}
   get{return _tr_smscontent;}
  }
  public string TR_MsgContent
  {
   set{ _tr_msgcontent=value;}
   get{return _tr_msgcontent;}
  }
  #endregion Model

 }
}
