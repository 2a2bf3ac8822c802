namespace Ixtalix.Web.View.KB
{
    public partial class MyFavorite
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store tb_docwebsite_MainStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.GridPanel tb_docwebsite_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnEdit;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters tb_docwebsite_Filter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window WebsiteWin;
        protected global::Ext.Net.Hidden HidParent;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel WebsiteWinForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.TextField TxtDW_Site;
        protected global::Ext.Net.TextField TxtDW_Name;
        protected global::Ext.Net.TextField TxtDW_Tag;
        protected global::Ext.Net.TextField TxtDW_PromotWord;
        protected global::Ext.Net.TextArea TxtMemo;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
    }
}
