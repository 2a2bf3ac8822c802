namespace Ixtalix.Web.View.Report
{
    public partial class rptBulletinReview
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store StoreReport;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.Panel PanelChart;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.ToolbarSpacer ToolbarSpacer1;
        protected global::Ext.Net.NumberField txtYear;
        protected global::Ext.Net.ToolbarSpacer ToolbarSpacer2;
        protected global::Ext.Net.ComboBox cbDateType;
        protected global::Ext.Net.ToolbarSpacer ToolbarSpacer4;
        protected global::Ext.Net.ComboBox cbQuarter;
        protected global::Ext.Net.ComboBox cbMonth;
        protected global::Ext.Net.ToolbarSpacer ToolbarSpacer3;
        protected global::Ext.Net.Button btnSearch;
        protected global::Ext.Net.ToolbarFill ToolbarFill1;
        protected global::Ext.Net.Button BtnToExcel;
        protected global::Ext.Net.GridPanel GridPanelReport;
    }
}
