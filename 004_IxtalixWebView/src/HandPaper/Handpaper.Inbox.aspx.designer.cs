namespace Ixtalix.Web.View.HandPaper
{
    public partial class HPaperInbox
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Hidden HidSender;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.Hidden HidRow;
        protected Ext.Net.Store inboxStore;
        protected Ext.Net.Viewport vwpLayout;
        protected Ext.Net.GridPanel inboxGrid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnDel;
        protected Ext.Net.GridFilters inboxFilter;
        protected Ext.Net.CheckboxSelectionModel chkSelectGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
    }
}
