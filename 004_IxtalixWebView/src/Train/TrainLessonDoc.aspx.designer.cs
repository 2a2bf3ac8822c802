namespace Ixtalix.Web.View.Train
{
    public partial class TrainLessonDoc
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.Hidden HidDelData;
        protected global::Ext.Net.TextField txtTrain;
        protected global::Ext.Net.TextField txtLesson;
        protected global::Ext.Net.TextField txtTitle;
        protected global::Ext.Net.TextField txtContent;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button BtnCancel;
    }
}
