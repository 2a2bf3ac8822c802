namespace Ixtalix.Web.View.KB
{
    public partial class DocumentCenter
    {
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden HidBaseID;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.TreePanel BaseInfoTree;
        protected global::Ext.Net.GridPanel tb_basedetail_Grid;
        protected global::Ext.Net.Store tb_basedetail_MainStore;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnEdit;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters tb_basedetail_Filter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window tb_basedetail_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel tb_basedetail_MainForm;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextField Txtbd_value;
        protected global::Ext.Net.NumberField TxtNumbd_order;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button Button2;
    }
}
