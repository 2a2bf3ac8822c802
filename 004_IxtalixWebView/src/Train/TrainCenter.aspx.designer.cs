namespace Ixtalix.Web.View.Train
{
    public partial class TrainCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Hidden HidStatus;
        protected global::Ext.Net.Store trainStore;
        protected global::Ext.Net.Store fileStore;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.GridPanel TrainGridPanel;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button btnExec;
        protected global::Ext.Net.Button btnStart;
        protected global::Ext.Net.Button btnEnd;
        protected global::Ext.Net.RowSelectionModel RowSelectionModel2;
        protected global::Ext.Net.GridPanel FileGridPanel;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.Button Button2;
        protected global::Ext.Net.RowSelectionModel RowSelectionModel1;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
    }
}
