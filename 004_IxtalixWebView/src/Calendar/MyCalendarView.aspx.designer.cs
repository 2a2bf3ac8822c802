namespace Ixtalix.Web.View.Calendar
{
    public partial class MyCalendarView
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.TextField txtTitle;
        protected global::Ext.Net.TextField txtAddr;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.TimeField tfStartDate;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.TimeField tfEndDate;
        protected global::CKEditor.NET.CKEditorControl txtEditor;
        protected global::Ext.Net.Button BtnCancel;
        protected global::Ext.Net.Button btnReturn;
    }
}
