namespace Ixtalix.Web.View.Permission
{
    public partial class UserPermission
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store tb_userrole_MainStore;
        protected global::Ext.Net.Store Store_UserCombo;
        protected global::Ext.Net.Store Store_RoleCombo;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.GridPanel tb_userrole_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.CellSelectionModel CellSelectG;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window tb_userrole_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel tb_userrole_MainForm;
        protected global::Ext.Net.ComboBox ComboBoxUser;
        protected global::Ext.Net.ComboBox ComboBoxRole;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
    }
}
