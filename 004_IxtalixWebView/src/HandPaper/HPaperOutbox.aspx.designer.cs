namespace Ixtalix.Web.View.HandPaper
{
    public partial class HPaperOutbox
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden HidSender;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Store outboxStore;
        protected global::Ext.Net.Viewport vwpLayout;
        protected global::Ext.Net.GridPanel outboxGrid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.GridFilters outboxFilter;
        protected global::Ext.Net.CheckboxSelectionModel chkSelectGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
    }
}
