/*
 * Holds one lesson of a training: code, training, optional parent lesson, name, overview, teacher,
 * optional times, spend time with its unit, address and memo. Properties store values unchanged,
 * with no validation between fields.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class TrainLesson
 {
  public TrainLesson(){}
  #region Model
  private int _tl_code;
  private int _tl_train;
  /// <summary>
  /// Nullable, so a lesson may carry no parent code.
  /// </summary>
  private int? _tl_parent;
  private string _tl_name;
  private string _tl_overview;
  private string _tl_teacher;
  /// <summary>
  /// Start and end are optional and not checked for order.
  /// </summary>
  private DateTime? _tl_starttime;
  private DateTime? _tl_endtime;
  /// <summary>
  /// Spend time and its unit are separate nullable integers. They are not computed from the start
  /// and end times, and either may be null while the other is set.
  /// </summary>
  private int? _tl_spendtime;
  private int? _tl_spendtimeunit;
  private string _tl_trainaddress;
  private string _tl_memo;
  public int TL_Code
  {
   set{ _tl_code=value;}
   get{return _tl_code;}
  }
  public int TL_Train
  {
   set{ _tl_train=value;}
   get{return _tl_train;}
  }
  public int? TL_Parent
  {
   set{ _tl_parent=value;}
   get{return _tl_parent;}
  }
  public string TL_Name
  {
   set{ _tl_name=value;}
   get{return _tl_name;}
  }
  public string TL_Overview
  {
   set{ _tl_overview=value;}
   get{return _tl_overview;}
  }
  public string TL_Teacher
  {
   set{ _tl_teacher=value;}
   get{return _tl_teacher;}
  }
  public DateTime? TL_StartTime
  {
   set{ _tl_starttime=value;}
   get{return _tl_starttime;}
  }
  public DateTime? TL_EndTime
  {
   set{ _tl_endtime=value;}
   get{return _tl_endtime;}
  }
  public int? TL_SpendTime
  {
   set{ _tl_spendtime=value;}
   get{return _tl_spendtime;}
  }
  public int? TL_SpendTimeUnit
  {
   set{ _tl_spendtimeunit=value;}
   get{return _tl_spendtimeunit;}
  }
  public string TL_TrainAddress
  {
   set{ _tl_trainaddress=value;}
   get{return _tl_trainaddress;}
  }
  public string TL_Memo
  {
   set{ _tl_memo=value;}
   get{return _tl_memo;}
  }
  #endregion Model

 }
}
