namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinWeek
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;

        protected global::Ext.Net.ResourceManager MainResourceMgr;

        protected global::Ext.Net.Hidden ExcelGridData;

        protected global::Ext.Net.Store brwStore;

        protected global::Ext.Net.Viewport MainViewPort;

        protected global::Ext.Net.FitLayout FitLayout1;

        protected global::Ext.Net.GridPanel brwGrid;

        protected global::Ext.Net.Toolbar MainToolBar;

        protected global::Ext.Net.Button BtnAdd;

        protected global::Ext.Net.Button BtnReload;

        protected global::Ext.Net.GridFilters brwFilter;

        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;

        protected global::Ext.Net.PagingToolbar PagingToolBar;
    }
}
