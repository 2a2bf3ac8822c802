namespace Ixtalix.Web.View.Tasks {
    
    
    public partial class TaskRecorded {
        
        protected global::Ext.Net.Button BtnToExcel;
        
        protected global::Ext.Net.Store MainStoreMyTasks;
        
        protected global::Ext.Net.Hidden ExcelGridData;
        
        protected global::Ext.Net.Hidden Hid;
        
        protected global::Ext.Net.Window RecordWin;
        
        protected global::Ext.Net.TextField txtName;
        
        protected global::Ext.Net.TextField txtStartdate;
        
        protected global::Ext.Net.TextField txtEnddate;
        
        protected global::Ext.Net.TextField txtDeadline;
        
        protected global::Ext.Net.TextField txtWorkTime;
        
        protected global::Ext.Net.TextField txtStatus;
        
        protected global::Ext.Net.DateField dtStartdate;
        
        protected global::Ext.Net.TimeField tfStartdate;
        
        protected global::Ext.Net.DateField dtEnddate;
        
        protected global::Ext.Net.TimeField tfEnddate;
        
        protected global::Ext.Net.NumberField NumWorktime;
        
        protected global::Ext.Net.NumberField NumPercent;
        
        protected global::Ext.Net.TextArea taContent;
    }
}
