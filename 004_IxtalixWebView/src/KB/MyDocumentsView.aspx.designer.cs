namespace Ixtalix.Web.View.KB
{
    public partial class MyDocumentsView
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidFilePath;
        protected global::Ext.Net.TextField TxtDOC_title;
        protected global::Ext.Net.TextField TxtDOC_subject;
        protected global::Ext.Net.TextField TxtDOC_tag;
        protected global::Ext.Net.TextField TxtDirectory;
        protected global::Ext.Net.TextField TxtDOC_Type;
        protected global::Ext.Net.TextField TxtDOC_Promotword;
        protected global::Ext.Net.TextField txtSummary;
        protected global::Ext.Net.Panel PanelMain;
    }
}
