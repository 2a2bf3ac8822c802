/*
 * Code-behind for a page derived from ParentPage whose load handler does nothing.
 */
using System;

namespace Ixtalix.Web.View.MySystem
{
    public partial class CustomerAddressBook : Ixtalix.Web.ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
