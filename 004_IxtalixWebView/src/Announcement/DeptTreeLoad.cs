/*
 * Answers tree-expansion requests with one level of departments as JSON: it reads the parent id
 * from the node parameter, loads that parent's departments through the Dept business class, keeps
 * rows flagged catalog '1', and writes them as Ext.Net async tree nodes.
 */
using System;
using System.Data;
using System.Web;
using Ext.Net;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Announcement
{
    public class DeptTreeLoad : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/json";

            String nodeID = context.Request["node"];
            // If node is missing or empty, nothing is written.
            if (!String.IsNullOrEmpty(nodeID))
            {
                TreeNodeCollection collection = new TreeNodeCollection(false);
                Dept deptBll = new Dept();
                DataSet dsDB = deptBll.GetDeptListByParent(nodeID);

                DataView dv = new DataView();
                dv.Table = dsDB.Tables[0];
                // Rows whose catalog is not '1' are skipped.
                dv.RowFilter = "[catalog]='1'";
               
                AsyncTreeNode node;
                foreach (DataRowView drv in dv)
                {
                    node = new AsyncTreeNode();
                    node.Text = drv["name"].ToString();
                    node.NodeID = drv["id"].ToString();
                    node.Icon = Icon.Group;
                    collection.Add(node);
                }

                context.Response.Write(collection.ToJson());
                context.Response.End();
            }
        }

        #region IHttpHandler 成员

        /// <summary>
        /// False makes ASP.NET create a new handler per request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        #endregion
    }
}
