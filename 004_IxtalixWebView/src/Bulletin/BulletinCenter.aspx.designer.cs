namespace Ixtalix.Web.View.Bulletin
{
    public partial class BulletinCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;

        protected global::Ext.Net.ResourceManager MainResourceMgr;

        protected global::Ext.Net.Hidden ExcelGridData;

        protected global::Ext.Net.Hidden HidSelectID;

        protected global::Ext.Net.Store tb_bulletinreport_MainStore;

        protected global::Ext.Net.Viewport MainViewPort;

        protected global::Ext.Net.FitLayout FitLayout1;

        protected global::Ext.Net.GridPanel tb_bulletinreport_Grid;

        protected global::Ext.Net.Toolbar MainToolBar;

        protected global::Ext.Net.Button BtnView;

        protected global::Ext.Net.Button BtnReload;

        protected global::Ext.Net.Button BtnToExcel;

        protected global::Ext.Net.ToolTip ToolTip1;

        protected global::Ext.Net.GridFilters tb_bulletinreport_Filter;

        protected global::Ext.Net.RowSelectionModel RowSelectionGrid;

        protected global::Ext.Net.PagingToolbar PagingToolBar;

        protected global::Ext.Net.Window PopupWin;

        protected global::Ext.Net.Window ReviewWin;

        protected global::Ext.Net.FormPanel ReviewMainForm;

        protected global::Ext.Net.Panel Panel1;

        protected global::Ext.Net.TextArea taContent;

        protected global::Ext.Net.Button BtnReview;

        protected global::Ext.Net.Button BtnCancel;
    }
}
