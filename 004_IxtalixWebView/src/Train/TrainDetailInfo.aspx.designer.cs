namespace Ixtalix.Web.View.Train
{
    public partial class TrainDetailInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
