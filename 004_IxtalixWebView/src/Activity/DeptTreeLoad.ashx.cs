/*
 * Serves the child nodes of a department tree as JSON. The requested node ID selects the
 * departments under it, and only rows whose catalog column equals '1' become async nodes with a
 * house icon. The serialized collection is written out and the response is ended.
 */
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.BLL;
using Ixtalix.Web.Utility;
using Ext.Net;

namespace Ixtalix.Web.View.Activity
{
    /// <summary>
    /// 部门树节点加载
    /// </summary>
    public class DeptTreeLoad : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/json";

            // ID of the node being expanded. When it is missing or empty, nothing is written and
            // the response body stays empty.
            string node = context.Request["node"];
            if (!string.IsNullOrEmpty(node))
            {
                TreeNodeCollection rootNodes = new TreeNodeCollection(false);

                Dept dept = new Dept();
                DataSet  ds = dept.GetDeptListByParent(node);
                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                dv.RowFilter = "[catalog]='1'";
                foreach (DataRowView dr in dv)
                {
                   
                        AsyncTreeNode obj = new AsyncTreeNode();

                        obj.Text = dr["name"].ToString();
                        obj.NodeID= dr["id"].ToString();
                        obj.Icon = Icon.House;
                        rootNodes.Add(obj);
                    
                }

                // Response.End stops the request right after the JSON, so nothing else is appended
                // to the body.
                context.Response.Write(rootNodes.ToJson());
                context.Response.End();
                 
            }
        }

       
 
        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
