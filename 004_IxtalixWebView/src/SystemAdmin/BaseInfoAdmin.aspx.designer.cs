namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class BaseInfoAdmin
    {
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Hidden HidBaseID;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.BorderLayout BorderLayout1;
        protected Ext.Net.TreePanel BaseInfoTree;
        protected Ext.Net.GridPanel tb_basedetail_Grid;
        protected Ext.Net.Store tb_basedetail_MainStore;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAdd;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.GridFilters tb_basedetail_Filter;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Window tb_basedetail_Win;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.FormPanel tb_basedetail_MainForm;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.TextField Txtbd_value;
        protected Ext.Net.NumberField TxtNumbd_order;
        protected Ext.Net.Button BtnSave;
        protected Ext.Net.Button Button2;
    }
}
