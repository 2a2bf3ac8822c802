/*
 * Links an announcement to a receiving department through three integers. Each property stores and
 * returns its field unchanged, with no validation.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class AnnouncementRecvDept
 {
  public AnnouncementRecvDept(){}
  #region Model
  private int _ard_code;
  private int _ard_announce;
  private int _ard_recvdept;
  public int ARD_Code
  {
   set{ _ard_code=value;}
   get{return _ard_code;}
  }
  public int ARD_Announce
  {
   set{ _ard_announce=value;}
   get{return _ard_announce;}
  }
  public int ARD_RecvDept
  {
   set{ _ard_recvdept=value;}
   get{return _ard_recvdept;}
  }
  #endregion Model

 }
}
