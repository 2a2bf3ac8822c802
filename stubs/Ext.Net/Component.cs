// Stand-in for Ext.NET 1.x: plain server controls that render HTML and one small script (ext.js).
// What the client shows is tracked per control; during a DirectEvent the changes go back as JSON.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ext.Net {
    // A collection property whose items are child controls of its owner.
    public class ItemsCollection<T> : Collection<T> where T : Control {
        readonly Control owner;
        public ItemsCollection(Control owner) { this.owner = owner; }
        protected override void InsertItem(int index, T item) {
            base.InsertItem(index, item);
            owner.Controls.Add(item);
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public abstract class Component : WebControl {
        protected Component() : base(HtmlTextWriterTag.Div) { }

        protected T Get<T>(string key, T dflt) {
            object v = ViewState[key];
            return v == null ? dflt : (T)v;
        }
        protected void Put(string key, object value) { ViewState[key] = value; }

        public virtual bool Hidden { get { return Get("Hidden", false); } set { Put("Hidden", value); } }
        public virtual bool Disabled { get { return Get("Disabled", false); } set { Put("Disabled", value); } }
        public string Cls { get; set; }
        public string StyleSpec { get; set; }
        public string Region { get; set; }
        public string Icon { get; set; }
        public string ToolTip { get; set; }

        Listeners listeners;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Listeners Listeners { get { return listeners ?? (listeners = new Listeners()); } }

        DirectEvents directEvents;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DirectEvents DirectEvents { get { return directEvents ?? (directEvents = new DirectEvents()); } }

        // Show and Hide act on the client whatever it shows now (a listener may have opened it).
        public void Show() { Hidden = false; ResourceManager.Command("show", "id", ClientID); }
        public void Hide() { Hidden = true; ResourceManager.Command("hide", "id", ClientID); }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            ResourceManager.Track(this);
        }

        // What the browser shows of this control; compared before and after a DirectEvent.
        internal virtual void ClientState(IDictionary<string, object> state) {
            state["hidden"] = Hidden;
            state["disabled"] = Disabled;
        }

        protected virtual string CssClass0 { get { return "x-" + GetType().Name.ToLowerInvariant(); } }

        protected override void AddAttributesToRender(HtmlTextWriter writer) {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass0 + (string.IsNullOrEmpty(Cls) ? "" : " " + Cls));
            StringBuilder style = new StringBuilder();
            if (Hidden) style.Append("display:none;");
            if (!Width.IsEmpty) style.Append("width:" + Width + ";");
            if (!Height.IsEmpty) style.Append("height:" + Height + ";");
            if (!string.IsNullOrEmpty(StyleSpec)) style.Append(StyleSpec);
            if (style.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Style, style.ToString());
            if (!string.IsNullOrEmpty(ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            if (!string.IsNullOrEmpty(Region)) writer.AddAttribute("data-region", Region);
            foreach (string key in Attributes.Keys) writer.AddAttribute(key, Attributes[key]);
            if (Disabled) writer.AddAttribute("data-disabled", "1");
        }

        // Client events: a DirectEvent posts back, a Listener runs its script.
        internal string EventScript(string name) {
            ComponentDirectEvent de = DirectEvents.Find(name);
            ComponentListener li = Listeners.Find(name);
            StringBuilder sb = new StringBuilder();
            if (li != null && !string.IsNullOrEmpty(li.Handler)) sb.Append(ResourceManager.Resolve(li.Handler, this)).Append(";");
            if (de != null && !string.IsNullOrEmpty(de.OnEvent)) {
                sb.Append("Ext.net.directEvent(" + Js(UniqueID) + "," + Js(name) + ",{");
                bool first = true;
                foreach (Parameter p in de.ExtraParams) {
                    if (!first) sb.Append(",");
                    first = false;
                    sb.Append(Js(p.Name) + ":" + (p.Mode == ParameterMode.Raw ? "(function(){return " + ResourceManager.Resolve(p.Value, this) + ";})()" : Js(p.Value)));
                }
                sb.Append("}," + (string.IsNullOrEmpty(de.Before) ? "null" : "function(){" + ResourceManager.Resolve(de.Before, this) + "}"));
                sb.Append("," + (de.EventMask.ShowMask ? Js(de.EventMask.Msg ?? "") : "null"));
                if (!string.IsNullOrEmpty(de.Failure)) sb.Append(",function(result){" + ResourceManager.Resolve(de.Failure, this) + "}");
                if (!string.IsNullOrEmpty(de.Success)) sb.Append((string.IsNullOrEmpty(de.Failure) ? ",null" : "") + ",function(){" + ResourceManager.Resolve(de.Success, this) + "}");
                sb.Append(");");
            }
            return sb.ToString();
        }

        internal static string Js(string s) { return Ext.Net.Utilities.JsonText.Quote(s); }
    }

    // A component with child items, rendered as a block with an optional title bar.
    public abstract class ContainerBase : Component {
        ItemsCollection<Component> items, topBar, bottomBar, buttons;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Component> Items { get { return items ?? (items = new ItemsCollection<Component>(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Component> TopBar { get { return topBar ?? (topBar = new ItemsCollection<Component>(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Component> BottomBar { get { return bottomBar ?? (bottomBar = new ItemsCollection<Component>(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Component> Buttons { get { return buttons ?? (buttons = new ItemsCollection<Component>(this)); } }
        // Plain markup and HTML server controls placed in the body (their ids are page fields).
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single)]
        public ITemplate Content { get; set; }

        protected override void OnInit(EventArgs e) {
            if (Content != null) {
                PlaceHolder content = new PlaceHolder();
                Content.InstantiateIn(content);
                Controls.Add(content);
            }
            base.OnInit(e);
        }

        public virtual string Title { get { return Get<string>("Title", null); } set { Put("Title", value); } }
        public virtual string Html { get { return Get<string>("Html", null); } set { Put("Html", value); ResourceManager.Touch(this, "html"); } }
        /// <summary>
        /// Layout and Collapsible are not read in this stub: items render in plain order and no
        /// collapse tool is drawn, whereas in Ext.NET they set how items are laid out and whether
        /// the panel can collapse.
        /// </summary>
        public string Layout { get; set; }
        public bool Border { get; set; }
        public bool Closable { get; set; }
        public bool Collapsible { get; set; }
        public string BodyStyle { get; set; }
        public string AutoScroll { get; set; }
        public string Padding { get; set; }

        public void SetTitle(string title) { Title = title; }

        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            state["title"] = Title;
            state["html"] = Html;
        }

        protected override void RenderContents(HtmlTextWriter w) {
            if (!string.IsNullOrEmpty(Title) || Closable) {
                w.Write("<div class=\"x-header\"><span class=\"x-title\" id=\"" + ClientID + "_title\">" + Title + "</span>");
                if (Closable) w.Write("<a class=\"x-close\" href=\"#\" onclick=\"Ext.net.hide('" + ClientID + "');return false;\">×</a>");
                w.Write("</div>");
            }
            RenderBar(w, topBar, "x-tbar");
            w.Write("<div class=\"x-body\" id=\"" + ClientID + "_body\"" + (string.IsNullOrEmpty(BodyStyle) ? "" : " style=\"" + BodyStyle + "\"") + ">");
            w.Write("<div class=\"x-html\" id=\"" + ClientID + "_html\">" + Html + "</div>");
            RenderBody(w);
            w.Write("</div>");
            RenderBar(w, bottomBar, "x-bbar");
            RenderBar(w, buttons, "x-buttons");
        }

        protected virtual void RenderBody(HtmlTextWriter w) {
            if (items != null) foreach (Component c in items) c.RenderControl(w);
            foreach (Control c in Controls) {
                if (!(c is Component) && !(c is LiteralControl)) c.RenderControl(w);
            }
        }

        static void RenderBar(HtmlTextWriter w, ItemsCollection<Component> bar, string cls) {
            if (bar == null || bar.Count == 0) return;
            w.Write("<div class=\"" + cls + "\">");
            foreach (Component c in bar) c.RenderControl(w);
            w.Write("</div>");
        }
    }
}
