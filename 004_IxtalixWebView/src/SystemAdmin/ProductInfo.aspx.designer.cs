namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class ProductInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store tb_prodinfo_MainStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.GridPanel tb_prodinfo_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnEdit;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters tb_prodinfo_Filter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window tb_prodinfo_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel tb_prodinfo_MainForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TextField Txtpi_name;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextField Txtpi_abbr;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.TextField Txtpi_handcode;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.TextField Txtpi_factory;
        protected global::Ext.Net.Panel Panel5;
        protected global::Ext.Net.TextField Txtpi_spec;
        protected global::Ext.Net.Panel Panel6;
        protected global::Ext.Net.TextField Txtpi_model;
        protected global::Ext.Net.Panel Panel7;
        protected global::Ext.Net.TextField Txtpi_batchprice;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.TextField Txtpi_buyprice;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.TextField Txtpi_supplyprice;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.TextField Txtpi_retailprice;
        protected global::Ext.Net.Panel Panel11;
        protected global::Ext.Net.TextField Txtpi_costprice;
        protected global::Ext.Net.Panel Panel12;
        protected global::Ext.Net.TextField Txtpi_stockbound;
        protected global::Ext.Net.Panel Panel13;
        protected global::Ext.Net.TextField Txtpi_stock;
        protected global::Ext.Net.Panel Panel14;
        protected global::Ext.Net.TextField Txtpi_discount;
        protected global::Ext.Net.Panel Panel15;
        protected global::Ext.Net.TextField Txtpi_specification;
        protected global::Ext.Net.Panel Panel16;
        protected global::Ext.Net.TextField Txtpi_technical;
        protected global::Ext.Net.Panel Panel17;
        protected global::Ext.Net.TextField Txtpi_faq;
        protected global::Ext.Net.Panel Panel18;
        protected global::Ext.Net.TextField Txtpi_memo;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
    }
}
