/*
 * Keeps one customer organization's details: an int code, a nullable parent code, 28 string fields
 * and two nullable DateTime fields. Properties store and return values unchanged, with no parsing,
 * trimming or length checks, so any validation is left to callers.
 */
using System;


namespace Ixtalix.Model
{
	/// <summary>
	/// 客户单位:CustomerOrg
	/// </summary>
	[Serializable]
	public class CustomerOrg
	{
		public CustomerOrg()
		{}
		#region Model
		/// <summary>
		/// With [Serializable], BinaryFormatter writes private fields by name, so renaming these
		/// _ep_ fields changes the serialized shape and stops earlier payloads from reading back.
		/// </summary>
		private int _ep_code;
		/// <summary>
		/// Nullable, so "no value" is null rather than 0; nothing stops it from equalling EP_Code,
		/// and a chain of parents is not checked for cycles.
		/// </summary>
		private int? _ep_parent;
		private string _ep_name;
		private string _ep_shortname;
		private string _ep_phone;
		private string _ep_fax;
		private string _ep_postcode;
		/// <summary>
		/// Stored as free text; the categories listed in the summary are not enforced, so any
		/// string is accepted.
		/// </summary>
		private string _ep_type;
		private string _ep_website;
		private string _ep_describe;
		private string _ep_addresscode;
		private string _ep_address;
		/// <summary>
		/// Likewise free text: nothing restricts it to a single letter or to the listed grades.
		/// </summary>
		private string _ep_grade;
		/// <summary>
		/// A string rather than a DateTime, so its format is whatever the caller stores, and date
		/// comparisons need parsing first.
		/// </summary>
		private string _ep_setupdate;
		private string _ep_employee;
		private string _ep_accountno;
		private string _ep_taxno;
		private string _ep_bank;
		private string _ep_managerange;
		private string _ep_property;
		private string _ep_businesspattern;
		private string _ep_corpperson;
		/// <summary>
		/// Money-like values such as this and EP_YearMoney are strings, not decimals, so arithmetic
		/// on them needs a parse that can fail on bad text.
		/// </summary>
		private string _ep_regamount;
		private string _ep_yearmoney;
		/// <summary>
		/// Also a string, unlike EP_CreateDate and EP_MakeDate, which are typed DateTime?.
		/// </summary>
		private string _ep_yearcheckdate;
		private string _ep_backfundlimit;
		private string _ep_userno;
		/// <summary>
		/// Creator and maintainer are stored as strings here, while CustomerOrgSales keeps its
		/// maker as an int.
		/// </summary>
		private string _ep_createperson;
		/// <summary>
		/// Stays null until set; the constructor does not fill it.
		/// </summary>
		private DateTime? _ep_createdate;
		private string _ep_maker;
		/// <summary>
		/// Not updated when other properties change; a caller must set it itself.
		/// </summary>
		private DateTime? _ep_makedate;
		private string _ep_memo;
		/// <summary>
		/// 编号
		/// </summary>
		public int EP_Code
		{
			set{ _ep_code=value;}
			get{return _ep_code;}
		}
		/// <summary>
		/// 父单位
		/// </summary>
		public int? EP_Parent
		{
			set{ _ep_parent=value;}
			get{return _ep_parent;}
		}
		public string EP_Name
		{
			set{ _ep_name=value;}
			get{return _ep_name;}
		}
		/// <summary>
		/// 单位简称
		/// </summary>
		public string EP_ShortName
		{
			set{ _ep_shortname=value;}
			get{return _ep_shortname;}
		}
		/// <summary>
		/// 单位电话
		/// </summary>
		public string EP_Phone
		{
			set{ _ep_phone=value;}
			get{return _ep_phone;}
		}
		/// <summary>
		/// 单位传真
		/// </summary>
		public string EP_Fax
		{
			set{ _ep_fax=value;}
			get{return _ep_fax;}
		}
		/// <summary>
		/// 邮政编号
		/// </summary>
		public string EP_PostCode
		{
			set{ _ep_postcode=value;}
			get{return _ep_postcode;}
		}
		/// <summary>
		/// 企业类型(国,外,台 ；私，铁路，其它)
		/// </summary>
		public string EP_Type
		{
			set{ _ep_type=value;}
			get{return _ep_type;}
		}
		public string EP_WebSite
		{
			set{ _ep_website=value;}
			get{return _ep_website;}
		}
		public string EP_Describe
		{
			set{ _ep_describe=value;}
			get{return _ep_describe;}
		}
		/// <summary>
		/// 地区代码区域批次(国、省、市)
		/// </summary>
		public string EP_AddressCode
		{
			set{ _ep_addresscode=value;}
			get{return _ep_addresscode;}
		}
		/// <summary>
		/// 地区代码(细化区域内，例如：市级里的区县)
		/// </summary>
		public string EP_Address
		{
			set{ _ep_address=value;}
			get{return _ep_address;}
		}
		/// <summary>
		/// 客户分级(A-重要客户；B、C、D-普通客户)
		/// </summary>
		public string EP_Grade
		{
			set{ _ep_grade=value;}
			get{return _ep_grade;}
		}
		/// <summary>
		/// 单位建立时间
		/// </summary>
		public string EP_SetupDate
		{
			set{ _ep_setupdate=value;}
			get{return _ep_setupdate;}
		}
		public string EP_Employee
		{
			set{ _ep_employee=value;}
			get{return _ep_employee;}
		}
		public string EP_AccountNo
		{
			set{ _ep_accountno=value;}
			get{return _ep_accountno;}
		}
		public string EP_TaxNo
		{
			set{ _ep_taxno=value;}
			get{return _ep_taxno;}
		}
		public string EP_Bank
		{
			set{ _ep_bank=value;}
			get{return _ep_bank;}
		}
		public string EP_ManageRange
		{
			set{ _ep_managerange=value;}
			get{return _ep_managerange;}
		}
		public string EP_Property
		{
			set{ _ep_property=value;}
			get{return _ep_property;}
		}
		public string EP_BusinessPattern
		{
			set{ _ep_businesspattern=value;}
			get{return _ep_businesspattern;}
		}
		public string EP_CorpPerson
		{
			set{ _ep_corpperson=value;}
			get{return _ep_corpperson;}
		}
		public string EP_RegAmount
		{
			set{ _ep_regamount=value;}
			get{return _ep_regamount;}
		}
		public string EP_YearMoney
		{
			set{ _ep_yearmoney=value;}
			get{return _ep_yearmoney;}
		}
		public string EP_YearCheckDate
		{
			set{ _ep_yearcheckdate=value;}
			get{return _ep_yearcheckdate;}
		}
		public string EP_BackFundLimit
		{
			set{ _ep_backfundlimit=value;}
			get{return _ep_backfundlimit;}
		}
		/// <summary>
		/// 当前用户编号
		/// </summary>
		public string EP_UserNo
		{
			set{ _ep_userno=value;}
			get{return _ep_userno;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string EP_CreatePerson
		{
			set{ _ep_createperson=value;}
			get{return _ep_createperson;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? EP_CreateDate
		{
			set{ _ep_createdate=value;}
			get{return _ep_createdate;}
		}
		/// <summary>
		/// 维护人
		/// </summary>
		public string EP_Maker
		{
			set{ _ep_maker=value;}
			get{return _ep_maker;}
		}
		/// <summary>
		/// 维护时间
		/// </summary>
		public DateTime? EP_MakeDate
		{
			set{ _ep_makedate=value;}
			get{return _ep_makedate;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string EP_Memo
		{
			set{ _ep_memo=value;}
			get{return _ep_memo;}
		}
		#endregion Model

	}
}
