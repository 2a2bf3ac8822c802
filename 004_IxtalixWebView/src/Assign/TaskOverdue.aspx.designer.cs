namespace Ixtalix.Web.View.Assign
{
    public partial class TaskOverdue
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Store MainStoreMyTasks;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.FitLayout FitLayout1;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.Toolbar Toolbar2;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.ToolTip ToolTip1;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button btnHelp;
        protected global::Ext.Net.GridPanel MyTasksGrid;
        protected global::Ext.Net.GridFilters tb_tasks_Filter;
        protected global::Ext.Net.CellSelectionModel CellSelGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window PopWin;
        protected global::Ext.Net.FormPanel fpEdit;
        protected global::Ext.Net.TableLayout tl0;
        protected global::Ext.Net.Panel Panel14;
        protected global::Ext.Net.TextField txtName;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.TextField txtStartdate;
        protected global::Ext.Net.Panel Panel16;
        protected global::Ext.Net.TextField txtEnddate;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.TextField txtDeadline;
        protected global::Ext.Net.Panel Panel17;
        protected global::Ext.Net.TableLayout TableLayout2;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.TextField txtWorkTime;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.Label Label1;
        protected global::Ext.Net.Panel Panel11;
        protected global::Ext.Net.Panel Panel12;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TextField txtStartDate2;
        protected global::Ext.Net.Panel Panel20;
        protected global::Ext.Net.TextField txtEnddate2;
        protected global::Ext.Net.Panel Panel24;
        protected global::Ext.Net.TableLayout TableLayout5;
        protected global::Ext.Net.Panel Panel25;
        protected global::Ext.Net.TextField txtWorktime2;
        protected global::Ext.Net.Panel Panel26;
        protected global::Ext.Net.Label Label2;
        protected global::Ext.Net.Panel PanelPrt;
        protected global::Ext.Net.TableLayout TableLayout6;
        protected global::Ext.Net.Panel Panel23;
        protected global::Ext.Net.TextField txtPercent;
        protected global::Ext.Net.Panel Panel28;
        protected global::Ext.Net.Label Label3;
        protected global::Ext.Net.Panel Panel13;
        protected global::Ext.Net.TextField txtContent;
        protected global::Ext.Net.Button Button12;
        protected global::Ext.Net.Window winHelp;
    }
}
