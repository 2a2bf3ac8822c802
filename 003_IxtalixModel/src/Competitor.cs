/*
 * Serializable record with a name, many descriptive text fields, contact details, two optional
 * numbers and a memo. Almost every descriptive value is kept as a string, including employee
 * count, market share, annual sales and sales number, so no parsing, units or numeric range apply
 * here. CM_Code is the only non-nullable number. CM_Level and CM_Property are nullable ints that
 * read null until set. Each property passes its value straight to or from its private field.
 */
using System;

namespace Ixtalix.Model
{
    /// <summary>
    /// Because the class is marked Serializable, binary serialization works from the private
    /// fields, so renaming or retyping them changes the serialized shape.
    /// </summary>
    [Serializable]
    public class Competitor
    {
        private int _cm_code;
        private string _cm_name;
        private string _cm_brandbg;
        private string _cm_background;
        private string _cm_development;
        private string _cm_employees;
        private string _cm_website;
        private string _cm_addr;
        private string _cm_marketshare;
        private string _cm_annualsales;
        private string _cm_feature;
        private string _cm_leader;
        private string _cm_bizrange;
        private int? _cm_level;
        private int? _cm_property;
        private string _cm_contactname;
        private string _cm_contacttp;
        private string _cm_contactfax;
        private string _cm_contactmail;
        private string _cm_memo;
        private string _cm_principal;
        private string _cm_principalexperience;
        private string _cm_salesnum;
        private string _cm_treatment;
        private string _cm_customerimpression;
        private string _cm_other;

        /// <summary>
        /// The empty constructor assigns nothing. Every string and both nullable ints start as
        /// null, and CM_Code starts at 0.
        /// </summary>
        public Competitor()
        { }
        #region Model

        public int CM_Code
        {
            set { _cm_code = value; }
            get { return _cm_code; }
        }
        public string CM_Name
        {
            set { _cm_name = value; }
            get { return _cm_name; }
        }
        public string CM_BrandBG
        {
            set { _cm_brandbg = value; }
            get { return _cm_brandbg; }
        }
        public string CM_Background
        {
            set { _cm_background = value; }
            get { return _cm_background; }
        }
        public string CM_Development
        {
            set { _cm_development = value; }
            get { return _cm_development; }
        }
        /// <summary>
        /// Stored as text, so a value such as "about 50" is kept as entered, and sorting on it
        /// orders alphabetically rather than numerically.
        /// </summary>
        public string CM_Employees
        {
            set { _cm_employees = value; }
            get { return _cm_employees; }
        }
        public string CM_Website
        {
            set { _cm_website = value; }
            get { return _cm_website; }
        }
        public string CM_Addr
        {
            set { _cm_addr = value; }
            get { return _cm_addr; }
        }
        /// <summary>
        /// Free text like the employee count. No percentage format, and no total across records, is
        /// enforced here.
        /// </summary>
        public string CM_MarketShare
        {
            set { _cm_marketshare = value; }
            get { return _cm_marketshare; }
        }
        public string CM_AnnualSales
        {
            set { _cm_annualsales = value; }
            get { return _cm_annualsales; }
        }
        public string CM_Feature
        {
            set { _cm_feature = value; }
            get { return _cm_feature; }
        }
        public string CM_Leader
        {
            set { _cm_leader = value; }
            get { return _cm_leader; }
        }
        public string CM_BizRange
        {
            set { _cm_bizrange = value; }
            get { return _cm_bizrange; }
        }
        /// <summary>
        /// Nullable, so an unset level (null) is distinct from 0. The class defines no list of
        /// allowed values.
        /// </summary>
        public int? CM_Level
        {
            set { _cm_level = value; }
            get { return _cm_level; }
        }
        public int? CM_Property
        {
            set { _cm_property = value; }
            get { return _cm_property; }
        }
        public string CM_ContactName
        {
            set { _cm_contactname = value; }
            get { return _cm_contactname; }
        }
        /// <summary>
        /// The phone, fax and mail fields are plain strings with no format check, so any text is
        /// stored.
        /// </summary>
        public string CM_ContactTP
        {
            set { _cm_contacttp = value; }
            get { return _cm_contacttp; }
        }
        public string CM_ContactFax
        {
            set { _cm_contactfax = value; }
            get { return _cm_contactfax; }
        }
        public string CM_ContactMail
        {
            set { _cm_contactmail = value; }
            get { return _cm_contactmail; }
        }
        public string CM_Memo
        {
            set { _cm_memo = value; }
            get { return _cm_memo; }
        }
        public string CM_Principal
        {
            set { _cm_principal = value; }
            get { return _cm_principal; }
        }
        public string CM_PrincipalExperience
        {
            set { _cm_principalexperience = value; }
            get { return _cm_principalexperience; }
        }
        /// <summary>
        /// Text, not a number, so arithmetic on it needs parsing by the caller.
        /// </summary>
        public string CM_SalesNum
        {
            set { _cm_salesnum = value; }
            get { return _cm_salesnum; }
        }
        public string CM_Treatment
        {
            set { _cm_treatment = value; }
            get { return _cm_treatment; }
        }
        public string CM_CustomerImpression
        {
            set { _cm_customerimpression = value; }
            get { return _cm_customerimpression; }
        }
        public string CM_Other
        {
            set { _cm_other = value; }
            get { return _cm_other; }
        }
        #endregion Model

    }
}
