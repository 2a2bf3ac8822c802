namespace Ixtalix.Web.View.SalesAdmin
{
    public partial class SaleTargetImport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Hidden HidCheck;
        protected global::Ext.Net.Hidden HidNewFile;
        protected global::Ext.Net.Hidden HiddProcType;
        protected global::Ext.Net.Hidden HidReport;
        protected global::Ext.Net.Store storeFiles;
        protected global::Ext.Net.Window Window1;
        protected global::Ext.Net.Panel panel1;
        protected global::Ext.Net.Panel panel2;
        protected global::Ext.Net.NumberField txtYear;
        protected global::Ext.Net.ComboBox cbDateType;
        protected global::Ext.Net.ComboBox cbMonth;
        protected global::Ext.Net.Panel panel9;
        protected global::Ext.Net.Panel panel12;
        protected global::Ext.Net.TextField txtUploadFileName;
        protected global::Ext.Net.Panel panel13;
        protected global::Ext.Net.Button btnUploadFile;
        protected global::Ext.Net.Panel panel14;
        protected global::Ext.Net.Button btnCancelFileUpload;
        protected global::Ext.Net.Panel panel3;
        protected global::Ext.Net.ProgressBar pFileUploadBar;
        protected global::Ext.Net.Panel panel4;
        protected global::Ext.Net.ProgressBar pWriteTDZBar;
        protected global::Ext.Net.Panel panel5;
        protected global::Ext.Net.ProgressBar pCheckDataBar;
        protected global::Ext.Net.Panel panel6;
        protected global::Ext.Net.ProgressBar pDataProcBar;
        protected global::Ext.Net.Panel panel8;
        protected global::Ext.Net.ProgressBar pWriteDDZBar;
        protected global::Ext.Net.Panel panel7;
        protected global::Ext.Net.ProgressBar pUpdateSDBar;
        protected global::Ext.Net.Panel panel10;
        protected global::Ext.Net.TextField txtStatus;
        protected global::Ext.Net.Button btnCheck;
        protected global::Ext.Net.Button btnImport;
        protected global::Ext.Net.Button btnReportDownload;
        protected global::Ext.Net.TaskManager tmWriteTDZ;
    }
}
