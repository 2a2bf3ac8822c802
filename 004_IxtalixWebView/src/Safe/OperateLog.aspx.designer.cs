namespace Ixtalix.Web.View.Safe
{
    public partial class OperateLog
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store tb_operatelog_MainStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.GridPanel tb_operatelog_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnView;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters tb_operatelog_Filter;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window tb_operatelog_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Hidden HVal;
        protected global::Ext.Net.FormPanel tb_operatelog_MainForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TextField txtUser;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.Button BtnFind;
        protected global::Ext.Net.Button BtnCancel;
    }
}
