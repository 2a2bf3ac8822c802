namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinView
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;

        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;

        protected global::System.Web.UI.HtmlControls.HtmlForm SubForm;

        protected global::Ext.Net.ResourceManager MainResourceMgr;

        protected global::Ext.Net.ComboBox CbType;

        protected global::Ext.Net.Store StoreBulletinType;

        protected global::Ext.Net.DateField Dtbr_startdate;

        protected global::Ext.Net.DateField Dtbr_enddate;

        protected global::Ext.Net.TextField TxtBR_Name;

        protected global::Ext.Net.NumberField numBR_EstPrecent;

        protected global::Ext.Net.Label Label1;

        protected global::Ext.Net.NumberField numBR_AuditPrecent;

        protected global::Ext.Net.Label Label2;

        protected global::Ext.Net.TextField TxtBR_Summarize;

        protected global::Ext.Net.Button BtnCancel;
    }
}
