namespace Ixtalix.Web.View.Bulletin
{
    public partial class MyBulletinYear
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
