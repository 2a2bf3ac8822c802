namespace Ixtalix.Web.View.HandPaper
{
    public partial class HPaperDraftbox
    {
        protected global::Ext.Net.Button BtnDel;
        protected global::Ext.Net.GridFilters draftboxFilter;
        protected global::Ext.Net.Store draftboxStore;
        protected global::Ext.Net.GridPanel draftboxGrid;
    }
}
