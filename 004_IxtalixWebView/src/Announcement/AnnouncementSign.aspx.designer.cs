namespace Ixtalix.Web.View.Announcement
{
    public partial class AnnouncementSign
    {
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;

        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;

        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;

        protected global::Ext.Net.ResourceManager MainResourceMgr;

        protected global::Ext.Net.FormPanel myForm;

        protected global::Ext.Net.Panel PanelTitle;

        protected global::Ext.Net.Panel PanelText;

        protected global::Ext.Net.Button BtnSave;

        protected global::Ext.Net.Button btnReturn;
    }
}
