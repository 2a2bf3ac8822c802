namespace Ixtalix.Web.View.Report.Sales
{
    public partial class rptDeptSaleTrend
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
    }
}
