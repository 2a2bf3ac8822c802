namespace Ixtalix.Web.View.Train
{
    public partial class TrainScore
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden ExcelGridData;
        protected global::Ext.Net.Store scoreStore;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.BorderLayout BorderLayout1;
        protected global::Ext.Net.Panel PanelHead;
        protected global::Ext.Net.TableLayout TableLayout1;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TextField txtName;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextField txtLesson;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.FileUploadField BtnImportFile;
        protected global::Ext.Net.GridPanel scoreGrid;
        protected global::Ext.Net.NumberField numScoreField;
        protected global::Ext.Net.RowSelectionModel RowSelectionModel1;
        protected global::Ext.Net.Window ErrorInfoWin;
        protected global::Ext.Net.FormPanel FormPanel1;
        protected global::Ext.Net.TableLayout TableLayout6;
        protected global::Ext.Net.Panel Panel8;
        protected global::Ext.Net.Label ErrorDescLable;
        protected global::Ext.Net.Panel Panel9;
        protected global::Ext.Net.GridPanel ErrorGridPanel;
        protected global::Ext.Net.Store ErrorStore;
        protected global::Ext.Net.RowSelectionModel ErrorGridPanelRowSelectionModel;
    }
}
