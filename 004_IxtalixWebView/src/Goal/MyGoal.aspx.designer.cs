namespace Ixtalix.Web.View.Goal
{
    public partial class MyGoal
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.Store StorePsnGoal;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.FitLayout FitLayout1;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.Toolbar Toolbar2;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.ToolTip ToolTip1;
        protected Ext.Net.GridPanel PsnGoalGrid;
        protected Ext.Net.GridFilters PsnGoalFilter;
        protected Ext.Net.CellSelectionModel CellBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Window GoalOPWin;
        protected Ext.Net.BorderLayout BorderLayout1;
        protected Ext.Net.Panel PanelGoal;
        protected Ext.Net.TableLayout TableLayout1;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.TextField txtGoalQuan;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.TextField txtGoalAmount;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TextField txtGoalCustomers;
        protected Ext.Net.Panel Panel7;
        protected Ext.Net.TextField txtGoalMS;
        protected Ext.Net.FormPanel fpEdit;
        protected Ext.Net.TableLayout tl0;
        protected Ext.Net.Panel Panel14;
        protected Ext.Net.NumberField txtFactQuan;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.NumberField txtFactAmount;
        protected Ext.Net.Panel Panel16;
        protected Ext.Net.NumberField txtFactCustomers;
        protected Ext.Net.Panel Panel8;
        protected Ext.Net.NumberField txtFactMS;
        protected Ext.Net.Panel PanelType;
        protected Ext.Net.TextField txtRisk;
        protected Ext.Net.Button btnFinish;
        protected Ext.Net.Button Button12;
    }
}
