namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailNew
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidType;
        protected global::Ext.Net.Store PopupPersonStore;
        protected global::Ext.Net.TextField txtSender;
        protected global::Ext.Net.TextField txtRecv;
        protected global::Ext.Net.Button btnRecver;
        protected global::Ext.Net.TextField txtCopyer;
        protected global::Ext.Net.Button btnCopyer;
        protected global::Ext.Net.TextField txtTitle;
        protected global::Ext.Net.Panel PanelMain;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Window SelectWin;
        protected global::Ext.Net.FormPanel SelectWinForm;
        protected global::Ext.Net.TableLayout TableLayout5;
        protected global::Ext.Net.Panel Panel6;
        protected global::Ext.Net.TextField txtQueryName;
        protected global::Ext.Net.Button Button7;
        protected global::Ext.Net.Button Button8;
        protected global::Ext.Net.Panel Panel7;
        protected global::Ext.Net.GridPanel GridSelectWin;
        protected global::Ext.Net.Button Button5;
        protected global::Ext.Net.Button Button6;
    }
}
