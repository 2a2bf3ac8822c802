namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailContent
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Panel PanelMail;
        protected global::Ext.Net.TextField txtSendAddr;
        protected global::Ext.Net.TextField txtRecvAddr;
        protected global::Ext.Net.TextField txtCopyAddr;
        protected global::Ext.Net.TextField txtSendDate;
        protected global::Ext.Net.TextField txtTitle;
        protected global::Ext.Net.Panel PanelContent;
        protected global::Ext.Net.Panel PanelAttach;
    }
}
