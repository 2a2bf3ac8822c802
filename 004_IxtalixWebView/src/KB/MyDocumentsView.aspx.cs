/*
 * Shows one knowledge-base document read-only. The query-string id is used to load the document's
 * fields, folder name and type label, to add one to its stored click count, and to point the main
 * panel at a content page when the document has an attachment. Without an id, nothing is filled
 * in.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;

namespace Ixtalix.Web.View.KB
{
    public partial class MyDocumentsView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Ixtalix.BLL.Documents bll = new Ixtalix.BLL.Documents();
            Ixtalix.Model.Documents model = null;

            ///参数处理
            string id = Request.QueryString["id"];

            ///编号
            if (!string.IsNullOrEmpty(id))
            {
                // int.Parse throws on a non-numeric id. The same id is parsed again for the
                // attachment lookup and for the click update.
                model = bll.GetModel(int.Parse(id));
                TxtDOC_title.Text=model.DOC_Title;
                TxtDOC_subject.Text=model.DOC_Subject;
                TxtDOC_tag.Text=model.DOC_Tag;


                Ixtalix.BLL.DocFolder bllFolder = new Ixtalix.BLL.DocFolder();
                // DOC_Parent holds the folder key, and the folder name is shown only if that
                // folder is found.
                Ixtalix.Model.DocFolder modelFolder = bllFolder.GetModel(int.Parse(model.DOC_Parent.ToString()));
                if (modelFolder!=null)
                {
                    TxtDirectory.Text = modelFolder.DF_Name;
                }


                // Type codes 1 to 7 map to fixed display labels, and any other value leaves the
                // field empty.
                switch (model.DOC_Type)
                {
                    case 1:
                        TxtDOC_Type.Text = "语法";
                        break;
                    case 2:
                        TxtDOC_Type.Text = "语音";
                        break;
                    case 3:
                        TxtDOC_Type.Text = "词汇";
                        break;
                    case 4:
                        TxtDOC_Type.Text = "阅读技巧";
                        break;
                    case 5:
                        TxtDOC_Type.Text = "样题";
                        break;
                    case 6:
                        TxtDOC_Type.Text = "模拟题";
                        break;
                    case 7:
                        TxtDOC_Type.Text = "真题";
                        break;
                    default:
                        TxtDOC_Type.Text = "";
                        break;

                }

                TxtDOC_Promotword.Text=model.DOC_PromotWord;
                txtSummary.Text = model.DOC_Summary;

                





                ///获取文档的附件
                Ixtalix.BLL.DocAttach bll1 = new Ixtalix.BLL.DocAttach();
                System.Data.DataSet ds = bll1.GetListDetailByDocID(int.Parse(id));

                ///更新点击次数
                Ixtalix.BLL.Documents bllDoc = new Ixtalix.BLL.Documents();
                // The document is read a second time into its own model, and only that copy is
                // written back with the new click count.
                Ixtalix.Model.Documents modelDoc = bllDoc.GetModel(int.Parse(id));
                if (modelDoc != null)
                {
                    // A null count starts at 1, and otherwise each request carrying this id adds
                    // one, so 4 becomes 5.
                    if (modelDoc.DOC_ClickNum != null)
                    {
                        modelDoc.DOC_ClickNum += 1;
                    }
                    else
                    {
                        modelDoc.DOC_ClickNum = 1;
                    }
                    bllDoc.Update(modelDoc);

                }


                // Only the first attachment row is used. Its path goes to the hidden field, its
                // name becomes the panel title, and the iframe loads MyDocumentsContent.aspx with
                // the same id.
                if (ds.Tables[0].Rows.Count > 0)
                {
                   HidFilePath.Value = ds.Tables[0].Rows[0]["DA_FilePath"].ToString();
                    PanelMain.Title =ds.Tables[0].Rows[0]["DA_FileName"].ToString();
                    PanelMain.Disabled =false;
                    PanelMain.Html = "<iframe id='editorframe' width='100%' height='100%' frameborder='0' scrolling='no' src='MyDocumentsContent.aspx?id=" + id + "' />"; 
             
                   
                }
                else
                {
                    // With no attachment the panel is emptied and disabled, so it shows nothing.
                    HidFilePath.Value = "";
                     PanelMain.Disabled = true;
                     PanelMain.Html = "";
                }
            }
        }
    }
}
