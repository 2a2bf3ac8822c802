namespace Ixtalix.Web.View.Message.Mail
{
    public partial class MsgMailOutbox
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden HidSender;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Store tb_mailoutbox_MainStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.Panel tb_mailinboxPn;
        protected global::Ext.Net.GridPanel tb_mailoutbox_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.GridFilters tb_mailoutbox_Filter;
        protected global::Ext.Net.RowSelectionModel RowSelectGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Panel PanelMain;
    }
}
