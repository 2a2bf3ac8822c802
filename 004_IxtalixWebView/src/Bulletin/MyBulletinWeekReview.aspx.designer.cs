namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinWeekReview
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Hidden HidSel;
        protected global::Ext.Net.Store bbrwStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.FormPanel SelectWinForm12;
        protected global::Ext.Net.TableLayout TableLayout6;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.Button btnQryPrev;
        protected global::Ext.Net.Panel Panel18;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.Panel Panel14;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.Button btnQryNext;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.Button btnFormQuery;
        protected global::Ext.Net.GridPanel bbrwGrid;
        protected global::Ext.Net.GridFilters bbrwFilter;
        protected global::Ext.Net.RowSelectionModel rsGrid1;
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
