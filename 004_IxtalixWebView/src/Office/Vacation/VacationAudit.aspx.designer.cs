namespace Ixtalix.Web.View.Office.Vacation
{
    public partial class VacationAudit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Store StoreVacationApplyAuditing;
        protected global::Ext.Net.Store StoreVacationApplyAudited;
        protected global::Ext.Net.Viewport MainViewPort;
        protected global::Ext.Net.FitLayout FitLayout1;
        protected global::Ext.Net.TabPanel TabPanelMeeting;
        protected global::Ext.Net.Panel TabVacationApplyAuditing;
        protected global::Ext.Net.GridPanel VacationApplyAuditing_Grid;
        protected global::Ext.Net.Toolbar MainToolBar;
        protected global::Ext.Net.Button BtnReload;
        protected global::Ext.Net.CellSelectionModel CellSelectionModel1;
        protected global::Ext.Net.PagingToolbar PagingToolBar;
        protected global::Ext.Net.Panel TabVacationApplyAudited;
        protected global::Ext.Net.GridPanel VacationApplyAudited_Grid;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.Button Button4;
        protected global::Ext.Net.CellSelectionModel CellSelGrid;
        protected global::Ext.Net.PagingToolbar PagingToolBar1;
        protected global::Ext.Net.Window vacationapplyinfo_Win;
        protected global::Ext.Net.Hidden Hid;
        protected global::Ext.Net.FormPanel tb_vacationapplyinfo_MainForm;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextField Txtvai_Person;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TextField txtVType;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.CompositeField CompositeField1;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.Panel Panel11;
        protected global::Ext.Net.TimeField tfStartDate;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.CompositeField CompositeField2;
        protected global::Ext.Net.Panel Panel12;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.Panel Panel13;
        protected global::Ext.Net.TimeField tfEndDate;
        protected global::Ext.Net.Panel Panel5;
        protected global::Ext.Net.NumberField NumDays;
        protected global::Ext.Net.Panel Panel6;
        protected global::Ext.Net.NumberField NumHours;
        protected global::Ext.Net.Panel Panel7;
        protected global::Ext.Net.TextField txtLevel;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.TextArea TxtVAI_Cause;
        protected global::Ext.Net.Button BtnCancel;
        protected global::Ext.Net.Window ideaWin;
        protected global::Ext.Net.FormPanel ideaForm;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.TextArea txtIdeaView;
        protected global::Ext.Net.Button BtnAuditSubmit;
        protected global::Ext.Net.Button BtnIdeaCancel;
    }
}
