namespace Ixtalix.Web.View.Meeting
{
    public partial class MeetingMgr
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
