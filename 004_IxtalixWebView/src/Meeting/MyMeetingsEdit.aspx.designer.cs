namespace Ixtalix.Web.View.Meeting
{
    public partial class MyMeetingsEdit
    {
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden HidPerson;
        protected Ext.Net.Hidden HidTab;
        protected Ext.Net.Store PopupPersonStore;
        protected Ext.Net.TextField Txtmt_tite;
        protected Ext.Net.TextField Txtmt_addr;
        protected Ext.Net.DateField dtStartDate;
        protected Ext.Net.TimeField tfStartDate;
        protected Ext.Net.DateField dtEndDate;
        protected Ext.Net.TimeField tfEndDate;
        protected Ext.Net.ComboBox cbPriority;
        protected Ext.Net.TextField txtMeetingPerson;
        protected Ext.Net.Button btnSelOrg;
        protected System.Web.UI.HtmlControls.HtmlTextArea tbEditor;
        protected Ext.Net.Button BtnSave;
        protected Ext.Net.Button BtnCancel;
        protected Ext.Net.Window SelectWin;
        protected Ext.Net.FormPanel SelectWinForm;
        protected Ext.Net.TableLayout TableLayout5;
        protected Ext.Net.Panel Panel11;
        protected Ext.Net.TextField txtQueryName;
        protected Ext.Net.Button Button7;
        protected Ext.Net.Button Button8;
        protected Ext.Net.Panel Panel12;
        protected Ext.Net.GridPanel GridSelectWin;
        protected Ext.Net.Button btnSelectPerson;
        protected Ext.Net.Button Button9;
    }
}
