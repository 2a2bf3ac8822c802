namespace Ixtalix.Web.View.Office.BusinessTrip
{
    public partial class BusinessTripAudit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Store StorebusinesstripAuditing;
        protected global::Ext.Net.Store StorebusinesstripAudited;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.FitLayout FitLayout1;
        protected global::Ext.Net.TabPanel TabPanelMeeting;
        protected global::Ext.Net.Panel TabBusinessTripAuditing;
        protected global::Ext.Net.GridPanel businessTripAuditing_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.CellSelectionModel CellSelGrid1;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Panel TabBusinessTripAudited;
        protected global::Ext.Net.GridPanel businessTripAudited_Grid;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.Button Button4;
        protected global::Ext.Net.CellSelectionModel CellSelGrid2;
        protected global::Ext.Net.PagingToolbar PagingToolBar1;
        protected global::Ext.Net.Window businesstrip_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel tb_businesstrip_MainForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.TextField TxtPerson;
        protected global::Ext.Net.Panel Panel18;
        protected global::Ext.Net.DateField dtApplyDate;
        protected global::Ext.Net.Panel Panel19;
        protected global::Ext.Net.CompositeField CompositeField1;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.Panel Panel11;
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
        protected global::Ext.Net.Button BtnCancel;
        protected global::Ext.Net.Window ideaWin;
        protected global::Ext.Net.FormPanel ideaForm;
        protected global::Ext.Net.Panel Panel7;
        protected global::Ext.Net.TextArea txtIdeaView;
        protected global::Ext.Net.Button BtnAuditSubmit;
        protected global::Ext.Net.Button BtnIdeaCancel;
    }
}
