/*
 * Holds one plan line: a required main reference and code, plus task text, an optional task id, an
 * order, a principal and a finish time. Properties store values as given.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class BulletinReportMonthPlan
 {
  public BulletinReportMonthPlan(){}
  #region Model
  private int _brmp_code;
  private int _brmp_main;
  private string _brmp_taskinfo;
  /// <summary>
  /// The task id, order, principal and finish time are nullable and start as null. The text in
  /// BRMP_TaskInfo is not tied to BRMP_TaskID by any check here.
  /// </summary>
  private int? _brmp_taskid;
  private int? _brmp_order;
  private int? _brmp_principal;
  private DateTime? _brmp_finishtime;
  public int BRMP_Code
  {
   set{ _brmp_code=value;}
   get{return _brmp_code;}
  }
  public int BRMP_Main
  {
   set{ _brmp_main=value;}
   get{return _brmp_main;}
  }
  public string BRMP_TaskInfo
  {
   set{ _brmp_taskinfo=value;}
   get{return _brmp_taskinfo;}
  }
  public int? BRMP_TaskID
  {
   set{ _brmp_taskid=value;}
   get{return _brmp_taskid;}
  }
  public int? BRMP_Order
  {
   set{ _brmp_order=value;}
   get{return _brmp_order;}
  }
  public int? BRMP_Principal
  {
   set{ _brmp_principal=value;}
   get{return _brmp_principal;}
  }
  public DateTime? BRMP_FinishTime
  {
   set{ _brmp_finishtime=value;}
   get{return _brmp_finishtime;}
  }
  #endregion Model

 }
}
