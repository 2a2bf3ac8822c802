/*
 * Holds one daily bulletin record: a date, a person, many free-text sections, and optional dates,
 * statuses and a filler. All properties are direct get/set pairs over private fields, with no
 * validation, trimming or defaults. Required-looking values use non-nullable types, and
 * later-filled ones use nullable types. An instance can therefore be built up field by field in
 * any order.
 */
using System;

namespace Ixtalix.Model
{
 /// <summary>
 /// [Serializable] lets the runtime formatters write the private fields by name. Renaming or
 /// retyping a field therefore changes the serialized form that existing data depends on.
 /// </summary>
 [Serializable]
 public class BulletinReportDay
 {
  public BulletinReportDay(){}
  #region Model
  private int _brd_code;
  /// <summary>
  /// A non-nullable DateTime starts at DateTime.MinValue, not null. An unassigned bulletin date
  /// cannot be told apart from that value.
  /// </summary>
  private DateTime _brd_bulletindate;
  private int _brd_person;
  /// <summary>
  /// The text sections are plain strings that start as null. Nothing here limits their length or
  /// replaces null with an empty string.
  /// </summary>
  private string _brd_dealerbuy;
  private string _brd_terminalsell;
  private string _brd_channelcondition;
  private string _brd_channelfaith;
  private string _brd_competitiveproduct;
  private string _brd_promotioninfo;
  private string _brd_shoppe;
  private string _brd_publicitydoc;
  private string _brd_promotionpsn;
  private string _brd_terminalreview;
  private string _brd_leftproblem;
  private string _brd_experience;
  private string _brd_lesson;
  private string _brd_risk;
  private string _brd_summarize;
  /// <summary>
  /// These five values are nullable, so an instance can leave them null, unlike the code, date and
  /// person above.
  /// </summary>
  private DateTime? _brd_submitdate;
  private int? _brd_finishedstatus;
  private int? _brd_bulletinstatus;
  private DateTime? _brd_filldate;
  private int? _brd_filler;
  private string _brd_memo;
  public int BRD_Code
  {
   set{ _brd_code=value;}
   get{return _brd_code;}
  }
  /// <summary>
  /// Returns whatever was last assigned. There is no check that the date lies in any range.
  /// </summary>
  public DateTime BRD_BulletinDate
  {
   set{ _brd_bulletindate=value;}
   get{return _brd_bulletindate;}
  }
  public int BRD_Person
  {
   set{ _brd_person=value;}
   get{return _brd_person;}
  }
  public string BRD_DealerBuy
  {
   set{ _brd_dealerbuy=value;}
   get{return _brd_dealerbuy;}
  }
  public string BRD_TerminalSell
  {
   set{ _brd_terminalsell=value;}
   get{return _brd_terminalsell;}
  }
  public string BRD_ChannelCondition
  {
   set{ _brd_channelcondition=value;}
   get{return _brd_channelcondition;}
  }
  public string BRD_ChannelFaith
  {
   set{ _brd_channelfaith=value;}
   get{return _brd_channelfaith;}
  }
  public string BRD_CompetitiveProduct
  {
   set{ _brd_competitiveproduct=value;}
   get{return _brd_competitiveproduct;}
  }
  public string BRD_PromotionInfo
  {
   set{ _brd_promotioninfo=value;}
   get{return _brd_promotioninfo;}
  }
  public string BRD_Shoppe
  {
   set{ _brd_shoppe=value;}
   get{return _brd_shoppe;}
  }
  public string BRD_PublicityDoc
  {
   set{ _brd_publicitydoc=value;}
   get{return _brd_publicitydoc;}
  }
  public string BRD_PromotionPsn
  {
   set{ _brd_promotionpsn=value;}
   get{return _brd_promotionpsn;}
  }
  public string BRD_TerminalReview
  {
   set{ _brd_terminalreview=value;}
   get{return _brd_terminalreview;}
  }
  public string BRD_LeftProblem
  {
   set{ _brd_leftproblem=value;}
   get{return _brd_leftproblem;}
  }
  public string BRD_Experience
  {
   set{ _brd_experience=value;}
   get{return _brd_experience;}
  }
  public string BRD_Lesson
  {
   set{ _brd_lesson=value;}
   get{return _brd_lesson;}
  }
  public string BRD_Risk
  {
   set{ _brd_risk=value;}
   get{return _brd_risk;}
  }
  public string BRD_Summarize
  {
   set{ _brd_summarize=value;}
   get{return _brd_summarize;}
  }
  public DateTime? BRD_SubmitDate
  {
   set{ _brd_submitdate=value;}
   get{return _brd_submitdate;}
  }
  public int? BRD_FinishedStatus
  {
   set{ _brd_finishedstatus=value;}
   get{return _brd_finishedstatus;}
  }
  public int? BRD_BulletinStatus
  {
   set{ _brd_bulletinstatus=value;}
   get{return _brd_bulletinstatus;}
  }
  public DateTime? BRD_FillDate
  {
   set{ _brd_filldate=value;}
   get{return _brd_filldate;}
  }
  public int? BRD_Filler
  {
   set{ _brd_filler=value;}
   get{return _brd_filler;}
  }
  /// <summary>
  /// The memo is unrestricted text and, like the other strings, reads null until assigned.
  /// </summary>
  public string BRD_Memo
  {
   set{ _brd_memo=value;}
   get{return _brd_memo;}
  }
  #endregion Model

 }
}
