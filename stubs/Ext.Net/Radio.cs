// Stand-in for Ext.NET 1.x: radio buttons in a group, and tooltips.
using System.Web.UI;

namespace Ext.Net {
    // A radio: checked when posted, like Checkbox; ticking one clears the others of its group.
    public class Radio : Checkbox {
        public string InputValue { get; set; }
        protected override void RenderInput(HtmlTextWriter w) {
            w.Write("<input type=\"radio\" id=\"" + ClientID + "_input\" name=\"" + UniqueID + "\"" + (Checked ? " checked" : "") + (Disabled ? " disabled" : "") +
                " onclick=\"var me=this,g=this.closest('.x-radiogroup');if(g)g.querySelectorAll('input[type=radio]').forEach(function(r){if(r!==me)r.checked=false;});\"" + ChangeScript() + " />");
            if (!string.IsNullOrEmpty(BoxLabel)) w.Write("<label for=\"" + ClientID + "_input\">" + BoxLabel + "</label>");
        }
    }

    public class RadioGroup : ContainerBase {
        public string FieldLabel { get; set; }
        public int ColumnsNumber { get; set; }
        protected override void RenderContents(HtmlTextWriter w) {
            if (!string.IsNullOrEmpty(FieldLabel)) w.Write("<label class=\"x-field-label\">" + FieldLabel + "</label>");
            base.RenderContents(w);
        }
    }

    // A tooltip shows nothing of its own here; its text goes on the target's title.
    public class ToolTip : Component {
        public string Target { get; set; }
        public string Html { get; set; }
        public string Title { get; set; }
        protected override void Render(HtmlTextWriter w) { }
    }
}
