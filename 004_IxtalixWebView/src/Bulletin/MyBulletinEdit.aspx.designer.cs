namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinEdit
    {
        protected global::Ext.Net.Hidden HidDelData;

        protected global::Ext.Net.Hidden HidText;

        protected global::Ext.Net.Store StoreBulletinType;

        protected global::Ext.Net.TextField TxtBR_Name;

        protected global::Ext.Net.ComboBox CbType;

        protected global::Ext.Net.DateField Dtbr_startdate;

        protected global::Ext.Net.DateField Dtbr_enddate;

        protected global::Ext.Net.NumberField numBR_EstPrecent;

        protected global::Ext.Net.NumberField numBR_AuditPrecent;

        protected global::Ext.Net.TextField TxtBR_Summarize;
    }
}
