namespace Ixtalix.Web.View.Meeting
{
    public partial class MyMeetingsView
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidPerson;
        protected global::Ext.Net.TextField Txtmt_tite;
        protected global::Ext.Net.TextField Txtmt_addr;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.TimeField tfStartDate;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.TimeField tfEndDate;
        protected global::Ext.Net.ComboBox cbPriority;
        protected global::Ext.Net.TextField txtMeetingPerson;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea tbEditor;
        protected global::Ext.Net.Button BtnCancel;
    }
}
