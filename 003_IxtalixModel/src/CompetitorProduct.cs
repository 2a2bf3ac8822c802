/*
 * Holds what is known about one competitor product as a flat set of properties over private
 * fields: an int key, an int competitor number and eighteen descriptive strings. No property
 * parses or validates its value, and none is related to another, so the class only carries values.
 * It is marked serializable, and its private fields are what runtime serialization writes.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for CompetitorProduct.
	/// </summary>
	[Serializable]
	public class CompetitorProduct
	{	
#region Fields 
        /// <summary>
		/// CP_Code
        /// </summary>
		private int _cp_code;
		/// <summary>
		/// CP_Competitor
        /// </summary>
		private int _cp_competitor;
		/// <summary>
		/// CP_Name
        /// </summary>
		private string _cp_name;
		/// <summary>
		/// CP_TimeMarket
        /// </summary>
		private string _cp_timemarket;
		/// <summary>
		/// CP_Location
        /// </summary>
		private string _cp_location;
		/// <summary>
		/// CP_Condition
        /// </summary>
		private string _cp_condition;
		/// <summary>
		/// CP_IndustryRank
        /// </summary>
		private string _cp_industryrank;
		/// <summary>
		/// CP_YearOutput
        /// </summary>
		private string _cp_yearoutput;
		/// <summary>
		/// CP_Quote
        /// </summary>
		private string _cp_quote;
		/// <summary>
		/// CP_TranPrice
        /// </summary>
		private string _cp_tranprice;
		/// <summary>
		/// CP_Advantage
        /// </summary>
		private string _cp_advantage;
		/// <summary>
		/// CP_Feature
        /// </summary>
		private string _cp_feature;
		/// <summary>
		/// CP_Shortcoming
        /// </summary>
		private string _cp_shortcoming;
		/// <summary>
		/// CP_Promotion
        /// </summary>
		private string _cp_promotion;
		/// <summary>
		/// CP_Aim
        /// </summary>
		private string _cp_aim;
		/// <summary>
		/// CP_Quality
        /// </summary>
		private string _cp_quality;
		/// <summary>
		/// CP_Spec
        /// </summary>
		private string _cp_spec;
		/// <summary>
		/// CP_AfterService
        /// </summary>
		private string _cp_afterservice;
		/// <summary>
		/// CP_Accident
        /// </summary>
		private string _cp_accident;
		/// <summary>
		/// CP_DealerReplace
        /// </summary>
		private string _cp_dealerreplace;
		
		
#endregion

#region Properties

        public CompetitorProduct()
        { }
        /// <summary>
        /// Reads 0 on a new instance, and callers cannot tell that apart from a stored 0.
        /// </summary>
        public int CP_Code
        {
            get { return _cp_code; }
            set { _cp_code = value; }
        }

        /// <summary>
        /// Links the product to its competitor by number. It reads 0 until set and accepts any int.
        /// </summary>
        public int CP_Competitor
        {
            get { return _cp_competitor; }
            set { _cp_competitor = value; }
        }

        public string CP_Name
        {
            get { return _cp_name; }
            set { _cp_name = value; }
        }

        /// <summary>
        /// The time to market is free text, not a DateTime, so no date parsing or ordering by time
        /// happens here.
        /// </summary>
        public string CP_TimeMarket
        {
            get { return _cp_timemarket; }
            set { _cp_timemarket = value; }
        }

        public string CP_Location
        {
            get { return _cp_location; }
            set { _cp_location = value; }
        }

        public string CP_Condition
        {
            get { return _cp_condition; }
            set { _cp_condition = value; }
        }

        /// <summary>
        /// Rank and yearly output are strings. Under ordinal comparison "12" sorts before "3", and
        /// any arithmetic needs parsing by the caller.
        /// </summary>
        public string CP_IndustryRank
        {
            get { return _cp_industryrank; }
            set { _cp_industryrank = value; }
        }

        public string CP_YearOutput
        {
            get { return _cp_yearoutput; }
            set { _cp_yearoutput = value; }
        }

        /// <summary>
        /// The quote and transaction price are text, not decimal. A value such as "1,200.50" is
        /// kept verbatim, and turning it into a number is left to callers, where the culture
        /// decides how separators parse.
        /// </summary>
        public string CP_Quote
        {
            get { return _cp_quote; }
            set { _cp_quote = value; }
        }

        public string CP_TranPrice
        {
            get { return _cp_tranprice; }
            set { _cp_tranprice = value; }
        }

        /// <summary>
        /// The descriptive members from here on all start null and accept any length, with no
        /// trimming and no conversion of empty strings to null.
        /// </summary>
        public string CP_Advantage
        {
            get { return _cp_advantage; }
            set { _cp_advantage = value; }
        }

        public string CP_Feature
        {
            get { return _cp_feature; }
            set { _cp_feature = value; }
        }

        public string CP_Shortcoming
        {
            get { return _cp_shortcoming; }
            set { _cp_shortcoming = value; }
        }

        public string CP_Promotion
        {
            get { return _cp_promotion; }
            set { _cp_promotion = value; }
        }

        public string CP_Aim
        {
            get { return _cp_aim; }
            set { _cp_aim = value; }
        }

        /// <summary>
        /// Quality and spec are single strings, so any structured value must be put into text by
        /// callers.
        /// </summary>
        public string CP_Quality
        {
            get { return _cp_quality; }
            set { _cp_quality = value; }
        }

        public string CP_Spec
        {
            get { return _cp_spec; }
            set { _cp_spec = value; }
        }

        public string CP_AfterService
        {
            get { return _cp_afterservice; }
            set { _cp_afterservice = value; }
        }

        public string CP_Accident
        {
            get { return _cp_accident; }
            set { _cp_accident = value; }
        }

        public string CP_DealerReplace
        {
            get { return _cp_dealerreplace; }
            set { _cp_dealerreplace = value; }
        }

        #endregion

    }
}
