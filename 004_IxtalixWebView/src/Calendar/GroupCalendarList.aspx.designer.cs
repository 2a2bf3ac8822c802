namespace Ixtalix.Web.View.Calendar
{
    public partial class GroupCalendarList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Store Store1;
        protected global::Ext.Net.TreePanel EmployeeTree;
        protected global::Ext.Net.CalendarPanel MyCalendarPanel;
        protected global::Ext.Net.Window PopupWin;
    }
}
