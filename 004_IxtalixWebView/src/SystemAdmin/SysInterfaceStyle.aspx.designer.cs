namespace Ixtalix.Web.View.SystemAdmin
{
    public partial class SysInterfaceStyle
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Window VersionInfoWin;
        protected global::Ext.Net.FormPanel BasicForm;
        protected global::Ext.Net.Label lblMemo;
        protected global::Ext.Net.FileUploadField UploadFile;
        protected global::Ext.Net.Button SaveButton;
    }
}
