namespace Ixtalix.Web.View.KB
{
    public partial class MyDocumentsEdit
    {
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidDelData;
        protected global::Ext.Net.TextField TxtDOC_title;
        protected global::Ext.Net.TextField TxtDOC_subject;
        protected global::Ext.Net.TextField TxtDOC_tag;
        protected global::Ext.Net.Panel PanelDir;
        protected global::Ext.Net.ComboBox CbDirectory;
        protected global::Ext.Net.Store StoreDirectory;
        protected global::Ext.Net.Button btnAddFolder;
        protected global::Ext.Net.Panel PanelType;
        protected global::Ext.Net.ComboBox CbType;
        protected global::Ext.Net.Store StoreType;
        protected global::Ext.Net.TextField TxtDOC_promotword;
        protected global::Ext.Net.TextField txtSummary;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
        protected global::Ext.Net.Window FolderWin;
        protected global::Ext.Net.FormPanel NewDirForm;
        protected global::Ext.Net.TextField txtFolderName;
        protected global::Ext.Net.Button Button1;
        protected global::Ext.Net.Button Button2;
    }
}
