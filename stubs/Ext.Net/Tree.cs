// Stand-in for Ext.NET 1.x: trees (static nodes rendered with the page, children loaded from a URL),
// and the file upload field.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace Ext.Net {
    public enum Icon { None, NONE, Application, BookOpen, Building, Group, House, User, Folder, Page, PageExcel, Add, Delete, Disk, Cancel, Magnifier, Accept, Reload }

    [ParseChildren(true), PersistChildren(false)]
    public abstract class TreeNodeBase {
        readonly TreeNodeCollection nodes = new TreeNodeCollection(false);
        public string NodeID { get; set; }
        public string Text { get; set; }
        public Icon Icon { get; set; }
        public bool Leaf { get; set; }
        public bool Expanded { get; set; }
        public string Href { get; set; }
        public string Qtip { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TreeNodeCollection Nodes { get { return nodes; } }
        internal virtual bool Async { get { return false; } }

        internal Dictionary<string, object> ToDictionary() {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d["id"] = NodeID;
            d["text"] = Text;
            d["leaf"] = Leaf;
            d["iconCls"] = "icon-" + Icon.ToString().ToLowerInvariant();
            if (Expanded) d["expanded"] = true;
            if (Async) d["async"] = true;
            if (Href != null) d["href"] = Href;
            if (nodes.Count > 0) d["children"] = nodes.Select(n => n.ToDictionary()).ToList();
            return d;
        }
    }

    public class TreeNode : TreeNodeBase {
        public TreeNode() { }
        public TreeNode(string text) { Text = text; }
        public TreeNode(string nodeId, string text, Icon icon) { NodeID = nodeId; Text = text; Icon = icon; }
    }

    public class AsyncTreeNode : TreeNodeBase {
        internal override bool Async { get { return true; } }
    }

    public class TreeNodeCollection : List<TreeNodeBase> {
        public TreeNodeCollection() { }
        public TreeNodeCollection(bool single) { }
        public string ToJson() { return JSON.Serialize(this.Select(n => n.ToDictionary()).ToList()); }
    }

    public class TreeLoader {
        public string DataUrl { get; set; }
        public string RequestMethod { get; set; }
    }

    public class TreePanel : Panel {
        readonly TreeNodeCollection root = new TreeNodeCollection(false);
        readonly Collection<TreeLoader> loader = new Collection<TreeLoader>();
        public bool RootVisible { get; set; }
        public bool UseArrows { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TreeNodeCollection Root { get { return root; } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<TreeLoader> Loader { get { return loader; } }

        void Op(string op, params object[] pairs) {
            List<object> all = new List<object> { "id", ClientID, "op", op };
            all.AddRange(pairs);
            ResourceManager.Command("tree", all.ToArray());
        }
        public void SelectNode(string nodeId) { Op("select", "node", nodeId); }
        public void SetNodeText(string nodeId, string text) { Op("text", "node", nodeId, "text", text); }
        public void RemoveNode(string nodeId) { Op("remove", "node", nodeId); }
        public void AppendChild(string parentId, TreeNodeBase node) { Op("append", "node", parentId, "child", node.ToDictionary()); }
        public void ExpandAll() { Op("expandAll"); }

        protected override void RenderBody(HtmlTextWriter w) {
            w.Write("<div class=\"x-tree\" id=\"" + ClientID + "_tree\"></div>");
            Dictionary<string, object> cfg = new Dictionary<string, object>();
            cfg["id"] = ClientID;
            cfg["nodes"] = root.Select(n => n.ToDictionary()).ToList();
            cfg["url"] = loader.Count > 0 && loader[0].DataUrl != null ? ResolveUrl(loader[0].DataUrl) : null;
            cfg["rootVisible"] = RootVisible || root.Count > 0;
            w.Write("<script>Ext.net.tree(" + JSON.Serialize(cfg).Replace("</", "<\\/") + ",function(node){" + EventScript("Click") + "});</script>");
            base.RenderBody(w);
        }
    }

    public class FileUploadField : Field {
        public string ButtonText { get; set; }
        public HttpPostedFile PostedFile { get { return Page.Request.Files[UniqueID]; } }
        public bool HasFile { get { HttpPostedFile f = PostedFile; return f != null && f.ContentLength > 0 && !string.IsNullOrEmpty(f.FileName); } }
        public string FileName { get { HttpPostedFile f = PostedFile; return f == null ? "" : f.FileName; } }
        protected override string InputTypeHtml { get { return "file"; } }
        internal override void ClientState(IDictionary<string, object> state) {
            base.ClientState(state);
            state.Remove("value");
        }
        protected override void RenderInput(HtmlTextWriter w) {
            string selected = EventScript("FileSelected");
            w.Write("<input type=\"file\" id=\"" + ClientID + "_input\" name=\"" + UniqueID + "\"" + (Disabled ? " disabled" : "") +
                (selected.Length > 0 ? " onchange=\"" + HttpUtility.HtmlAttributeEncode(selected) + "\"" : ChangeScript()) + " />");
        }
    }
}
