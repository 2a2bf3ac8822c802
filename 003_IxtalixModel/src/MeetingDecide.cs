/*
 * Holds one decision of a meeting: its code, the meeting integer and the decision text. Properties
 * store values unchanged.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class MeetingDecide
 {
  public MeetingDecide(){}
  #region Model
  private int _md_code;
  private int _md_meeting;
  private string _md_decide;
  public int MD_Code
  {
   set{ _md_code=value;}
   get{return _md_code;}
  }
  public int MD_Meeting
  {
   set{ _md_meeting=value;}
   get{return _md_meeting;}
  }
  public string MD_Decide
  {
   set{ _md_decide=value;}
   get{return _md_decide;}
  }
  #endregion Model

 }
}
