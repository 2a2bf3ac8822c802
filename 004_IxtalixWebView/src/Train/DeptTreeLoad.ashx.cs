/*
 * Serves the children of one department tree node as JSON. It reads the parent id from the "node"
 * request value and asks the department business layer for that parent's rows. It keeps only rows
 * whose catalog column is '1' and writes each one as an async tree node with the group icon.
 */
using System.Data;
using System.Web;
using Ext.Net;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Train
{
    /// <summary>
    /// DeptTreeLoad 的摘要说明
    /// </summary>
    public class DeptTreeLoad : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/json";
            string text = context.Request["node"];
            // When no node value is sent, nothing is written and the response body stays empty.
            if (!string.IsNullOrEmpty(text))
            {
                TreeNodeCollection treeNode = new TreeNodeCollection(false);
                Dept dept = new Dept();
                DataSet ds = dept.GetDeptListByParent(text);
                //按照筛选条件的方式初始化
                DataView dv = new DataView();
                dv.Table = ds.Tables[0];
                // The filter works on the view only, so rows with any other catalog value stay in
                // the DataSet but are left out of the tree.
                dv.RowFilter = "[catalog]='1'";  //添加筛选，目录的标识为1
                foreach (DataRowView rowView in dv)
                {
                    AsyncTreeNode node = new AsyncTreeNode
                    {
                        Text = rowView["name"].ToString(),
                        NodeID = rowView["id"].ToString(),
                        Icon = Icon.Group,
                    };
                    treeNode.Add(node);
                }
                context.Response.Write(treeNode.ToJson());//返回
                context.Response.End();

            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
