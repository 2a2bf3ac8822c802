namespace Ixtalix.Web.View.HandPaper
{
    public partial class HPaperTrash
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Store trashStore;
        protected Ext.Net.Viewport vwpLayout;
        protected Ext.Net.GridPanel trashGrid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.GridFilters trashFilter;
        protected Ext.Net.CheckboxSelectionModel chkSelectGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
    }
}
