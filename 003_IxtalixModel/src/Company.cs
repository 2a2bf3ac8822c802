/*
 * Holds one company's profile: identity and optional parent, contact and address text,
 * registration and banking text, figures and operator stamp. Every property is a direct get/set
 * pair over its field, so the object keeps exactly what callers assign. Only the code is a
 * required integer. The parent, setup date and operator date are nullable, and the rest are
 * strings.
 */
using System;

namespace Ixtalix.Model
{
 /// <summary>
 /// [Serializable] makes the runtime formatters record these private fields by name. Changing a
 /// field name or type changes the serialized layout.
 /// </summary>
 [Serializable]
 public class Company
 {
  public Company() { }
  #region Model
  private int _ep_code;
  /// <summary>
  /// Nullable, so an instance can carry no parent code at all. EP_Code cannot be null and reads 0
  /// until set.
  /// </summary>
  private int? _ep_parentcode;
  private string _ep_name;
  private string _ep_shortname;
  private string _ep_phone;
  private string _ep_fax;
  private string _ep_postcode;
  private string _ep_website;
  private string _ep_describe;
  private string _ep_addresscode;
  private string _ep_address;
  private DateTime? _ep_setupdate;
  /// <summary>
  /// Employee count, registered amount, yearly profit and yearly money are strings. This class does
  /// no parsing or numeric checking, so any text, including empty or non-numeric, is kept.
  /// </summary>
  private string _ep_employee;
  private string _ep_accountno;
  private string _ep_taxno;
  private string _ep_bank;
  private string _ep_managerange;
  private string _ep_propertyno;
  private string _ep_corpperson;
  private string _ep_regamount;
  private string _ep_yearprofit;
  private string _ep_yearmoney;
  private string _ep_industry;
  /// <summary>
  /// The operator is stored as text, not as an integer reference. The operator date is nullable and
  /// stays null until set.
  /// </summary>
  private string _ep_opperson;
  private DateTime? _ep_opdate;
  private string _ep_memo;
  public int EP_Code
  {
   set { _ep_code = value; }
   get { return _ep_code; }
  }
  public int? EP_ParentCode
  {
   set { _ep_parentcode = value; }
   get { return _ep_parentcode; }
  }
  public string EP_Name
  {
   set { _ep_name = value; }
   get { return _ep_name; }
  }
  public string EP_ShortName
  {
   set { _ep_shortname = value; }
   get { return _ep_shortname; }
  }
  public string EP_Phone
  {
   set { _ep_phone = value; }
   get { return _ep_phone; }
  }
  public string EP_Fax
  {
   set { _ep_fax = value; }
   get { return _ep_fax; }
  }
  public string EP_PostCode
  {
   set { _ep_postcode = value; }
   get { return _ep_postcode; }
  }
  public string EP_WebSite
  {
   set { _ep_website = value; }
   get { return _ep_website; }
  }
  public string EP_Describe
  {
   set { _ep_describe = value; }
   get { return _ep_describe; }
  }
  /// <summary>
  /// The address code and the address are separate strings. Nothing here keeps them consistent with
  /// each other.
  /// </summary>
  public string EP_AddressCode
  {
   set { _ep_addresscode = value; }
   get { return _ep_addresscode; }
  }
  public string EP_Address
  {
   set { _ep_address = value; }
   get { return _ep_address; }
  }
  public DateTime? EP_SetupDate
  {
   set { _ep_setupdate = value; }
   get { return _ep_setupdate; }
  }
  public string EP_Employee
  {
   set { _ep_employee = value; }
   get { return _ep_employee; }
  }
  public string EP_AccountNo
  {
   set { _ep_accountno = value; }
   get { return _ep_accountno; }
  }
  public string EP_TaxNo
  {
   set { _ep_taxno = value; }
   get { return _ep_taxno; }
  }
  public string EP_Bank
  {
   set { _ep_bank = value; }
   get { return _ep_bank; }
  }
  public string EP_ManageRange
  {
   set { _ep_managerange = value; }
   get { return _ep_managerange; }
  }
  public string EP_PropertyNo
  {
   set { _ep_propertyno = value; }
   get { return _ep_propertyno; }
  }
  public string EP_CorpPerson
  {
   set { _ep_corpperson = value; }
   get { return _ep_corpperson; }
  }
  public string EP_RegAmount
  {
   set { _ep_regamount = value; }
   get { return _ep_regamount; }
  }
  public string EP_YearProfit
  {
   set { _ep_yearprofit = value; }
   get { return _ep_yearprofit; }
  }
  public string EP_YearMoney
  {
   set { _ep_yearmoney = value; }
   get { return _ep_yearmoney; }
  }
  public string EP_Industry
  {
   set { _ep_industry = value; }
   get { return _ep_industry; }
  }
  public string EP_OpPerson
  {
   set { _ep_opperson = value; }
   get { return _ep_opperson; }
  }
  public DateTime? EP_OpDate
  {
   set { _ep_opdate = value; }
   get { return _ep_opdate; }
  }
  public string EP_Memo
  {
   set { _ep_memo = value; }
   get { return _ep_memo; }
  }
  #endregion Model
 }
}
