// Stand-in for CKEditor.NET's CKEditorControl: a plain textarea whose HTML text posts back.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CKEditor.NET {
    public class CKEditorControl : TextBox {
        public CKEditorControl() { TextMode = TextBoxMode.MultiLine; Rows = 12; Columns = 80; }
    }
}
