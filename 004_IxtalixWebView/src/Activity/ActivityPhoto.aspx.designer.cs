namespace Ixtalix.Web.View.Activity
{
    public partial class ActivityPhoto
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
