/*
 * Holds one audit entry for a bill: the bill code, a view string, an audit status, an auditor and
 * the audit date. Properties store values unchanged.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class BusinessTripAudit
 {
  public BusinessTripAudit(){}
  #region Model
  private int _bta_code;
  private int _bta_billcode;
  private string _bta_billview;
  private int _bta_auditstatus;
  private int _bta_auditor;
  /// <summary>
  /// Not nullable, so an unset audit date reads as DateTime.MinValue rather than null.
  /// </summary>
  private DateTime _bta_auditdate;
  public int BTA_Code
  {
   set{ _bta_code=value;}
   get{return _bta_code;}
  }
  public int BTA_BillCode
  {
   set{ _bta_billcode=value;}
   get{return _bta_billcode;}
  }
  public string BTA_BillView
  {
   set{ _bta_billview=value;}
   get{return _bta_billview;}
  }
  public int BTA_AuditStatus
  {
   set{ _bta_auditstatus=value;}
   get{return _bta_auditstatus;}
  }
  public int BTA_Auditor
  {
   set{ _bta_auditor=value;}
   get{return _bta_auditor;}
  }
  public DateTime BTA_AuditDate
  {
   set{ _bta_auditdate=value;}
   get{return _bta_auditdate;}
  }
  #endregion Model

 }
}
