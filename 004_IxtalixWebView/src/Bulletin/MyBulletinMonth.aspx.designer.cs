namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinMonth
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store brmStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.GridPanel brmGrid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnEdit;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.GridFilters brmFilter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
    }
}
