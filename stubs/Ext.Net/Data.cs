// Stand-in for Ext.NET 1.x: stores, grids, paging, selection, filters and the date/time fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace Ext.Net {
    public enum RecordFieldType { Auto, String, Int, Float, Boolean, Date }

    // A value written into the client script as it is (e.g. "new Date(2026,0,1)").
    public class JRawValue {
        public JRawValue(string value) { Value = value; }
        public string Value { get; private set; }
    }

    public class RecordField {
        public RecordField() { }
        public RecordField(string name) { Name = name; }
        public string Name { get; set; }
        public string Mapping { get; set; }
        public RecordFieldType Type { get; set; }
        public string DateFormat { get; set; }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class JsonReader {
        readonly Collection<RecordField> fields = new Collection<RecordField>();
        public string IDProperty { get; set; }
        public string Root { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<RecordField> Fields { get { return fields; } }
    }
    public class ArrayReader : JsonReader { }

    public class StoreRefreshDataEventArgs : EventArgs {
        readonly Dictionary<string, string> parameters;
        public StoreRefreshDataEventArgs(int start, int limit, Dictionary<string, string> parameters) {
            Start = start;
            Limit = limit;
            Total = -1;
            this.parameters = parameters;
        }
        public int Start { get; private set; }
        public int Limit { get; private set; }
        public int Total { get; set; }
        public string Sort { get; set; }
        public string Dir { get; set; }
        public ParameterValues Parameters { get { return new ParameterValues(parameters); } }
    }

    public class ParameterValues {
        readonly Dictionary<string, string> values;
        internal ParameterValues(Dictionary<string, string> values) { this.values = values; }
        public string this[string name] { get { string v; return name != null && values.TryGetValue(name, out v) ? v : null; } }
    }

    public delegate void StoreRefreshDataEventHandler(object sender, StoreRefreshDataEventArgs e);

    public class AfterRecordUpdatedEventArgs : EventArgs {
        public AfterRecordUpdatedEventArgs(Dictionary<string, object> newValues) { NewValues = newValues; }
        public Dictionary<string, object> NewValues { get; private set; }
    }

    public delegate void AfterRecordUpdatedEventHandler(object sender, AfterRecordUpdatedEventArgs e);

    // Grid rows posted as JSON, turned into <records><record><Field>value</Field>...</record></records>.
    public class StoreSubmitDataEventArgs : EventArgs {
        readonly string json;
        public StoreSubmitDataEventArgs(string json, XmlNode parameters) { this.json = json; }
        public string Json { get { return json; } }
        public XmlNode Xml {
            get {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("records");
                doc.AppendChild(root);
                object[] rows = string.IsNullOrEmpty(json) ? new object[0] : JSON.Deserialize(json) as object[] ?? new object[0];
                foreach (object r in rows) {
                    Dictionary<string, object> row = r as Dictionary<string, object>;
                    if (row == null) continue;
                    XmlElement record = doc.CreateElement("record");
                    foreach (KeyValuePair<string, object> f in row) {
                        XmlElement el = doc.CreateElement(XmlConvert.EncodeLocalName(f.Key));
                        el.InnerText = f.Value == null ? "" : Convert.ToString(f.Value, CultureInfo.InvariantCulture);
                        record.AppendChild(el);
                    }
                    root.AppendChild(record);
                }
                return root;
            }
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class Store : Component {
        readonly Collection<JsonReader> reader = new Collection<JsonReader>();
        readonly ParameterCollection baseParams = new ParameterCollection();
        List<Dictionary<string, object>> rows;
        int total = -1;

        public Store() { AutoLoad = true; }
        public event StoreRefreshDataEventHandler RefreshData;
        public event AfterRecordUpdatedEventHandler AfterRecordUpdated;

        // Edited records saved from the client (store.save()), each raised with its new values.
        internal void RaiseUpdated(IEnumerable<Dictionary<string, object>> records) {
            foreach (Dictionary<string, object> r in records) {
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (KeyValuePair<string, object> f in r) values[f.Key] = f.Value is bool ? ((bool)f.Value ? "true" : "false") : f.Value;
                if (AfterRecordUpdated != null) AfterRecordUpdated(this, new AfterRecordUpdatedEventArgs(values));
            }
        }

        // Records added, changed and removed on the client's copy of the store.
        public void AddRecord(object values) {
            Dictionary<string, object> row = new Dictionary<string, object>();
            foreach (PropertyInfo p in values.GetType().GetProperties()) row[p.Name] = Plain(p.GetValue(values, null));
            ResourceManager.Command("addrec", "id", ClientID, "row", row);
        }
        public void UpdateRecordField(string id, string field, object value) {
            JRawValue raw = value as JRawValue;
            ResourceManager.Command("setfield", "id", ClientID, "rec", id, "field", field, "value", raw == null ? Plain(value) : null, "raw", raw == null ? null : raw.Value);
        }
        public void RemoveRecord(int index) { ResourceManager.Command("removeat", "id", ClientID, "index", index); }
        public void CommitChanges() { ResourceManager.Command("commit", "id", ClientID); }

        public void ClearMeta() { }
        public void Set(string name, object value) { }
        public object DataSource { get; set; }
        public bool AutoLoad { get; set; }
        public bool RemoteSort { get; set; }
        public bool RemotePaging { get; set; }
        /// <summary>
        /// GroupField is not read in this stub, so rows are never grouped; Ext.NET groups the
        /// grid's rows by this field.
        /// </summary>
        public string GroupField { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<JsonReader> Reader { get { return reader; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ParameterCollection BaseParams { get { return baseParams; } }

        internal JsonReader Primary { get { return reader.Count > 0 ? reader[0] : new JsonReader(); } }
        internal List<string> FieldNames { get { return Primary.Fields.Select(f => f.Name).ToList(); } }
        internal bool Bound { get { return rows != null; } }
        internal List<Dictionary<string, object>> BoundRows { get { return rows; } }

        internal void RaiseRefresh(int start, int limit, Dictionary<string, string> parameters) {
            StoreRefreshDataEventArgs e = new StoreRefreshDataEventArgs(start, limit, parameters);
            if (RefreshData != null) RefreshData(this, e);
            total = e.Total;
            if (rows == null) rows = new List<Dictionary<string, object>>();
            ResourceManager.Command("store", "id", ClientID, "rows", rows, "total", total >= 0 ? total : rows.Count, "start", start);
        }

        public override void DataBind() {
            OnDataBinding(EventArgs.Empty);
            rows = ToRows(DataSource);
            if (ResourceManager.IsAjax && !ResourceManager.InRefresh(this)) {
                ResourceManager.Command("store", "id", ClientID, "rows", rows, "total", rows.Count, "start", 0);
            }
        }

        List<Dictionary<string, object>> ToRows(object source) {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            List<RecordField> fields = Primary.Fields.ToList();
            DataTable table = source as DataTable ?? (source is DataView ? ((DataView)source).ToTable() : null);
            if (source is DataSet && ((DataSet)source).Tables.Count > 0) table = ((DataSet)source).Tables[0];
            if (table != null) {
                if (fields.Count == 0) fields = table.Columns.Cast<DataColumn>().Select(c => new RecordField(c.ColumnName)).ToList();
                // A table binds through its DefaultView (its RowFilter and Sort apply), as WebForms data binding does.
                foreach (DataRowView r in table.DefaultView) {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    foreach (RecordField f in fields) {
                        string col = f.Mapping ?? f.Name;
                        row[f.Name] = table.Columns.Contains(col) ? Plain(r[col]) : null;
                    }
                    list.Add(row);
                }
            } else if (source is IEnumerable) {
                foreach (object item in (IEnumerable)source) {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    object[] array = item as object[];
                    for (int i = 0; i < fields.Count; i++) {
                        if (array != null) {
                            row[fields[i].Name] = i < array.Length ? Plain(array[i]) : null;
                        } else {
                            PropertyInfo p = item.GetType().GetProperty(fields[i].Mapping ?? fields[i].Name);
                            row[fields[i].Name] = p == null ? null : Plain(p.GetValue(item, null));
                        }
                    }
                    list.Add(row);
                }
            }
            return list;
        }

        internal static object Plain(object v) {
            if (v == null || v is DBNull) return null;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            if (v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte || v is bool || v is string) return v;
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        internal override void ClientState(IDictionary<string, object> state) { }

        protected override void Render(HtmlTextWriter w) {
            Dictionary<string, object> cfg = new Dictionary<string, object>();
            cfg["id"] = ClientID;
            cfg["uniqueId"] = UniqueID;
            cfg["idProperty"] = Primary.IDProperty;
            cfg["fields"] = FieldNames;
            cfg["autoLoad"] = AutoLoad && RefreshData != null && rows == null;
            if (rows != null) { cfg["rows"] = rows; cfg["total"] = rows.Count; }
            List<string> ps = new List<string>();
            foreach (Parameter p in baseParams) {
                ps.Add(Js(p.Name) + ":function(){return " + (p.Mode == ParameterMode.Raw ? ResourceManager.Resolve(p.Value, this) : Js(p.Value)) + ";}");
            }
            w.Write("<script>Ext.net.store(" + JSON.Serialize(cfg).Replace("</", "<\\/") + ",{" + string.Join(",", ps) + "});</script>");
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ColumnBase {
        readonly Collection<Field> editor = new Collection<Field>();
        // The field a cell of this column is edited with: an editable grid shows it in every row.
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<Field> Editor { get { return editor; } }
        public string ColumnID { get; set; }
        public string DataIndex { get; set; }
        public string Header { get; set; }
        public int Width { get; set; }
        public bool Hidden { get; set; }
        /// <summary>
        /// Sortable and Align are not sent to the client in this stub (Config carries neither), so
        /// headers never sort on click and cells keep their default alignment, unlike Ext.NET.
        /// </summary>
        public bool Sortable { get; set; }
        public string Align { get; set; }
        internal virtual string Kind { get { return "text"; } }
    }
    public class Column : ColumnBase { }
    public class DateColumn : ColumnBase {
        /// <summary>
        /// Format is not sent to the client here; the column only marks itself as "date", whereas
        /// Ext.NET renders each date with this format.
        /// </summary>
        public string Format { get; set; }
        internal override string Kind { get { return "date"; } }
    }
    public class NumberColumn : ColumnBase {
        public string Format { get; set; }
    }
    public class CheckColumn : ColumnBase {
        public bool Editable { get; set; }
        internal override string Kind { get { return Editable ? "editcheck" : "check"; } }
    }
    public class RowNumbererColumn : ColumnBase {
        internal override string Kind { get { return "rownumber"; } }
    }
    public class BooleanColumn : CheckColumn { }

    // A button per row; a click raises the grid's Command event with command and record.
    public class GridCommand {
        public string CommandName { get; set; }
        public string Text { get; set; }
        public Icon Icon { get; set; }
        public string ToolTip { get; set; }
    }
    [ParseChildren(true), PersistChildren(false)]
    public class CommandColumn : ColumnBase {
        readonly Collection<GridCommand> commands = new Collection<GridCommand>();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<GridCommand> Commands { get { return commands; } }
        internal override string Kind { get { return "command"; } }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ColumnModel {
        readonly Collection<ColumnBase> columns = new Collection<ColumnBase>();
        public bool DefaultSortable { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<ColumnBase> Columns { get { return columns; } }
    }

    public class SelectedRow {
        public SelectedRow() { }
        public SelectedRow(string recordId, int rowIndex) { RecordID = recordId; RowIndex = rowIndex; }
        public string RecordID { get; set; }
        public int RowIndex { get; set; }
    }

    public class SelectedRowCollection : List<SelectedRow> { }

    public abstract class AbstractSelectionModel : Component {
        internal override void ClientState(IDictionary<string, object> state) { }
        protected override void Render(HtmlTextWriter writer) { }
    }
    public class RowSelectionModel : AbstractSelectionModel {
        readonly SelectedRowCollection selectedRows = new SelectedRowCollection();
        public bool SingleSelect { get; set; }
        public SelectedRowCollection SelectedRows { get { return selectedRows; } }
    }
    public class CheckboxSelectionModel : RowSelectionModel { }
    public class CellSelectionModel : AbstractSelectionModel { }
    public class DefaultSelectionModel : RowSelectionModel { }

    public class SelectionModelCollection : ItemsCollection<Component> {
        public SelectionModelCollection(Control owner) : base(owner) { }
        public Component Primary { get { return Count > 0 ? this[0] : null; } }
    }

    public class PagingToolbar : ContainerBase {
        public PagingToolbar() { PageSize = 20; }
        public int PageSize { get; set; }
        public bool DisplayInfo { get; set; }
        public string DisplayMsg { get; set; }
        public string EmptyMsg { get; set; }
        internal GridPanel Grid;
        protected override void RenderContents(HtmlTextWriter w) {
            w.Write("<span class=\"x-paging\" id=\"" + ClientID + "_paging\"></span>");
        }
    }

    public abstract class GridFilter {
        public string DataIndex { get; set; }
    }
    public class StringFilter : GridFilter { }
    public class DateFilter : GridFilter { }
    public class NumericFilter : GridFilter { }
    public class BooleanFilter : GridFilter { }
    public class ListFilter : GridFilter {
        public string Options { get; set; }
    }

    // Ext.NET's plugin keeping every cell with an editor in edit mode; this stand-in's grids always show their editors.
    public class EditableGrid : Component {
        internal override void ClientState(IDictionary<string, object> state) { }
        protected override void Render(HtmlTextWriter writer) { }
    }

    // Column filters of the grid header; this stand-in posts none of them.
    public class GridFilters : Component {
        readonly Collection<GridFilter> filters = new Collection<GridFilter>();
        public GridFilters() { ParamPrefix = "gridfilters"; }
        public string ParamPrefix { get; set; }
        public bool Local { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<GridFilter> Filters { get { return filters; } }
        internal override void ClientState(IDictionary<string, object> state) { }
        protected override void Render(HtmlTextWriter writer) { }
    }

    public enum FilterType { String, Date, Numeric, Boolean, List }

    public class FilterCondition {
        public string Name { get; set; }
        public FilterType FilterType { get; set; }
        public string Value { get; set; }
        public string Comparison { get; set; }
    }

    public class FilterConditions {
        readonly List<FilterCondition> conditions = new List<FilterCondition>();
        public FilterConditions(string json) {
            object[] items = string.IsNullOrEmpty(json) ? new object[0] : JSON.Deserialize(json) as object[] ?? new object[0];
            foreach (object o in items) {
                Dictionary<string, object> item = o as Dictionary<string, object>;
                if (item == null) continue;
                Dictionary<string, object> data = item.ContainsKey("data") ? item["data"] as Dictionary<string, object> : item;
                FilterCondition c = new FilterCondition { Name = Convert.ToString(item.ContainsKey("field") ? item["field"] : null) };
                FilterType t;
                if (data != null && data.ContainsKey("type") && Enum.TryParse(Convert.ToString(data["type"]), true, out t)) c.FilterType = t;
                if (data != null && data.ContainsKey("value")) c.Value = Convert.ToString(data["value"], CultureInfo.InvariantCulture);
                if (data != null && data.ContainsKey("comparison")) c.Comparison = Convert.ToString(data["comparison"]);
                conditions.Add(c);
            }
        }
        public List<FilterCondition> Conditions { get { return conditions; } }
    }

    public class GridPanel : Panel {
        readonly ColumnModel columnModel = new ColumnModel();
        SelectionModelCollection selectionModel;
        ItemsCollection<Component> plugins;
        ItemsCollection<Store> store;

        public string StoreID { get; set; }
        /// <summary>
        /// StripeRows and AutoExpandColumn are not read in this stub: rows are not shaded
        /// alternately and no column widens to fill the grid, as Ext.NET does with them.
        /// </summary>
        public bool StripeRows { get; set; }
        public string AutoExpandColumn { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ColumnModel ColumnModel { get { return columnModel; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SelectionModelCollection SelectionModel { get { return selectionModel ?? (selectionModel = new SelectionModelCollection(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Component> Plugins { get { return plugins ?? (plugins = new ItemsCollection<Component>(this)); } }
        // A store written inside the grid; StoreID, when given, names the grid's store instead.
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Store> Store { get { return store ?? (store = new ItemsCollection<Store>(this)); } }

        internal Store BoundStore { get { return StoreID == null ? (store != null && store.Count > 0 ? store[0] : null) : ResourceManager.Find(this, StoreID) as Store; } }

        internal RowSelectionModel Rows { get { return SelectionModel.Primary as RowSelectionModel; } }

        public void Reload() { ResourceManager.Command("reload", "grid", ClientID); }

        // Column editors take part in the page's life as the grid's children.
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            foreach (ColumnBase c in columnModel.Columns) foreach (Field f in c.Editor) Controls.Add(f);
        }

        // The columns or the store changed on the server: the client grid takes the new configuration.
        public void Reconfigure() { ResourceManager.Command("grid", "config", Config()); }
        public void Reconfigure(string storeId, ColumnModel model) {
            StoreID = storeId;
            if (model != columnModel) {
                columnModel.Columns.Clear();
                foreach (ColumnBase c in model.Columns) columnModel.Columns.Add(c);
            }
            Reconfigure();
        }
        public void Render() { Reconfigure(); }

        protected override void RenderBody(HtmlTextWriter w) {
            w.Write("<table class=\"x-grid\"><thead><tr id=\"" + ClientID + "_head\"></tr></thead><tbody id=\"" + ClientID + "_rows\"></tbody></table>");
            base.RenderBody(w);
        }

        protected override void RenderContents(HtmlTextWriter w) {
            if (store != null) foreach (Store s in store) s.RenderControl(w);
            base.RenderContents(w);
            string dbl = EventScript("RowDblClick") + EventScript("DblClick"), command = EventScript("Command"), afterEdit = EventScript("AfterEdit");
            w.Write("<script>Ext.net.grid(" + JSON.Serialize(Config()).Replace("</", "<\\/") + (dbl.Length > 0 ? ",function(record){" + dbl + "}" : ",null") +
                (command.Length > 0 ? ",function(command,record){" + command + "}" : ",null") + (afterEdit.Length > 0 ? ",function(e){" + afterEdit + "}" : "") + ");</script>");
        }

        Dictionary<string, object> Config() {
            PagingToolbar paging = BottomBar.OfType<PagingToolbar>().FirstOrDefault();
            Dictionary<string, object> cfg = new Dictionary<string, object>();
            cfg["id"] = ClientID;
            cfg["uniqueId"] = UniqueID;
            Store store = BoundStore;
            cfg["store"] = store == null ? null : store.ClientID;
            cfg["checkbox"] = SelectionModel.Primary is CheckboxSelectionModel;
            cfg["single"] = Rows != null && Rows.SingleSelect;
            cfg["pageSize"] = paging == null ? 0 : paging.PageSize;
            cfg["paging"] = paging == null ? null : paging.ClientID + "_paging";
            cfg["columns"] = columnModel.Columns.Select(c => new Dictionary<string, object> {
                { "dataIndex", c.DataIndex }, { "header", c.Header }, { "hidden", c.Hidden }, { "kind", c.Kind }, { "width", c.Width },
                { "commands", c is CommandColumn ? ((CommandColumn)c).Commands.Select(g => new[] { g.CommandName, g.Text ?? g.ToolTip ?? g.CommandName }).ToList() : null },
                { "editor", EditorOf(c) } }).ToList();
            return cfg;
        }

        static Dictionary<string, object> EditorOf(ColumnBase c) {
            Field f = c.Editor.FirstOrDefault();
            if (f == null) return null;
            ComboBox combo = f as ComboBox;
            return new Dictionary<string, object> {
                { "type", combo != null ? "select" : f is DateField ? "date" : f is TimeField ? "time" : f is NumberField ? "number" : "text" },
                { "options", combo == null ? null : combo.Options.Select(i => new[] { i.Value, i.Text }).ToList() } };
        }
    }

    public class DateField : Field {
        /// <summary>
        /// Text is always yyyy-MM-dd whatever Format says, because the browser's date input takes
        /// that form; in Ext.NET, Format sets how the field shows and parses dates.
        /// </summary>
        public string Format { get; set; }
        public override object Value {
            get { return Get<object>("Value", null); }
            set {
                object v = value;
                if (v is string) {
                    DateTime d;
                    v = DateTime.TryParse((string)v, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) || DateTime.TryParse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? (object)d : null;
                }
                Put("Value", v);
            }
        }
        public DateTime SelectedDate {
            get { object v = Value; return v is DateTime ? (DateTime)v : DateTime.MinValue; }
            set { Value = value; }
        }
        public override string Text {
            get { object v = Value; return v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : ""; }
            set { Value = value; }
        }
        protected override string InputTypeHtml { get { return "date"; } }
    }

    // A calendar shown in place: the picked day posts with the form, and picking one raises Select.
    public class DatePicker : DateField {
        protected override void RenderInput(HtmlTextWriter w) {
            string select = EventScript("Select");
            w.Write("<input type=\"date\" id=\"" + ClientID + "_input\" name=\"" + UniqueID + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"" +
                (Disabled ? " disabled" : "") + (select.Length > 0 ? " onchange=\"" + HttpUtility.HtmlAttributeEncode(select) + "\"" : ChangeScript()) + " />");
        }
    }

    public class TimeField : Field {
        /// <summary>
        /// Text is always hh:mm whatever Format says; in Ext.NET, Format sets how the field shows
        /// and parses times.
        /// </summary>
        public string Format { get; set; }
        public int Increment { get; set; }
        public override object Value {
            get { return Get<object>("Value", null); }
            set {
                object v = value;
                if (v is DateTime) v = ((DateTime)v).TimeOfDay;
                if (v is string) {
                    DateTime d;
                    TimeSpan t;
                    if (TimeSpan.TryParse((string)v, CultureInfo.InvariantCulture, out t)) v = t;
                    else v = DateTime.TryParse((string)v, out d) ? (object)d.TimeOfDay : null;
                }
                Put("Value", v);
            }
        }
        public TimeSpan SelectedTime {
            get { object v = Value; return v is TimeSpan ? (TimeSpan)v : TimeSpan.Zero; }
            set { Value = value; }
        }
        public override string Text {
            get { object v = Value; return v is TimeSpan ? ((TimeSpan)v).ToString("hh\\:mm") : ""; }
            set { Value = value; }
        }
        protected override string InputTypeHtml { get { return "time"; } }
    }
}
