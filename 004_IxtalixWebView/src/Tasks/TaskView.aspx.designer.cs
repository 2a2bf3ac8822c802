namespace Ixtalix.Web.View.Tasks
{
    public partial class TaskView
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidDelData;
        protected global::Ext.Net.Hidden HidDelPsnData;
        protected global::Ext.Net.Hidden HidSignDelPsnData;
        protected global::Ext.Net.Hidden HidSetPsn;
        protected global::Ext.Net.Hidden HidSignSetPsn;
        protected global::Ext.Net.Hidden HidDelSetPsnData;
        protected global::Ext.Net.Hidden HidDeptID;
        protected global::Ext.Net.Hidden HidBtnSearch;
        protected global::Ext.Net.Hidden HidIsReader;
        protected global::Ext.Net.FormPanel FormPanelSub;
        protected global::Ext.Net.Panel Panel14;
        protected global::Ext.Net.Label lblName;
        protected global::Ext.Net.Panel panel2;
        protected global::Ext.Net.Panel panelContent;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.Label lblStartDate;
        protected global::Ext.Net.Panel Panel16;
        protected global::Ext.Net.Label lblEndDate;
        protected global::Ext.Net.Panel Panel13;
        protected global::Ext.Net.Label lblExecuter;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.Label lblPriority;
        protected global::Ext.Net.Panel Panel11;
        protected global::Ext.Net.Label lblAssist;
        protected global::Ext.Net.Panel Panel27;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::Ext.Net.Button BtnReturn;
    }
}
