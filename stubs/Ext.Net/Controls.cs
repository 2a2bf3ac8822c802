// Stand-in for Ext.NET 1.x: containers, layouts, menus, buttons and other plain controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;

namespace Ext.Net {
    public class AutoLoad {
        public string Url { get; set; }
        public string Mode { get; set; }
    }

    public class Panel : ContainerBase {
        readonly AutoLoad autoLoad = new AutoLoad();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AutoLoad AutoLoad { get { return autoLoad; } }

        protected override void RenderBody(HtmlTextWriter w) {
            if (!string.IsNullOrEmpty(autoLoad.Url)) {
                w.Write("<iframe class=\"x-frame\" frameborder=\"0\" src=\"" + ResolveUrl(autoLoad.Url) + "\"></iframe>");
            }
            base.RenderBody(w);
        }
    }

    public class FormPanel : Panel { }
    public class Viewport : ContainerBase { }
    public class Container : ContainerBase { }
    public class FieldSet : ContainerBase { }
    public class CompositeField : ContainerBase { }
    public class Portal : ContainerBase { }
    public class PortalColumn : ContainerBase { }
    public class Portlet : Panel { }
    public class Toolbar : ContainerBase { }
    public class StatusBar : Toolbar { }
    // A strip of tabs above a view: its items (buttons) pick what the view shows.
    public class TabStrip : Toolbar { }
    public class ToolbarFill : Component { }
    // A bar filled to a fraction (0..1) with a text; UpdateProgress (or the client's updateProgress) sets both.
    public class ProgressBar : Component {
        public float Value { get { return Get("Value", 0f); } set { Put("Value", value); } }
        public string Text { get { return Get<string>("Text", null); } set { Put("Text", value); } }
        public void UpdateProgress(float value, string text) { Value = value; Text = text; }
        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            state["progress"] = Value;
            state["text"] = Text;
        }
        protected override void RenderContents(HtmlTextWriter w) {
            w.Write("<div class=\"x-progress-bar\" style=\"width:" + (int)(Math.Max(0f, Math.Min(1f, Value)) * 100) + "%\"></div><span class=\"x-text\">" + System.Web.HttpUtility.HtmlEncode(Text) + "</span>");
        }
    }
    public class ToolbarSpacer : Component { }
    public class ToolbarSeparator : Component { }
    public class ToolbarTextItem : Component {
        public string Text { get; set; }
        protected override void RenderContents(HtmlTextWriter w) { w.Write(Text); }
    }

    public class Window : Panel {
        public Window() { Hidden = false; }
        /// <summary>
        /// Modal is not read in this stub, so nothing masks the page behind the window; Ext.NET
        /// masks the rest of the page while a modal window is open.
        /// </summary>
        public bool Modal { get; set; }
        /// <summary>
        /// Reload does nothing in this stub; in Ext.NET it loads the window's AutoLoad content
        /// again.
        /// </summary>
        public void Reload() { }
        protected override string CssClass0 { get { return "x-window x-panel"; } }
        // Show (Hide) listeners and DirectEvents run when the client opens (closes) the window.
        protected override void RenderContents(HtmlTextWriter w) {
            base.RenderContents(w);
            string show = EventScript("Show");
            if (show.Length > 0) w.Write("<script>Ext.net.onShow('" + ClientID + "',function(){" + show + "});</script>");
            string hide = EventScript("Hide");
            if (hide.Length > 0) w.Write("<script>Ext.net.onHide('" + ClientID + "',function(){" + hide + "});</script>");
        }
    }

    public class TabPanel : ContainerBase {
        public int ActiveTabIndex { get; set; }
        protected override void RenderBody(HtmlTextWriter w) {
            w.Write("<div class=\"x-tabstrip\" id=\"" + ClientID + "_strip\">");
            int i = 0;
            foreach (Component c in Items) {
                string title = c is ContainerBase ? ((ContainerBase)c).Title : c.ID;
                w.Write("<a href=\"#\" data-tab=\"" + c.ClientID + "\" class=\"x-tab" + (i == ActiveTabIndex ? " x-tab-active" : "") + "\" onclick=\"Ext.net.activateTab('" + ClientID + "','" + c.ClientID + "');return false;\">" + title + "</a>");
                if (i != ActiveTabIndex) c.Style["display"] = "none";
                i++;
            }
            w.Write("</div><div class=\"x-tabbodies\" id=\"" + ClientID + "_bodies\">");
            foreach (Component c in Items) c.RenderControl(w);
            w.Write("</div>");
        }
    }

    // Layouts are plain containers: regions, table cells and boxes render in order.
    public class BorderLayout : Component {
        ItemsCollection<Component> north, south, east, west, center;
        [PersistenceMode(PersistenceMode.InnerProperty)] public ItemsCollection<Component> North { get { return north ?? (north = new ItemsCollection<Component>(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ItemsCollection<Component> South { get { return south ?? (south = new ItemsCollection<Component>(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ItemsCollection<Component> East { get { return east ?? (east = new ItemsCollection<Component>(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ItemsCollection<Component> West { get { return west ?? (west = new ItemsCollection<Component>(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public ItemsCollection<Component> Center { get { return center ?? (center = new ItemsCollection<Component>(this)); } }

        protected override void RenderContents(HtmlTextWriter w) {
            Region(w, north, "north");
            w.Write("<div class=\"x-border-middle\">");
            Region(w, west, "west");
            Region(w, center, "center");
            Region(w, east, "east");
            w.Write("</div>");
            Region(w, south, "south");
        }

        static void Region(HtmlTextWriter w, ItemsCollection<Component> items, string name) {
            if (items == null) return;
            w.Write("<div class=\"x-region-" + name + "\">");
            foreach (Component c in items) c.RenderControl(w);
            w.Write("</div>");
        }
    }

    public class Cell : ContainerBase {
        public int ColSpan { get; set; }
        public int RowSpan { get; set; }
    }

    [ParseChildren(true, "Cells")]
    public class TableLayout : Component {
        ItemsCollection<Cell> cells;
        public int Columns { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Cell> Cells { get { return cells ?? (cells = new ItemsCollection<Cell>(this)); } }

        protected override void RenderContents(HtmlTextWriter w) {
            int columns = Math.Max(1, Columns);
            int used = 0;
            w.Write("<table class=\"x-table-layout\"><tr>");
            foreach (Cell c in Cells) {
                int span = Math.Max(1, c.ColSpan);
                if (used > 0 && used + span > columns) { w.Write("</tr><tr>"); used = 0; }
                w.Write("<td" + (span > 1 ? " colspan=\"" + span + "\"" : "") + ">");
                c.RenderControl(w);
                w.Write("</td>");
                used += span;
            }
            w.Write("</tr></table>");
        }
    }

    public class BoxItem : ContainerBase {
        public int Flex { get; set; }
    }

    public class HBoxLayout : Component {
        ItemsCollection<BoxItem> boxItems;
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<BoxItem> BoxItems { get { return boxItems ?? (boxItems = new ItemsCollection<BoxItem>(this)); } }
        protected override void RenderContents(HtmlTextWriter w) {
            foreach (BoxItem b in BoxItems) b.RenderControl(w);
        }
    }
    public class VBoxLayout : HBoxLayout { }

    public class AccordionLayout : ContainerBase { }
    public class FitLayout : ContainerBase { }
    public class RowLayout : ContainerBase { }
    public class ColumnLayout : ContainerBase { }
    public class FormLayout : ContainerBase { }
    public class AnchorLayout : ContainerBase { }

    public class Label : Component {
        public string Text { get { return Get<string>("Text", null); } set { Put("Text", value); } }
        public string Html { get { return Get<string>("Html", null); } set { Put("Html", value); } }
        public Label() { }
        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            state["text"] = Text;
        }
        protected override string CssClass0 { get { return "x-label"; } }
        protected override void RenderContents(HtmlTextWriter w) {
            w.Write(Html);
            w.Write(System.Web.HttpUtility.HtmlEncode(Text));
        }
    }

    public class Image : Component {
        public string ImageUrl { get; set; }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Img; } }
        protected override void AddAttributesToRender(HtmlTextWriter writer) {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveUrl(ImageUrl ?? ""));
        }
        protected override void RenderContents(HtmlTextWriter w) { }
    }

    public class HyperLink : Component {
        public string Text { get; set; }
        public string NavigateUrl { get; set; }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.A; } }
        protected override void AddAttributesToRender(HtmlTextWriter writer) {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveUrl(NavigateUrl ?? "#"));
        }
        protected override void RenderContents(HtmlTextWriter w) { w.Write(Text); }
    }

    public class Button : Component, IPostBackEventHandler {
        ItemsCollection<Component> menu;
        // A server Click (OnClick in markup) is an ordinary postback.
        public event EventHandler Click;
        /// <summary>
        /// AutoPostBack is not read in this stub: any attached Click handler makes the button post
        /// back, whereas Ext.NET posts back only when AutoPostBack is true.
        /// </summary>
        public bool AutoPostBack { get; set; }
        public void RaisePostBackEvent(string eventArgument) { if (Click != null) Click(this, EventArgs.Empty); }
        public string Text { get { return Get<string>("Text", null); } set { Put("Text", value); } }
        public string Href { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Component> Menu { get { return menu ?? (menu = new ItemsCollection<Component>(this)); } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Span; } }
        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            state["text"] = Text;
        }
        protected override void RenderContents(HtmlTextWriter w) {
            string click = EventScript("Click");
            if (!string.IsNullOrEmpty(Href)) click += "location.href=" + Js(ResolveUrl(Href)) + ";";
            if (menu != null && menu.Count > 0) click += "Ext.net.toggleMenu('" + menu[0].ClientID + "');";
            if (Click != null) click += "Ext.net.postBack(" + Js(UniqueID) + ");";
            w.Write("<button type=\"button\" id=\"" + ClientID + "_btn\" onclick=\"" + System.Web.HttpUtility.HtmlAttributeEncode(click) + "return false;\"" + (Disabled ? " disabled" : "") + ">");
            w.Write("<span class=\"x-text\">" + Text + "</span></button>");
            if (menu != null) foreach (Component c in menu) c.RenderControl(w);
        }
    }

    public class Menu : ContainerBase {
        public Menu() { Hidden = true; }
        protected override void RenderContents(HtmlTextWriter w) {
            foreach (Component c in Items) c.RenderControl(w);
        }
    }

    public class MenuItem : Component {
        ItemsCollection<Component> menu;
        public string Text { get { return Get<string>("Text", null); } set { Put("Text", value); } }
        public string Href { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemsCollection<Component> Menu { get { return menu ?? (menu = new ItemsCollection<Component>(this)); } }
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.A; } }
        protected override void AddAttributesToRender(HtmlTextWriter writer) {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
            string click = EventScript("Click");
            if (!string.IsNullOrEmpty(Href)) click += "location.href=" + Js(ResolveUrl(Href)) + ";";
            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, click + "return false;");
        }
        protected override void RenderContents(HtmlTextWriter w) { w.Write(Text); }
    }

    public class MenuSeparator : Component { }

    public class MenuPanel : ContainerBase {
        readonly Menu menu = new Menu();
        public MenuPanel() { menu.Hidden = false; Controls.Add(menu); }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Menu Menu { get { return menu; } }
        protected override void RenderBody(HtmlTextWriter w) { menu.RenderControl(w); }
    }

    public class Task {
        readonly Listeners listeners = new Listeners();
        readonly DirectEvents directEvents = new DirectEvents();
        public Task() { AutoRun = true; }
        public string TaskID { get; set; }
        public int Interval { get; set; }
        public bool AutoRun { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Listeners Listeners { get { return listeners; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DirectEvents DirectEvents { get { return directEvents; } }
    }

    // Runs its tasks every Interval ms on the client (Update listener, then Update DirectEvent, one poll at a time);
    // the client object `<ClientID>` has startTask(id) / stopTask(id); AutoRun="false" tasks wait for startTask.
    public class TaskManager : Component {
        readonly Collection<Task> tasks = new Collection<Task>();
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<Task> Tasks { get { return tasks; } }
        // The DirectEvent a task's poll raises (the client names the task as the event).
        internal ComponentDirectEvent TaskEvent(string taskId) {
            foreach (Task t in tasks) if (t.TaskID == taskId) return t.DirectEvents.Find("Update");
            return null;
        }
        protected override void RenderContents(HtmlTextWriter w) {
            List<string> cfg = new List<string>();
            foreach (Task t in tasks) {
                ComponentListener u = t.Listeners.Find("Update");
                ComponentDirectEvent de = t.DirectEvents.Find("Update");
                string run = (u == null ? "" : ResourceManager.Resolve(u.Handler, this) + ";")
                    + (de == null || string.IsNullOrEmpty(de.OnEvent) ? "" : "return Ext.net.directEvent(" + Js(UniqueID) + "," + Js(t.TaskID) + ",{});");
                // Intervals below 100 ms are raised to 100 in this stub, and a task with no
                // Interval polls every 100 ms; Ext.NET runs the task at the interval as given.
                cfg.Add(Js(t.TaskID ?? "") + ":{interval:" + Math.Max(100, t.Interval) + ",autoRun:" + (t.AutoRun ? "true" : "false") + ",run:function(){" + run + "}}");
            }
            w.Write("<script>window[" + Js(ClientID) + "]=Ext.net.tasks({" + string.Join(",", cfg) + "});</script>");
        }
    }

    public class Key {
        public string Code { get; set; }
    }

    public class KeyBinding {
        readonly Collection<Key> keys = new Collection<Key>();
        readonly Listeners listeners = new Listeners();
        [PersistenceMode(PersistenceMode.InnerProperty)] public Collection<Key> Keys { get { return keys; } }
        [PersistenceMode(PersistenceMode.InnerProperty)] public Listeners Listeners { get { return listeners; } }
    }

    [ParseChildren(true, "Bindings")]
    public class KeyMap : Component {
        readonly Collection<KeyBinding> bindings = new Collection<KeyBinding>();
        /// <summary>
        /// Target is not read in this stub: keys are caught on the whole document, whereas Ext.NET
        /// listens only on the Target element.
        /// </summary>
        public string Target { get; set; }
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public Collection<KeyBinding> Bindings { get { return bindings; } }
        protected override void RenderContents(HtmlTextWriter w) {
            w.Write("<script>document.addEventListener('keydown',function(e){");
            foreach (KeyBinding b in bindings) {
                ComponentListener l = b.Listeners.Find("Event");
                if (l == null) continue;
                foreach (Key k in b.Keys) {
                    // Only ENTER is turned into its browser key name here; any other Code is
                    // compared with e.key exactly as written.
                    w.Write("if(e.key===" + Js(k.Code == "ENTER" ? "Enter" : k.Code) + "){e.preventDefault();" + ResourceManager.Resolve(l.Handler, this) + "}");
                }
            }
            w.Write("});</script>");
        }
    }
}
