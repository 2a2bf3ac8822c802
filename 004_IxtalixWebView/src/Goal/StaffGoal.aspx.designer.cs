namespace Ixtalix.Web.View.Goal
{
    public partial class StaffGoal
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden AllotGridData;
        protected global::Ext.Net.Hidden HidYear;
        protected global::Ext.Net.Hidden HidPsn;
        protected global::Ext.Net.Hidden HidName;
        protected global::Ext.Net.Store StoreStaffGoalList;
        protected global::Ext.Net.Store StoreStaffGoal;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.FitLayout FitLayout1;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.Toolbar Toolbar2;
        protected global::Ext.Net.NumberField txtYear;
        protected global::Ext.Net.ToolbarSpacer ToolbarSpacer3;
        protected global::Ext.Net.Button btnSearch;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.ToolTip ToolTip1;
        protected global::Ext.Net.GridPanel StaffGoalGrid;
        protected global::Ext.Net.GridFilters StaffGoalFilter;
        protected global::Ext.Net.CellSelectionModel CellBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window GoalAllotWin;
        protected global::Ext.Net.GridPanel GoalAllotGrid;
        protected global::Ext.Net.NumberField numGridGoalQuan;
        protected global::Ext.Net.NumberField numGridGoalAmount;
        protected global::Ext.Net.NumberField numGridGoalCustomers;
        protected global::Ext.Net.NumberField numGridGoalMS;
        protected global::Ext.Net.CellSelectionModel CellSelModel;
        protected global::Ext.Net.Button btnSave;
        protected global::Ext.Net.Button Button12;
    }
}
