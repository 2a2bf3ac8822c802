namespace Ixtalix.Web.View.Train
{
    public partial class TrainTeacher
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store teacherStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.FitLayout FitLayout1;
        protected global::Ext.Net.GridPanel teacherGrid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnEdit;
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters teacherFilter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window teacherWin;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel teacherMainForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TextField txtName;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextArea txtOverview;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.ComboBox CbSex;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.TextField txtHP;
        protected global::Ext.Net.Panel Panel5;
        protected global::Ext.Net.TextField txtTelephone;
        protected global::Ext.Net.Panel Panel6;
        protected global::Ext.Net.TextArea txtMemo;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
    }
}
