/*
 * Stores one target for a product and organization: quantity, price and amount as decimals, a
 * target date and a make date, and COT_Sales and COT_Maker as ints. Every member is non-nullable,
 * so unset numbers read 0 and unset dates read DateTime.MinValue rather than null. The properties
 * only hold values, and the class is marked serializable.
 */
using System;

namespace Ixtalix.Model
{	
	/// <summary>
	/// Entity class for CustomerOrgTarget.
	/// </summary>
	[Serializable]
	public class CustomerOrgTarget
	{	
#region Fields 
        /// <summary>
		/// COT_Code
        /// </summary>
		private int _cot_code;
		/// <summary>
		/// COT_ProdNo
        /// </summary>
		private int _cot_prodno;
		/// <summary>
		/// COT_Organize
        /// </summary>
		private int _cot_organize;
		/// <summary>
		/// COT_TargetQuan
        /// </summary>
		private decimal _cot_targetquan;
		/// <summary>
		/// COT_Price
        /// </summary>
		private decimal _cot_price;
		/// <summary>
		/// COT_Amount
        /// </summary>
		private decimal _cot_amount;
		/// <summary>
		/// COT_TargetDate
        /// </summary>
		private DateTime _cot_targetdate;
		/// <summary>
		/// COT_Sales
        /// </summary>
		private int _cot_sales;
		/// <summary>
		/// COT_Maker
        /// </summary>
		private int _cot_maker;
		/// <summary>
		/// COT_MakeDate
        /// </summary>
		private DateTime _cot_makedate;
		
		
#endregion

#region Properties

        public CustomerOrgTarget()
        { }
        public int COT_Code
        {
            get { return _cot_code; }
            set { _cot_code = value; }
        }

        public int COT_ProdNo
        {
            get { return _cot_prodno; }
            set { _cot_prodno = value; }
        }

        public int COT_Organize
        {
            get { return _cot_organize; }
            set { _cot_organize = value; }
        }

        /// <summary>
        /// A decimal keeps exact base-10 values, so quantities such as 0.1 add up without binary
        /// rounding error.
        /// </summary>
        public decimal COT_TargetQuan
        {
            get { return _cot_targetquan; }
            set { _cot_targetquan = value; }
        }

        public decimal COT_Price
        {
            get { return _cot_price; }
            set { _cot_price = value; }
        }

        /// <summary>
        /// Stored on its own, not derived: setting COT_Price to 2 and COT_TargetQuan to 3 leaves
        /// COT_Amount at 0 until a caller sets it to 6 or to another value.
        /// </summary>
        public decimal COT_Amount
        {
            get { return _cot_amount; }
            set { _cot_amount = value; }
        }

        public DateTime COT_TargetDate
        {
            get { return _cot_targetdate; }
            set { _cot_targetdate = value; }
        }

        public int COT_Sales
        {
            get { return _cot_sales; }
            set { _cot_sales = value; }
        }

        public int COT_Maker
        {
            get { return _cot_maker; }
            set { _cot_maker = value; }
        }

        /// <summary>
        /// Nothing here orders the make date against the target date.
        /// </summary>
        public DateTime COT_MakeDate
        {
            get { return _cot_makedate; }
            set { _cot_makedate = value; }
        }

        #endregion

    }
}
