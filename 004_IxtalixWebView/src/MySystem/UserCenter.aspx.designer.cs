namespace Ixtalix.Web.View.MySystem
{
    public partial class UserCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Window MailSetupWin;
        protected global::Ext.Net.FormPanel tb_bulletin_MainForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextField txtEMail;
        protected global::Ext.Net.Panel Panel15;
        protected global::Ext.Net.ComboBox cbMailType;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TextField txtSmtp;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.NumberField numSmtpPort;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.TextField txtPop3;
        protected global::Ext.Net.Panel Panel5;
        protected global::Ext.Net.NumberField numPop3Port;
        protected global::Ext.Net.Panel Panel13;
        protected global::Ext.Net.TableLayout TableLayout2;
        protected global::Ext.Net.Panel Panel6;
        protected global::Ext.Net.TextField txtMailUserName;
        protected global::Ext.Net.Panel Panel7;
        protected global::Ext.Net.TextField txtMailPassword;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.Checkbox checkBoxIsSSL;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.TextField txtGoogleAccount;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.TextField txtGooglePassword;
        protected global::Ext.Net.Panel Panel14;
        protected global::Ext.Net.TableLayout TableLayout3;
        protected global::Ext.Net.Panel Panel11;
        protected global::Ext.Net.ComboBox cbSysTheme;
        protected global::Ext.Net.Panel Panel12;
        protected global::Ext.Net.ComboBox cbLanguage;
        protected global::Ext.Net.Button BtnSave;
    }
}
