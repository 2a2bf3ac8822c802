namespace Ixtalix.Web.View.Report
{
    public partial class rptBulletinSubmitDay
    {
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store StoreReport;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.Panel PanelChart;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.ToolbarSpacer ToolbarSpacer3;
        protected global::Ext.Net.Button btnSearch;
        protected global::Ext.Net.ToolbarFill ToolbarFill1;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridPanel GridPanelReport;
    }
}
