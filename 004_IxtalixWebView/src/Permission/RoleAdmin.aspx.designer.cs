namespace Ixtalix.Web.View.Permission
{
    public partial class RoleAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store tb_roleinfo_MainStore;
        protected global::Ext.Net.Store StoreDesktop;
        protected global::Ext.Net.Store StoreCustom;
        protected global::Ext.Net.Store StoreSaleMgr;
        protected global::Ext.Net.Store StoreReport;
        protected global::Ext.Net.Store StorePermission;
        protected global::Ext.Net.Store StoreSafe;
        protected global::Ext.Net.Store StoreGlobal;
        protected global::Ext.Net.Store StoreOffice;
        protected global::Ext.Net.Store StoreBulletin;
        protected global::Ext.Net.Store StoreKB;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.GridPanel tb_roleinfo_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters tb_roleinfo_Filter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window tb_roleinfo_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel tb_roleinfo_MainForm;
        protected global::Ext.Net.TextField Txtri_name;
        protected global::Ext.Net.TextField Txtri_memo;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
        protected global::Ext.Net.Window menu_Win;
        protected global::Ext.Net.Hidden HidRoleID;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.MenuPanel mpMyMenu;
        protected global::Ext.Net.MenuItem miDesktop;
        protected global::Ext.Net.MenuItem miOffice;
        protected global::Ext.Net.MenuItem MenuItem1;
        protected global::Ext.Net.MenuItem MenuItem3;
        protected global::Ext.Net.MenuItem miBulletin;
        protected global::Ext.Net.MenuItem miKB;
        protected global::Ext.Net.MenuItem miCustom;
        protected global::Ext.Net.MenuItem miSaleMgr;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.GridPanel gpDetail;
        protected global::Ext.Net.Store StoreDetail;
        protected global::Ext.Net.RowSelectionModel RowSelectionModel1;
        protected global::Ext.Net.Button btnAuthSave;
        protected global::Ext.Net.Button btnAuthCancel;
    }
}
