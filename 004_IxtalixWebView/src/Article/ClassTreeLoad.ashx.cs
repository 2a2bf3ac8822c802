/*
 * Returns the child nodes of an article-class tree as JSON for an Ext.Net tree loader. The parent
 * id comes from the "node" request parameter. Children are read from TB_ArticleClass by that
 * parent code, ordered by sequence and then code. Each row becomes an expandable node whose NodeID
 * is its class code, so expanding it sends that code back here as the next parent. An empty id, or
 * one starting with "P", gets no output.
 */
using System.Web;
using Ixtalix.BLL;
using Ixtalix.Model;
using System.Web.SessionState;
using System.Data;
using Ext.Net;

namespace Ixtalix.Web.View.Article
{
    /// <summary>
    /// ClassTreeLoad 的摘要说明
    /// </summary>
    public class ClassTreeLoad : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/json";

            string id = context.Request["node"];
            if (!string.IsNullOrEmpty(id))
            {
                // Only the first character is checked. For example, "P12" returns an empty body
                // before any query is run.
                string DType = id.Substring(0, 1);
                if (DType == "P")
                {
                    return;
                }

                Ext.Net.TreeNodeCollection nodes = new Ext.Net.TreeNodeCollection(false);

                // int.Parse throws a FormatException on a non-numeric id such as "7a", so such a
                // request fails before the query runs. An id of "7" becomes "AC_Parent = 7".
                DataSet ds = Ixtalix.DBUtility.DbHelperSQL.Query("select '1' as catalog, AC_Name as name, AC_Code as id from TB_ArticleClass where AC_Parent = " + int.Parse(id) + " order by AC_Sequence, AC_Code");
                DataView dvDept = new DataView();
                dvDept.Table = ds.Tables[0];
                dvDept.RowFilter = "[catalog]='1'";

                AsyncTreeNode node1;
                foreach (DataRowView rowDept in dvDept)
                {

                    node1 = new AsyncTreeNode();

                    node1.Text = rowDept["name"].ToString();
                    // The bare class code is used as the NodeID because the client sends it back
                    // as "node" when this node is expanded.
                    node1.NodeID = rowDept["id"].ToString();
                    node1.Icon = Icon.Group;

                    nodes.Add(node1);
                }
                DataView dvPerson = new DataView();
                dvPerson.Table = ds.Tables[0];
                dvPerson.RowFilter = "[catalog]='2'";
                TreeNode node2;
                foreach (DataRowView rowPerson in dvPerson)
                {
                    node2 = new TreeNode();
                    node2.Text = rowPerson["name"].ToString();
                    node2.NodeID = "PSN" + rowPerson["id"].ToString();
                    node2.Leaf = true;
                    node2.Icon = Icon.User;
                    nodes.Add(node2);
                }
                context.Response.Write(nodes.ToJson());
                context.Response.End();
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
