/*
 * Lets a user create or edit one of their own knowledge documents, including its rich-text content
 * and file attachments, and add new folders from a dialog. On a full (non-Ajax) load, Page_Load
 * binds the type and folder combos. When an "id" is in the request and the current user created
 * that document, it then fills the form and strContent from the document row and its separate
 * content row. BtnSave_Click writes the document (update when strHid is set, add otherwise) and
 * logs the operation. It then upserts the content row under the same id, saves uploaded files as
 * attachment rows under a per-user timestamped folder, and removes the attachments listed in
 * HidDelData. Page_Load and both click handlers first check that currentUserID, userpwd and role
 * are in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ext.Net;
using System.Data;
using Ixtalix.BLL;
using System.IO;

namespace Ixtalix.Web.View.KB
{
    public partial class MyDocumentsEdit : ParentPage
    {
        #region 全局变量
        /// <summary>
        /// 当前处理修改或是删除的选中的行的id的值
        /// </summary>
        public string strHid = "";

        /// <summary>
        /// 文档的内容数据
        /// </summary>
        public string strContent = "";
        #endregion

        #region 页面加载事件
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
           // Without all three session values the user is sent to the login page and nothing else
           // runs.
           if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
           {
               Response.Redirect("/View/Login.aspx");
               return;
           }
           // strHid is read before the Ajax check so that direct events such as BtnSave_Click,
           // which run on a fresh page instance, still know which document they act on; an empty
           // value means a new document.
           if (Request["id"] != null)
           {
               strHid = Request["id"].ToString();
           }


           // Ajax requests stop here, so the stores are not rebound and the form is not refilled
           // from the database.
           if (ExtNet.IsAjaxRequest)
           {
               return;
           }
           StoreDocType_DataBind();
           StorDirectory_DataBind();
           Documents bll = new Documents();
           Ixtalix.Model.Documents model = null;
           if (strHid.Length > 0)
           {
               // Int32.Parse throws on a non-numeric id; when the document's creator is another
               // user the method returns and the form keeps only the default first-row selections.
               model = bll.GetModel(Int32.Parse(strHid));
               if (model.DOC_Creator != int.Parse(Session["currentUserID"].ToString()))
               {
                   return;
               }
               TxtDOC_title.Text=model.DOC_Title;
               TxtDOC_subject.Text=model.DOC_Subject;
               TxtDOC_tag.Text=model.DOC_Tag;

               // Assigning SelectedItem.Value preselects the combo entry whose value matches the
               // stored folder id, and likewise the type id below.
               CbDirectory.SelectedItem.Value =model.DOC_Parent.ToString();
               CbType.SelectedItem.Value=model.DOC_Type.ToString();
               
               TxtDOC_promotword.Text=model.DOC_PromotWord;
               txtSummary.Text=model.DOC_Summary;
                    
              
               // The body text is kept in a DocContent row keyed by the same document id; with no
               // such row strContent stays "".
               DocContent conBll = new DocContent();
               Ixtalix.Model.DocContent conModel= conBll.GetModel(int.Parse(strHid));
               if (conModel!=null)
               {
                   strContent = conModel.DC_Content;
               }
           }  
        }
        #endregion

        #region 保存处理事件
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
                return;
            }

            // For an edit the stored model is loaded first, so fields not assigned below keep
            // their stored values; a creator mismatch ends with a failure notice and nothing is
            // written.
            Documents bll = new Documents();
            Ixtalix.Model.Documents model = new Ixtalix.Model.Documents();
            if (strHid.Length > 0)
            {
                model = bll.GetModel(Int32.Parse(strHid));
                if (model.DOC_Creator != int.Parse(Session["currentUserID"].ToString()))
                {
                    ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
                    return;
                }
            }

            model.DOC_Title = TxtDOC_title.Text.Trim();
            model.DOC_Subject = TxtDOC_subject.Text.Trim();
            model.DOC_Tag = TxtDOC_tag.Text.Trim();

            ///文件夹目录
            model.DOC_Parent =int.Parse(CbDirectory.SelectedItem.Value);
            model.DOC_IsShare = 0;  //不分享 
            model.DOC_Creator = int.Parse(Session["currentUserID"].ToString());
            // Creator, create date, last revisor and revise date are all set to the current user
            // and time on every save, edits included.
            model.DOC_CreateDate = DateTime.Now;
            model.DOC_Type =int.Parse(CbType.SelectedItem.Value);
            model.DOC_RecommandLevel = 5;   //推荐指数
            model.DOC_IsExpire = 0;            //不过期
            ///有效期跨度
            model.DOC_TimeLimit = System.DateTime.Now.AddYears(99);
            model.DOC_LastRevisor = int.Parse(Session["currentUserID"].ToString());
            model.DOC_LastReviseDate = System.DateTime.Now;

            model.DOC_PromotWord = TxtDOC_promotword.Text.Trim();
            model.DOC_Summary = txtSummary.Text.Trim();



            bool Buffer = false;
            String strBuffer = "";
            int instId = 0; 
            // Edits keep the id from the request, while adds take the id returned by Add; instId
            // keys the content and attachment rows written below.
            if (strHid.Length > 0)    //修改 
            {
                instId = System.Convert.ToInt32(strHid.Trim());
                Buffer = bll.Update(model);
                strBuffer = "更新";
            }
            else    //增加
            {
                instId = bll.Add(model);
                // Convert.ToBoolean on an int is true for any nonzero value, so an Add that
                // returns 0 counts as failure and skips logging, content and attachments.
                Buffer =System.Convert.ToBoolean(instId);
                strBuffer = "新增";
            }
            if (Buffer)
            {
                OperateLog OL_bll = new OperateLog();

                #region 操作员操作记录
                Ixtalix.Model.OperateLog OL_model = new Ixtalix.Model.OperateLog();
                OL_model.OL_Date = DateTime.Now;
                OL_model.OL_Event = strBuffer;
                OL_model.OL_User = int.Parse((Session["currentUserID"].ToString()));
                OL_model.OL_ParentObjectName = "知识中心";  //操作父对象名称
                OL_model.OL_ObjectName = this.Page.Title;   //操作对象名称
                OL_model.OL_SQL = "";     //操作SQL
                OL_bll.Add(OL_model);
                #endregion


                ///获取并保存CkEditor编辑器数据
                DocContent dcBll = new DocContent();
                // Upsert of the content row: a new DocContent is created with DC_Code = instId
                // when none exists, otherwise the existing row is updated.
                Ixtalix.Model.DocContent dcModel = dcBll.GetModel(instId);
                if (dcModel == null)
                {
                    dcModel = new Ixtalix.Model.DocContent();
                    dcModel.DC_Code = instId;
                    // The editor text arrives in the myGetEditor extra parameter as a JSON-encoded
                    // string and is deserialized back to plain text; an empty parameter stores "".
                    if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor"].ToString()))
                    {
                        dcModel.DC_Content = JSON.Deserialize(e.ExtraParams["myGetEditor"].ToString()).ToString();
                    }
                    else
                    {
                        dcModel.DC_Content = "";
                    }
                    dcBll.Add(dcModel);                  
                }
                else
                {
                    if (!string.IsNullOrEmpty(e.ExtraParams["myGetEditor"].ToString()))
                    {
                        dcModel.DC_Content = JSON.Deserialize(e.ExtraParams["myGetEditor"].ToString()).ToString();
                    }
                    else
                    {
                        dcModel.DC_Content = "";
                    }
                    dcBll.Update(dcModel);
                }
                

                ///保存附件
                string curUserName = Session["usertruename"].ToString();
                Random ro = new Random();
                // Folder name is a 14-digit yyyyMMddHHmmss timestamp followed by Random.Next(100,
                // 999), which yields 100 to 998, so two saves in the same second usually get
                // different folders.
                string fileDate = DateTime.Now.ToString("yyyyMMddHHmmss")+ro.Next(100,999);
                // Disk path is ~/UploadFile/<usertruename> and webPath is the matching URL path; a
                // missing usertruename session value throws on ToString before this point.
                string fileSavePath = Server.MapPath("~/UploadFile/" + curUserName);
                ///web文件夹
                string webPath = "/UploadFile/" + curUserName;
                // The UploadFile parent, the user folder and then the timestamp folder are created
                // in turn, each only if absent.
                if (!Directory.Exists(Path.GetDirectoryName(fileSavePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileSavePath));
                }

                DirectoryInfo info = new DirectoryInfo(fileSavePath);
                if (!info.Exists)
                {
                    info.Create();
                }

                // Disk paths are joined with backslashes and web paths with forward slashes, so
                // both point at the same timestamp folder.
                fileSavePath = fileSavePath + "\\" + fileDate;
                webPath = webPath + "/" + fileDate;

                DirectoryInfo info1 = new DirectoryInfo(fileSavePath);
                if (!info1.Exists)
                {
                    info1.Create();
                }



                string FilePath = "";
                string webFilePath = "";
                DocAttach bllDocAttach = new DocAttach();
                Ixtalix.Model.DocAttach modelDocAttach = null;
                // For a new document, any attachment rows already stored under the new id are
                // removed before the uploads are added.
                if (strHid.Length == 0)
                {
                    bllDocAttach.DeleteByDocID(instId);
                }

                for (int i = 0; i < Request.Files.Count; i++)
                {
            
                    // Inputs with no file chosen have an empty FileName and are skipped, as are
                    // names that IsServerFile flags; Path.GetFileName drops any client-side
                    // directory part.
                    if (!string.IsNullOrEmpty(Request.Files[i].FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                    {
                        FilePath = fileSavePath + "\\" + Path.GetFileName(Request.Files[i].FileName);
                        Request.Files[i].SaveAs(FilePath);

                        webFilePath = webPath + "/" + Path.GetFileName(Request.Files[i].FileName);

                        modelDocAttach = new Ixtalix.Model.DocAttach();
                        modelDocAttach.DA_Doc = instId;
                        modelDocAttach.DA_FileName = Path.GetFileName(Request.Files[i].FileName);
                        modelDocAttach.DA_FilePath = webFilePath;
                        // Size is stored as the decimal string of the upload's byte count, and the
                        // type as the browser-supplied content type.
                        modelDocAttach.DA_FileSize = Request.Files[i].ContentLength.ToString();
                        modelDocAttach.DA_FileType = Request.Files[i].ContentType;

                   

                        bllDocAttach.Add(modelDocAttach);
                    }
                }

                ///需要删除的附件，进行删除
                string deleteFilePath = "";
                // HidDelData holds attachment ids separated by semicolons; for example "7;9;"
                // splits into "7", "9" and "", and the empty item is skipped.
                string[] deleteItems = HidDelData.Text.Split(';');
                foreach (string tmp in deleteItems)
                {
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        modelDocAttach = bllDocAttach.GetModel(Convert.ToInt32(tmp));
                        // Ids that no longer exist or belong to a different document are ignored,
                        // so only this document's attachments can be removed.
                        if (modelDocAttach == null || modelDocAttach.DA_Doc != instId) continue;
                        deleteFilePath = modelDocAttach.DA_FilePath;
                        if (File.Exists(deleteFilePath))
                        {
                            File.Delete(deleteFilePath);
                        }

                        // The attachment row is deleted whether or not a file was found at its
                        // stored path.
                        bllDocAttach.Delete(Convert.ToInt32(tmp));
                    }
                }



                // One success notice covers the document, log, content and attachment steps
                // together.
                ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }

        }

        #endregion

        #region 数据绑定
        /// <summary>
        /// 绑定文档类型
        /// </summary>
        [DirectMethod]
        public void StoreDocType_DataBind()
        {
            // Rows come from GetListByBaseID(10); when there is at least one row the first is
            // selected, so the combo has a value before any edit data is applied.
            BaseDetail bll = new BaseDetail();
            DataSet ds = bll.GetListByBaseID(10);
            
              StoreType.DataSource = ds.Tables[0];
              StoreType.DataBind();
              if (ds.Tables[0].Rows.Count > 0)
              {
                  CbType.SelectedIndex = 0;
              }
        }

        /// <summary>
        /// 加载文件夹目录
        /// </summary>
        [DirectMethod]
        public  void StorDirectory_DataBind()
        {
            // Binds every folder name returned by GetNameList to the folder combo and selects the
            // first one when any exist.
            DocFolder bllDocFo = new DocFolder();
            DataSet dsDocFo = bllDocFo.GetNameList("");

            StoreDirectory.DataSource = dsDocFo.Tables[0];
            StoreDirectory.DataBind();
            if (dsDocFo.Tables[0].Rows.Count > 0)
            {
                CbDirectory.SelectedIndex = 0;
            }
        }
        #endregion


        #region 新建文件夹  save
        /// <summary>
        /// Creates a folder owned by the current user, named from txtFolderName; a nonzero id from
        /// Add counts as success, shows a notice and hides FolderWin.
        /// </summary>
        protected void BtnDirSave_Click(object sender,DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            DocFolder bll = new DocFolder();
            Ixtalix.Model.DocFolder model=new Ixtalix.Model.DocFolder();


            model.DF_Name=txtFolderName.Text;
            model.DF_CreateDate=DateTime.Now;
            model.DF_Creator=int.Parse(Session["currentUserID"].ToString());
            model.DF_Global=0;
            model.DF_Type=1;
            model.DF_Order=1;
    

            int instId = bll.Add(model);
            bool Buffer = System.Convert.ToBoolean(instId);
            if (Buffer)
            {
                    
                 ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                 FolderWin.Hide();
            }
            else
            {
                 ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();
            }
        }
        #endregion

    }
}
