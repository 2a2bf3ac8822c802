namespace Ixtalix.Web.View.Article
{
    public partial class ArticleNew
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm MainForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidDelData;
        protected global::Ext.Net.Hidden HidImgPath;
        protected global::Ext.Net.Hidden HidClass;
        protected global::Ext.Net.Hidden HidBaseID;
        protected global::Ext.Net.FormPanel myForm;
        protected global::Ext.Net.TextField txtTitle;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.CompositeField CompositeField2;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextField txtClass;
        protected global::Ext.Net.Panel Panel12;
        protected global::Ext.Net.Button btnClass;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.Container ContainerPanel;
        protected global::CKEditor.NET.CKEditorControl txtEditor;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button btnReturn;
        protected global::Ext.Net.Window SelClassWin;
        protected global::Ext.Net.TreePanel ClassInfoTree;
        protected global::Ext.Net.DefaultSelectionModel ClassTreeSelectModel;
        protected global::Ext.Net.Button Button5;
        protected global::Ext.Net.Button Button6;
    }
}
