namespace Ixtalix.Web.View.Activity
{
    public partial class ActivitySummarize
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
