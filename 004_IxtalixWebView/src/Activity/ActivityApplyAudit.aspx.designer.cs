namespace Ixtalix.Web.View.Activity
{
    public partial class ActivityApplyAudit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
