namespace Ixtalix.Web.View.Safe
{
    public partial class LoginHistory
    {
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Store tb_loginhistory_MainStore;
        protected Ext.Net.Viewport MainViewPort;
        protected Ext.Net.GridPanel tb_loginhistory_Grid;
        protected Ext.Net.Toolbar MainToolBar;
        protected Ext.Net.Button BtnView;
        protected Ext.Net.Button BtnReload;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.GridFilters tb_loginhistory_Filter;
        protected Ext.Net.PagingToolbar PagingToolBar;
        protected Ext.Net.Window tb_loginhistory_Win;
        protected Ext.Net.Hidden Hid;
        protected Ext.Net.Hidden HVal;
        protected Ext.Net.FormPanel tb_loginhistory_MainForm;
        protected Ext.Net.TextField TxtNumlh_user;
        protected Ext.Net.DateField Dtlh_logintime;
        protected Ext.Net.DateField Dtlh_exittime;
        protected Ext.Net.TextField Txtus_mac;
        protected Ext.Net.TextField Txtus_computername;
        protected Ext.Net.DateField Dtlh_endLogintime;
        protected Ext.Net.DateField Dtlh_endExittime;
        protected Ext.Net.TextField Txtus_ipaddress;
        protected Ext.Net.Button BtnFind;
        protected Ext.Net.Button BtnCancel;
    }
}
