namespace Ixtalix.Web.View.KB
{
    public partial class MyFavoriteEdit
    {
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected Ext.Net.ResourceManager MainResourceMgr;
        protected Ext.Net.Hidden HidParent;
        protected Ext.Net.TextField TxtDW_Site;
        protected Ext.Net.TextField TxtDW_Name;
        protected Ext.Net.TextField TxtDW_Tag;
        protected Ext.Net.Checkbox CbIsShare;
        protected Ext.Net.TextField TxtDW_PromotWord;
        protected System.Web.UI.HtmlControls.HtmlTextArea tbEditor;
        protected Ext.Net.Button BtnSave;
        protected Ext.Net.Button BtnCancel;
    }
}
