namespace Ixtalix.Web.View.Calendar
{
    public partial class MyCalendarEdit
    {
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder1;
        protected global::Ext.Net.ResourcePlaceHolder ResourcePlaceHolder2;
        protected global::System.Web.UI.HtmlControls.HtmlForm SubForm;
        protected global::Ext.Net.ResourceManager MainResourceMgr;
        protected global::Ext.Net.TextField txtTitle;
        protected global::Ext.Net.TextField txtAddr;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.CompositeField CompositeField1;
        protected global::Ext.Net.Panel Panel16;
        protected global::Ext.Net.DateField dtStartDate;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TimeField tfStartDate;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.DateField dtEndDate;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.TimeField tfEndDate;
        protected global::Ext.Net.Panel Panel4;
        protected global::Ext.Net.Container ContainerPanel;
        protected global::CKEditor.NET.CKEditorControl txtEditor;
        protected global::Ext.Net.Button BtnSave;
        protected global::Ext.Net.Button btnDelete;
        protected global::Ext.Net.Button BtnCancel;
    }
}
