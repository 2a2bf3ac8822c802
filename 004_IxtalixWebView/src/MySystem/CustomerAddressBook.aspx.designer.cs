namespace Ixtalix.Web.View.MySystem
{
    public partial class CustomerAddressBook
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
