/*
 * Holds one calendar entry for a person. It carries the main title, address, time range, type,
 * mode, check flag, company, department and content, plus sync flags and source references. A
 * second, nullable set of the same kinds of values sits alongside, as do optional audit,
 * evaluation and colour values. All properties are direct get/set pairs with no validation. No
 * property keeps the two sets consistent.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class CalendarPerson
 {
  public CalendarPerson() { }
  #region Model
  private int _cp_code;
  private string _cp_title;
  private string _cp_addr;
  /// <summary>
  /// Start and end dates are independent, and nothing checks that the start precedes the end. Both
  /// read DateTime.MinValue until assigned.
  /// </summary>
  private DateTime _cp_startdate;
  private DateTime _cp_enddate;
  /// <summary>
  /// Type, mode and the check flag are plain integers with no range check. Any int, including 0
  /// from an unset field, is accepted.
  /// </summary>
  private int _cp_type;
  private int _cp_mode;
  private int _cp_ischeck;
  private int _cp_company;
  private int _cp_dept;
  private int _cp_maker;
  private DateTime _cp_makedate;
  /// <summary>
  /// The two sync values are integers, not bools. Callers must agree on which numbers they use,
  /// since this class enforces none.
  /// </summary>
  private int _cp_issyncmobile;
  private int _cp_issyncok;
  /// <summary>
  /// The source kind and the main and detail source ids are non-nullable ints. An entry with no
  /// source therefore holds 0 in each unless a caller sets other values.
  /// </summary>
  private int _cp_sourcedata;
  private int _cp_srcmainid;
  private int _cp_srcdetailid;
  private string _cp_content;
  /// <summary>
  /// The Rec-prefixed fields repeat the dates, title, address, type, mode, check flag, company,
  /// department and content kinds. They use nullable types, so each can stay null while its
  /// required counterpart is set.
  /// </summary>
  private DateTime? _cp_recstartdate;
  private DateTime? _cp_recenddate;
  private string _cp_rectitle;
  private string _cp_recaddr;
  private int? _cp_rectype;
  private int? _cp_recmode;
  private int? _cp_recischeck;
  private int? _cp_reccompany;
  private int? _cp_recdept;
  private string _cp_reccontent;
  /// <summary>
  /// The audit flag and the evaluation values are optional. The evaluater, evaluation date and
  /// colour id are nullable and stay null until assigned.
  /// </summary>
  private int? _cp_isaudit;
  private string _cp_evaluation;
  private string _cp_evaluatememo;
  private int? _cp_evaluater;
  private DateTime? _cp_evaluatedate;
  private int? _cp_colorid;
  public int CP_Code
  {
   set { _cp_code = value; }
   get { return _cp_code; }
  }
  public string CP_Title
  {
   set { _cp_title = value; }
   get { return _cp_title; }
  }
  public string CP_Addr
  {
   set { _cp_addr = value; }
   get { return _cp_addr; }
  }
  public DateTime CP_StartDate
  {
   set { _cp_startdate = value; }
   get { return _cp_startdate; }
  }
  public DateTime CP_EndDate
  {
   set { _cp_enddate = value; }
   get { return _cp_enddate; }
  }
  public int CP_Type
  {
   set { _cp_type = value; }
   get { return _cp_type; }
  }
  public int CP_Mode
  {
   set { _cp_mode = value; }
   get { return _cp_mode; }
  }
  public int CP_IsCheck
  {
   set { _cp_ischeck = value; }
   get { return _cp_ischeck; }
  }
  public int CP_Company
  {
   set { _cp_company = value; }
   get { return _cp_company; }
  }
  public int CP_Dept
  {
   set { _cp_dept = value; }
   get { return _cp_dept; }
  }
  public int CP_Maker
  {
   set { _cp_maker = value; }
   get { return _cp_maker; }
  }
  public DateTime CP_MakeDate
  {
   set { _cp_makedate = value; }
   get { return _cp_makedate; }
  }
  public int CP_IsSyncMobile
  {
   set { _cp_issyncmobile = value; }
   get { return _cp_issyncmobile; }
  }
  public int CP_IsSyncOk
  {
   set { _cp_issyncok = value; }
   get { return _cp_issyncok; }
  }
  public int CP_SourceData
  {
   set { _cp_sourcedata = value; }
   get { return _cp_sourcedata; }
  }
  public int CP_SrcMainID
  {
   set { _cp_srcmainid = value; }
   get { return _cp_srcmainid; }
  }
  public int CP_SrcDetailID
  {
   set { _cp_srcdetailid = value; }
   get { return _cp_srcdetailid; }
  }
  public string CP_Content
  {
   set { _cp_content = value; }
   get { return _cp_content; }
  }
  public DateTime? CP_RecStartDate
  {
   set { _cp_recstartdate = value; }
   get { return _cp_recstartdate; }
  }
  public DateTime? CP_RecEndDate
  {
   set { _cp_recenddate = value; }
   get { return _cp_recenddate; }
  }
  public string CP_RecTitle
  {
   set { _cp_rectitle = value; }
   get { return _cp_rectitle; }
  }
  public string CP_RecAddr
  {
   set { _cp_recaddr = value; }
   get { return _cp_recaddr; }
  }
  public int? CP_RecType
  {
   set { _cp_rectype = value; }
   get { return _cp_rectype; }
  }
  public int? CP_RecMode
  {
   set { _cp_recmode = value; }
   get { return _cp_recmode; }
  }
  public int? CP_RecIsCheck
  {
   set { _cp_recischeck = value; }
   get { return _cp_recischeck; }
  }
  public int? CP_RecCompany
  {
   set { _cp_reccompany = value; }
   get { return _cp_reccompany; }
  }
  public int? CP_RecDept
  {
   set { _cp_recdept = value; }
   get { return _cp_recdept; }
  }
  public string CP_RecContent
  {
   set { _cp_reccontent = value; }
   get { return _cp_reccontent; }
  }
  public int? CP_IsAudit
  {
   set { _cp_isaudit = value; }
   get { return _cp_isaudit; }
  }
  public string CP_Evaluation
  {
   set { _cp_evaluation = value; }
   get { return _cp_evaluation; }
  }
  public string CP_EvaluateMemo
  {
   set { _cp_evaluatememo = value; }
   get { return _cp_evaluatememo; }
  }
  public int? CP_Evaluater
  {
   set { _cp_evaluater = value; }
   get { return _cp_evaluater; }
  }
  public DateTime? CP_EvaluateDate
  {
   set { _cp_evaluatedate = value; }
   get { return _cp_evaluatedate; }
  }
  /// <summary>
  /// Nullable, so null means no colour id was given. Any integer is accepted otherwise.
  /// </summary>
  public int? CP_ColorID
  {
   set { _cp_colorid = value; }
   get { return _cp_colorid; }
  }
  #endregion Model

 }
}
