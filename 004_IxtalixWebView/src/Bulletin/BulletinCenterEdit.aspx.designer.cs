namespace Ixtalix.Web.View.Bulletin
{
    public partial class BulletinCenterEdit
    {
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;

        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
