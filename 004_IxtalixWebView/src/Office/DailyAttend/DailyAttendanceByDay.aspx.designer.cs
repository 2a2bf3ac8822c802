namespace Ixtalix.Web.View.Office.DailyAttend
{
    public partial class DailyAttendanceByDay
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Hidden HVal;
        protected global::Ext.Net.Store DailyAttendance_MainStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.DatePicker daDatePicker;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridPanel DailyAttendance_Grid;
        protected global::Ext.Net.GridFilters DailyAttendance_Filter;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
    }
}
