namespace Ixtalix.Web.View.Office.BusinessTrip
{
    public partial class BusinessTripApply
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store tb_businesstripapply_MainStore;
        protected global::Ext.Net.Store PopupPersonStore;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.GridPanel tb_businesstripapply_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnAdd;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridFilters tb_businesstripapply_Filter;
        protected global::Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Window businesstripapply_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.Hidden HidPerson;
        protected global::Ext.Net.FormPanel btaMainForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel11;
        protected global::Ext.Net.TextField TxtPerson;
        protected global::Ext.Net.Button btnSelPerson;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.ComboBox CbOutType;
        protected global::Ext.Net.Store StoreOutType;
        protected global::Ext.Net.Panel Panel18;
        protected global::Ext.Net.DateField dtApplyDate;
        protected global::Ext.Net.Panel Panel19;
        protected global::Ext.Net.CompositeField CompositeField1;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.TimeField tfStartDate;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.CompositeField CompositeField2;
        protected global::Ext.Net.Panel Panel12;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.Panel Panel13;
        protected global::Ext.Net.TimeField tfEndDate;
        protected global::Ext.Net.Panel Panel20;
        protected global::Ext.Net.TextField TxtAddress;
        protected global::Ext.Net.Panel Panel21;
        protected global::Ext.Net.TextField TxtMoney;
        protected global::Ext.Net.Panel Panel22;
        protected global::Ext.Net.TextField TxtWork;
        protected global::Ext.Net.Panel Panel23;
        protected global::Ext.Net.TextField TxtCause;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
        protected global::Ext.Net.Window SelectWin;
        protected global::Ext.Net.FormPanel SelectWinForm;
        protected global::Ext.Net.TableLayout TableLayout5;
        protected global::Ext.Net.Panel Panel16;
        protected global::Ext.Net.TextField txtQueryName;
        protected global::Ext.Net.Button Button7;
        protected global::Ext.Net.Button Button8;
        protected global::Ext.Net.Panel Panel17;
        protected global::Ext.Net.GridPanel GridSelectWin;
        protected global::Ext.Net.Button Button5;
        protected global::Ext.Net.Button Button6;
    }
}
