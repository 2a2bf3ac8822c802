// Stand-in for Ext.NET 1.x: form fields, posted like ordinary inputs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace Ext.Net {
    public abstract class Field : Component, IPostBackDataHandler {
        public string FieldLabel { get; set; }
        public string EmptyText { get; set; }
        public bool AllowBlank { get; set; }
        public int LabelWidth { get; set; }
        // The record field a form's loadRecord puts in this field.
        public string DataIndex { get; set; }
        public virtual bool ReadOnly { get { return Get("ReadOnly", false); } set { Put("ReadOnly", value); } }

        public virtual object Value { get { return Get<object>("Value", null); } set { Put("Value", value); } }
        public virtual string Text {
            get { object v = Value; return v == null ? "" : Convert.ToString(v, CultureInfo.CurrentCulture); }
            set { Value = value; }
        }
        public void SetValue(object value) { Value = value; }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            Page.RegisterRequiresPostBack(this);
        }

        public virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
            string posted = postCollection[postDataKey];
            if (posted != null) Value = posted;
            return false;
        }
        public void RaisePostDataChangedEvent() { }

        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            state["value"] = Text;
            state["readOnly"] = ReadOnly;
        }

        protected override string CssClass0 { get { return "x-field"; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer) {
            base.AddAttributesToRender(writer);
            if (!string.IsNullOrEmpty(DataIndex)) writer.AddAttribute("data-index", DataIndex);
        }

        protected override void RenderContents(HtmlTextWriter w) {
            if (!string.IsNullOrEmpty(FieldLabel)) w.Write("<label class=\"x-field-label\" for=\"" + ClientID + "_input\">" + FieldLabel + "</label>");
            RenderInput(w);
        }

        protected virtual void RenderInput(HtmlTextWriter w) {
            w.Write("<input type=\"" + InputTypeHtml + "\" id=\"" + ClientID + "_input\" name=\"" + UniqueID + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"" +
                (string.IsNullOrEmpty(EmptyText) ? "" : " placeholder=\"" + HttpUtility.HtmlAttributeEncode(EmptyText) + "\"") +
                (ReadOnly ? " readonly" : "") + (Disabled ? " disabled" : "") + ChangeScript() + " />");
        }

        protected string ChangeScript() {
            string s = EventScript("Change");
            return string.IsNullOrEmpty(s) ? "" : " onchange=\"" + HttpUtility.HtmlAttributeEncode(s) + "\"";
        }

        protected virtual string InputTypeHtml { get { return "text"; } }
    }

    public enum InputType { Text, Password, File, Hidden }

    public class TextField : Field {
        public InputType InputType { get; set; }
        protected override string InputTypeHtml { get { return InputType == InputType.Password ? "password" : "text"; } }
    }

    public class TextArea : Field {
        protected override void RenderInput(HtmlTextWriter w) {
            w.Write("<textarea id=\"" + ClientID + "_input\" name=\"" + UniqueID + "\"" + (ReadOnly ? " readonly" : "") + (Disabled ? " disabled" : "") + ">" + HttpUtility.HtmlEncode(Text) + "</textarea>");
        }
    }

    public class HtmlEditor : TextArea { }

    public class Hidden : Field {
        protected override string InputTypeHtml { get { return "hidden"; } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }
    }

    public class NumberField : Field {
        public bool AllowDecimals { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        // Left empty, a number field has no value (null), as in Ext.NET.
        public override object Value { get { return Get<object>("Value", null); } set { Put("Value", value is string && ((string)value).Trim() == "" ? null : value); } }
    }

    public class Checkbox : Field {
        public string BoxLabel { get; set; }
        public bool Checked { get { return Get("Checked", false); } set { Put("Checked", value); } }
        public override object Value { get { return Checked; } set { Checked = Convert.ToBoolean(value); } }
        public override bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
            Checked = postCollection[postDataKey] != null;
            return false;
        }
        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            state.Remove("value");
            state["checked"] = Checked;
        }
        protected override void RenderInput(HtmlTextWriter w) {
            w.Write("<input type=\"checkbox\" id=\"" + ClientID + "_input\" name=\"" + UniqueID + "\"" + (Checked ? " checked" : "") + (Disabled ? " disabled" : "") + ChangeScript() + " />");
            if (!string.IsNullOrEmpty(BoxLabel)) w.Write("<label for=\"" + ClientID + "_input\">" + BoxLabel + "</label>");
        }
    }

    public class ListItem {
        public ListItem() { }
        public ListItem(string text) { Text = text; Value = text; }
        public ListItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class SelectedListItem {
        readonly ComboBox owner;
        internal SelectedListItem(ComboBox owner) { this.owner = owner; }
        public string Value { get { return owner.ValueText; } set { owner.Value = value; } }
        public string Text {
            get {
                foreach (ListItem i in owner.Options) if (i.Value == owner.ValueText) return i.Text;
                return owner.PostedText ?? owner.Text;
            }
        }
        public int Index { get { return owner.SelectedIndex; } set { owner.SelectedIndex = value; } }
    }

    public class ListItemCollection : Collection<ListItem> { }

    public class ComboBox : Field {
        readonly ListItemCollection items = new ListItemCollection();
        public string StoreID { get; set; }
        public string DisplayField { get; set; }
        public string ValueField { get; set; }
        public bool Editable { get; set; }
        public string TriggerAction { get; set; }
        public string Mode { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ListItemCollection Items { get { return items; } }
        public SelectedListItem SelectedItem { get { return new SelectedListItem(this); } }
        // The text the browser showed for the posted value (its options may come from a store not bound on this request).
        internal string PostedText { get; private set; }
        public override bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
            bool changed = base.LoadPostData(postDataKey, postCollection);
            PostedText = postCollection[postDataKey + "_SelectedText"];
            return changed;
        }
        public override object Value { get { return base.Value; } set { base.Value = value; PostedText = null; } }
        internal string ValueText { get { return base.Text; } }
        // An editable combo box's Text is what its box shows: a chosen option's text or what was typed (then also its Value).
        public override string Text {
            get {
                if (!Editable) return base.Text;
                if (PostedText != null) return PostedText;
                foreach (ListItem i in Options) if (i.Value == ValueText) return i.Text;
                return ValueText;
            }
            set { base.Text = value; }
        }
        public int SelectedIndex {
            get {
                List<ListItem> options = Options;
                for (int i = 0; i < options.Count; i++) if (options[i].Value == ValueText) return i;
                return -1;
            }
            set { List<ListItem> options = Options; Value = value >= 0 && value < options.Count ? options[value].Value : null; }
        }
        Store BoundStore { get { return StoreID == null ? null : ResourceManager.Find(this, StoreID) as Store; } }

        // The markup's items, then the rows of the store named by StoreID (DisplayField, ValueField) once it is bound.
        internal List<ListItem> Options {
            get {
                List<ListItem> options = new List<ListItem>(items);
                Store store = BoundStore;
                if (store != null && store.BoundRows != null) {
                    foreach (Dictionary<string, object> r in store.BoundRows) {
                        object text, value;
                        r.TryGetValue(DisplayField ?? "", out text);
                        if (!r.TryGetValue(ValueField ?? DisplayField ?? "", out value)) value = text;
                        options.Add(new ListItem(Convert.ToString(text, CultureInfo.InvariantCulture), Convert.ToString(value, CultureInfo.InvariantCulture)));
                    }
                }
                return options;
            }
        }
        protected override void RenderInput(HtmlTextWriter w) {
            Store store = BoundStore;
            string bound = store == null ? "" : " data-store=\"" + store.ClientID + "\" data-display=\"" + DisplayField + "\" data-valuefield=\"" + ValueField + "\"";
            if (Editable) {
                // A text box offering the options (a datalist); the value of the chosen option, or the typed text, goes in a hidden input.
                w.Write("<input type=\"text\" id=\"" + ClientID + "_input\" name=\"" + UniqueID + "_SelectedText\" list=\"" + ClientID + "_list\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\" oninput=\"Ext.net.comboInput('" + ClientID + "')\"" + (Disabled ? " disabled" : "") + ChangeScript() + " />");
                w.Write("<datalist id=\"" + ClientID + "_list\"" + bound + ">");
                foreach (ListItem i in Options) w.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(i.Text) + "\" data-value=\"" + HttpUtility.HtmlAttributeEncode(i.Value) + "\"></option>");
                w.Write("</datalist><input type=\"hidden\" id=\"" + ClientID + "_value\" name=\"" + UniqueID + "\" value=\"" + HttpUtility.HtmlAttributeEncode(ValueText) + "\" />");
                return;
            }
            w.Write("<select id=\"" + ClientID + "_input\" name=\"" + UniqueID + "\"" + bound + (Disabled ? " disabled" : "") + ChangeScript() + ">");
            if (SelectedIndex < 0) w.Write("<option value=\"\"></option>");
            foreach (ListItem i in Options) {
                w.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(i.Value) + "\"" + (i.Value == ValueText ? " selected" : "") + ">" + HttpUtility.HtmlEncode(i.Text) + "</option>");
            }
            w.Write("</select>");
        }
        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            List<string[]> options = new List<string[]>();
            foreach (ListItem i in Options) options.Add(new[] { i.Value, i.Text });
            state["options"] = Ext.Net.Utilities.JsonText.Serialize(options);
            if (Editable) state["comboValue"] = ValueText;
        }
    }
}
