using System;
using System.Web;

namespace Ixtalix.Web.View.KB
{
    public partial class MyDocumentsContent : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This page checks only currentUserID, not userpwd or role.
            if (Session["currentUserID"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }
            int id;
            Ixtalix.Model.DocContent model = null;
            if (int.TryParse(Request.QueryString["id"], out id))
            {
                model = new Ixtalix.BLL.DocContent().GetModel(id);
            }
            // The page writes a whole HTML document itself and ends the response. A bad or unknown
            // id gives an empty body.
            Response.ContentType = "text/html";
            Response.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>文档内容</title></head><body>");
            Response.Write(model == null ? "" : model.DC_Content);
            Response.Write("</body></html>");
            Response.End();
        }
    }
}
