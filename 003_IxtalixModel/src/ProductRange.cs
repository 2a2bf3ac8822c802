/*
 * Serializable record pairing an int user value with an int product value under its own int code.
 * All three default to 0 and are stored without checks.
 */
using System;

namespace Ixtalix.Model
{
    [Serializable]
    public class ProductRange
    {
        private int _pr_code;
        private int _pr_user;
        private int _pr_product;

        public ProductRange()
        { }
        public int PR_Code
        {
            set { _pr_code = value; }
            get { return _pr_code; }
        }
        public int PR_User
        {
            set { _pr_user = value; }
            get { return _pr_user; }
        }
        public int PR_Product
        {
            set { _pr_product = value; }
            get { return _pr_product; }
        }
    }
}
