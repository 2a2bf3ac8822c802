namespace Ixtalix.Web.View.Announcement
{
    public partial class AnnouncementReadList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store AnnStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.GridPanel AnnGrid;
        protected global::Ext.Net.GridFilters AnnFilter;
        protected global::Ext.Net.RowSelectionModel rowGridbulletin;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
    }
}
