/*
 * Holds a check-in record as four integers and an optional time. Each property is a direct get/set
 * over its private field, with no validation.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class ActivityCheckin
 {
  public ActivityCheckin(){}
  #region Model
  private int _ac_code;
  private int _ac_project;
  private int _ac_student;
  private int _ac_ischeckin;
  /// <summary>
  /// Nullable, so the time stays null until assigned, while the integer fields start at 0 and
  /// cannot express "not set".
  /// </summary>
  private DateTime? _ac_checkintime;
  public int AC_Code
  {
   set{ _ac_code=value;}
   get{return _ac_code;}
  }
  public int AC_Project
  {
   set{ _ac_project=value;}
   get{return _ac_project;}
  }
  public int AC_Student
  {
   set{ _ac_student=value;}
   get{return _ac_student;}
  }
  public int AC_IsCheckin
  {
   set{ _ac_ischeckin=value;}
   get{return _ac_ischeckin;}
  }
  public DateTime? AC_CheckinTime
  {
   set{ _ac_checkintime=value;}
   get{return _ac_checkintime;}
  }
  #endregion Model

 }
}
