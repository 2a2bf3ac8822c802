namespace Ixtalix.Web.View.Office.Vacation
{
    public partial class VacationDeptPsnCount
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected Ext.Net.ResourceManager ResourceManager1;
        protected Ext.Net.Hidden ExcelGridData;
        protected Ext.Net.Store StoreReport;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.BorderLayout BorderLayout1;
        protected Ext.Net.Panel PanelChart;
        protected Ext.Net.Toolbar Toolbar1;
        protected Ext.Net.DateField dtStartDate;
        protected Ext.Net.DateField dtEndDate;
        protected Ext.Net.ToolbarSpacer ToolbarSpacer3;
        protected Ext.Net.Button btnSearch;
        protected Ext.Net.ToolbarFill ToolbarFill1;
        protected Ext.Net.Button BtnToExcel;
        protected Ext.Net.GridPanel GridPanelReport;
    }
}
