namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class SysVersionInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Window VersionInfoWin;
        protected global::Ext.Net.FormPanel tb_bulletin_MainForm;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.TextField TextField1;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.HyperLink HyperLink1;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.TextField txtPop3;
        protected global::Ext.Net.Panel Panel6;
        protected global::Ext.Net.HyperLink HyperLink2;
        protected global::Ext.Net.Panel Panel5;
        protected global::Ext.Net.TextField TextField2;
        protected global::Ext.Net.Panel Panel13;
        protected global::Ext.Net.TextField TextField3;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.TextField TextField4;
    }
}
