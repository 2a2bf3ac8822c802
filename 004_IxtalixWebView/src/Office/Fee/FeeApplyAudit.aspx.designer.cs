namespace Ixtalix.Web.View.Office.Fee
{
    public partial class FeeApplyAudit
    {
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Store StorefeeapplyAuditing;
        protected Ext.Net.Store StorefeeapplyAudited;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.FitLayout FitLayout1;
        protected Ext.Net.TabPanel TabPanelMeeting;
        protected Ext.Net.Panel TabApplyAuditing;
        protected Ext.Net.GridPanel feeApplyAuditing_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnAgree;
        protected Ext.Net.Button BtnReject;
        protected Ext.Net.Button BtnView;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.CheckboxSelectionModel CheckBoxGrid;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Panel TabApplyAudited;
        protected Ext.Net.GridPanel feeApplyAudited_Grid;
        protected Ext.Net.Toolbar Toolbar1;
        protected Ext.Net.Button Button2;
        protected Ext.Net.Button Button4;
        protected Ext.Net.RowSelectionModel RowSelectionModel1;
        protected Ext.Net.PagingToolbar PagingToolBar1;
        protected Ext.Net.Window feeapply_Win;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.FormPanel tb_feeapply_MainForm;
        protected Ext.Net.TableLayout TableLayout1;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.TextField TxtPerson;
        protected Ext.Net.Panel Panel7;
        protected Ext.Net.TextField TxtGuarantor;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.DateField dtApplyDate;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.NumberField NumAmount;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.NumberField TxtNumfa_usetime;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TextField Txtfa_cause;
        protected Ext.Net.Button BtnCancel;
    }
}
