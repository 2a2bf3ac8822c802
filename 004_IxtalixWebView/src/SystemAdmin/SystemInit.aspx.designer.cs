namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class SystemInit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Window VersionInfoWin;
        protected global::Ext.Net.FormPanel BasicForm;
        protected global::Ext.Net.Label lblDesc;
        protected global::Ext.Net.HyperLink hlTemplateFile;
        protected global::Ext.Net.FileUploadField UploadOrgPsnFile;
        protected global::Ext.Net.Button SaveButton;
    }
}
