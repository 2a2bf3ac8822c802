namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailSpam
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
