namespace Ixtalix.Web.View.Tasks
{
    public partial class TasksMaintenance
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Store MainStoreMyTasks;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.Toolbar Toolbar2;
        protected global::Ext.Net.Button BtnEdit;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridPanel MyTasksGrid;
        protected global::Ext.Net.GridFilters tb_tasks_Filter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window PopupWin;
    }
}
