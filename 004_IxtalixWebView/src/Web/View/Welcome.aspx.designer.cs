namespace Web.View
{
    public partial class Welcome
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Viewport MainView;
        protected global::Ext.Net.Portal Portal1;
        protected global::Ext.Net.PortalColumn PortalColumn3;
        protected global::Ext.Net.Portlet PortletTasks;
        protected global::Ext.Net.Portlet PortletRemind;
        protected global::Ext.Net.Portlet PortletTools;
        protected global::Ext.Net.PortalColumn PortalColumn4;
        protected global::Ext.Net.Portlet PortletHotNews;
        protected global::Ext.Net.Portlet PortletSchedule;
        protected global::Ext.Net.Window PopupWin;
    }
}
