/*
 * Holds one person record with many optional attributes as serializable plain data. Apart from
 * CU_Code, every value-typed member is int? or DateTime?, so a new instance reads as null
 * everywhere except CU_Code, which starts at 0. Properties pass values straight through with no
 * trimming, format check or length limit, and no member is computed from another.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixtalix.Model
{
    /// <summary>
	/// Customer:实体类
    /// </summary>
    [Serializable]
    public class Customer	
    {
        /// <summary>
        /// Nothing is set here, so code reading a fresh instance must handle null from every
        /// property except CU_Code.
        /// </summary>
        public Customer()
        { }
        #region Model
        /// <summary>
        /// _cu_code is the only non-nullable value field, so an unset code cannot be told apart
        /// from a stored 0.
        /// </summary>
        private int _cu_code;
        /// <summary>
        /// _cu_userno is a string, so letters and leading zeros are kept as given, unlike the int
        /// _cu_code.
        /// </summary>
        private string _cu_userno;
        private string _cu_name;
        private string _cu_englishname;
        /// <summary>
        /// _cu_company and _cu_dept are bare int? values, and nothing here checks that they refer
        /// to anything or agree with each other.
        /// </summary>
        private int? _cu_company;
        private int? _cu_dept;
        /// <summary>
        /// _cu_birth is DateTime?, so an unknown value is null. Nothing here compares it with
        /// _cu_entrydate or _cu_resigndate.
        /// </summary>
        private DateTime? _cu_birth;
        private int? _cu_gender;
        private int? _cu_country;
        private int? _cu_nation;
        /// <summary>
        /// _cu_wight and _cu_hight are whole-number int? values, so a fractional measurement must
        /// be rounded by the caller before it is stored.
        /// </summary>
        private int? _cu_wight;
        private int? _cu_hight;
        private int? _cu_bloodtype;
        private int? _cu_polity;
        private int? _cu_cardtype;
        /// <summary>
        /// Nothing here validates _cu_idcard against _cu_cardtype or against any format, so any
        /// text, including an empty string, is accepted.
        /// </summary>
        private string _cu_idcard;
        private string _cu_permanentaddr;
        /// <summary>
        /// The address and _cu_postalcode fields are strings, so postal codes keep leading zeros
        /// and can contain letters.
        /// </summary>
        private string _cu_resideaddr;
        private string _cu_postalcode;
        private string _cu_housetp;
        private string _cu_officetp;
        /// <summary>
        /// _cu_telephone1 to _cu_telephone3 and _cu_mobile are separate slots with no
        /// deduplication, so the same number can appear in several of them.
        /// </summary>
        private string _cu_telephone1;
        private string _cu_telephone2;
        private string _cu_telephone3;
        private string _cu_mobile;
        /// <summary>
        /// _cu_msn, _cu_qq and _cu_email are stored as typed, and no format check is applied to any
        /// of them.
        /// </summary>
        private string _cu_msn;
        private string _cu_qq;
        private string _cu_email;
        private string _cu_jobtitle;
        private DateTime? _cu_jobtitledate;
        private string _cu_jobposition;
        private int? _cu_jobstate;
        /// <summary>
        /// _cu_entrydate and _cu_resigndate are independent, so a resign date earlier than the
        /// entry date is accepted.
        /// </summary>
        private DateTime? _cu_entrydate;
        private DateTime? _cu_resigndate;
        /// <summary>
        /// _cu_yearincome and _cu_monthincome are strings, not numbers, so comparing or summing
        /// them needs parsing first. Neither is derived from the other; for example, a month value
        /// of 1000 does not force a year value of 12000.
        /// </summary>
        private string _cu_yearincome;
        private string _cu_monthincome;
        /// <summary>
        /// _cu_culture, like the other int? codes in this class, holds whatever integer the caller
        /// stores, with no range check.
        /// </summary>
        private int? _cu_culture;
        private string _cu_graduateschool;
        private string _cu_major;
        /// <summary>
        /// _cu_marriage, _cu_health, _cu_house and _cu_vehicle each have a free-text Desc partner.
        /// Each pair is set independently, so a description may exist alongside a null code.
        /// </summary>
        private int? _cu_marriage;
        private string _cu_marriagedesc;
        private int? _cu_health;
        private string _cu_healthdesc;
        private int? _cu_house;
        private string _cu_housedesc;
        private int? _cu_vehicle;
        private string _cu_vehicledesc;
        /// <summary>
        /// _cu_character, _cu_interest, _cu_tabu and _cu_consumehabit are unbounded free text.
        /// </summary>
        private string _cu_character;
        private string _cu_interest;
        private string _cu_tabu;
        private string _cu_consumehabit;
        /// <summary>
        /// _cu_creator/_cu_createdate and _cu_maker/_cu_makedate are nullable pairs, and nothing
        /// here stamps them when the object is created or changed, so callers must set them.
        /// </summary>
        private int? _cu_creator;
        private DateTime? _cu_createdate;
        private int? _cu_maker;
        private DateTime? _cu_makedate;
        private string _cu_remark;

        public int CU_Code
        {
            set { _cu_code = value; }
            get { return _cu_code; }
        }
        public string CU_UserNo
        {
            set { _cu_userno = value; }
            get { return _cu_userno; }
        }
        public string CU_Name
        {
            set { _cu_name = value; }
            get { return _cu_name; }
        }
        public string CU_EnglishName
        {
            set { _cu_englishname = value; }
            get { return _cu_englishname; }
        }
        public int? CU_Company
        {
            set { _cu_company = value; }
            get { return _cu_company; }
        }
        public int? CU_Dept
        {
            set { _cu_dept = value; }
            get { return _cu_dept; }
        }
        public DateTime? CU_Birth
        {
            set { _cu_birth = value; }
            get { return _cu_birth; }
        }
        public int? CU_Gender
        {
            set { _cu_gender = value; }
            get { return _cu_gender; }
        }
        public int? CU_Country
        {
            set { _cu_country = value; }
            get { return _cu_country; }
        }
        public int? CU_Nation
        {
            set { _cu_nation = value; }
            get { return _cu_nation; }
        }
        public int? CU_Wight
        {
            set { _cu_wight = value; }
            get { return _cu_wight; }
        }
        public int? CU_Hight
        {
            set { _cu_hight = value; }
            get { return _cu_hight; }
        }
        public int? CU_BloodType
        {
            set { _cu_bloodtype = value; }
            get { return _cu_bloodtype; }
        }
        public int? CU_Polity
        {
            set { _cu_polity = value; }
            get { return _cu_polity; }
        }
        public int? CU_CardType
        {
            set { _cu_cardtype = value; }
            get { return _cu_cardtype; }
        }
        public string CU_IDCard
        {
            set { _cu_idcard = value; }
            get { return _cu_idcard; }
        }
        public string CU_PermanentAddr
        {
            set { _cu_permanentaddr = value; }
            get { return _cu_permanentaddr; }
        }
        public string CU_ResideAddr
        {
            set { _cu_resideaddr = value; }
            get { return _cu_resideaddr; }
        }
        public string CU_PostalCode
        {
            set { _cu_postalcode = value; }
            get { return _cu_postalcode; }
        }
        public string CU_HouseTp
        {
            set { _cu_housetp = value; }
            get { return _cu_housetp; }
        }
        public string CU_OfficeTp
        {
            set { _cu_officetp = value; }
            get { return _cu_officetp; }
        }
        public string CU_Telephone1
        {
            set { _cu_telephone1 = value; }
            get { return _cu_telephone1; }
        }
        public string CU_Telephone2
        {
            set { _cu_telephone2 = value; }
            get { return _cu_telephone2; }
        }
        public string CU_Telephone3
        {
            set { _cu_telephone3 = value; }
            get { return _cu_telephone3; }
        }
        public string CU_Mobile
        {
            set { _cu_mobile = value; }
            get { return _cu_mobile; }
        }
        public string CU_MSN
        {
            set { _cu_msn = value; }
            get { return _cu_msn; }
        }
        public string CU_QQ
        {
            set { _cu_qq = value; }
            get { return _cu_qq; }
        }
        public string CU_Email
        {
            set { _cu_email = value; }
            get { return _cu_email; }
        }
        public string CU_JobTitle
        {
            set { _cu_jobtitle = value; }
            get { return _cu_jobtitle; }
        }
        public DateTime? CU_JobTitleDate
        {
            set { _cu_jobtitledate = value; }
            get { return _cu_jobtitledate; }
        }
        public string CU_JobPosition
        {
            set { _cu_jobposition = value; }
            get { return _cu_jobposition; }
        }
        public int? CU_JobState
        {
            set { _cu_jobstate = value; }
            get { return _cu_jobstate; }
        }
        public DateTime? CU_EntryDate
        {
            set { _cu_entrydate = value; }
            get { return _cu_entrydate; }
        }
        public DateTime? CU_ResignDate
        {
            set { _cu_resigndate = value; }
            get { return _cu_resigndate; }
        }
        public string CU_YearIncome
        {
            set { _cu_yearincome = value; }
            get { return _cu_yearincome; }
        }
        public string CU_MonthIncome
        {
            set { _cu_monthincome = value; }
            get { return _cu_monthincome; }
        }
        public int? CU_Culture
        {
            set { _cu_culture = value; }
            get { return _cu_culture; }
        }
        public string CU_GraduateSchool
        {
            set { _cu_graduateschool = value; }
            get { return _cu_graduateschool; }
        }
        public string CU_Major
        {
            set { _cu_major = value; }
            get { return _cu_major; }
        }
        public int? CU_Marriage
        {
            set { _cu_marriage = value; }
            get { return _cu_marriage; }
        }
        public string CU_MarriageDesc
        {
            set { _cu_marriagedesc = value; }
            get { return _cu_marriagedesc; }
        }
        public int? CU_Health
        {
            set { _cu_health = value; }
            get { return _cu_health; }
        }
        public string CU_HealthDesc
        {
            set { _cu_healthdesc = value; }
            get { return _cu_healthdesc; }
        }
        public int? CU_House
        {
            set { _cu_house = value; }
            get { return _cu_house; }
        }
        public string CU_HouseDesc
        {
            set { _cu_housedesc = value; }
            get { return _cu_housedesc; }
        }
        public int? CU_Vehicle
        {
            set { _cu_vehicle = value; }
            get { return _cu_vehicle; }
        }
        public string CU_VehicleDesc
        {
            set { _cu_vehicledesc = value; }
            get { return _cu_vehicledesc; }
        }
        public string CU_Character
        {
            set { _cu_character = value; }
            get { return _cu_character; }
        }
        public string CU_Interest
        {
            set { _cu_interest = value; }
            get { return _cu_interest; }
        }
        public string CU_Tabu
        {
            set { _cu_tabu = value; }
            get { return _cu_tabu; }
        }
        public string CU_ConsumeHabit
        {
            set { _cu_consumehabit = value; }
            get { return _cu_consumehabit; }
        }
        public int? CU_Creator
        {
            set { _cu_creator = value; }
            get { return _cu_creator; }
        }
        public DateTime? CU_CreateDate
        {
            set { _cu_createdate = value; }
            get { return _cu_createdate; }
        }
        public int? CU_Maker
        {
            set { _cu_maker = value; }
            get { return _cu_maker; }
        }
        public DateTime? CU_MakeDate
        {
            set { _cu_makedate = value; }
            get { return _cu_makedate; }
        }
        public string CU_Remark
        {
            set { _cu_remark = value; }
            get { return _cu_remark; }
        }
        #endregion Model

    }
}
