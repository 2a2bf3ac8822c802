namespace Ixtalix.Web.View.Activity
{
    public partial class ActivityCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
