namespace Ixtalix.Web.View.Train
{
    public partial class TrainLessonDiscuss
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
