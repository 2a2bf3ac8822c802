/*
 * Backs a page that creates or edits one bulletin report, together with its rich-text body and its
 * file attachments. On a full page render, Page_Load either loads an existing report named by the
 * "id" request value into the controls and strContent, or fills in a default date range; it then
 * binds the type list. BtnSave_Click reads the id again and checks that the current user made the
 * report. It then copies the form into the model and inserts or updates it. Only when that
 * succeeds does it write an operation log, upsert the content row keyed by the report id, save
 * uploaded files under a per-user timestamped folder and delete the attachments listed in
 * HidDelData. GenerateContent builds a "<br/>"-separated list of task or report names for the
 * chosen type and date range and leaves it in HidText; strHid is the state shared by all methods,
 * and an empty value means a new report.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ext.Net;
using Ixtalix.BLL;
using Ixtalix.Model;


namespace Ixtalix.Web.View.Bulletin
{
    /// <summary>
    /// MyBulletinEdit 的摘要说明。
    /// </summary>
    public partial class MyBulletinEdit : ParentPage
    {
        #region Fields
        /// <summary>
        /// Report id taken from the "id" request value. An empty string marks a new report, and
        /// every branch below tests its length to decide between insert and update.
        /// </summary>
        public string strHid = "";
        /// <summary>
        /// Body text loaded on the first render. It stays empty for a new report or when no content
        /// row exists, and it is public so the markup can read it.
        /// </summary>
        public string strContent = "";

        #endregion
        //页面加载
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Save and Generate arrive as Ajax direct events, so the controls are filled only on
            // the full render and are not overwritten by those later requests.
            if (!ExtNet.IsAjaxRequest)
            {

                if (Request["id"] != null)
                {
                    strHid = Request["id"].ToString();
                }
                if (strHid.Length > 0)
                {
                    Ixtalix.BLL.BulletinReport bll = new Ixtalix.BLL.BulletinReport();
                    // int.Parse throws on a non-numeric id; the same id keys both the report row
                    // and its content row.
                    Ixtalix.Model.BulletinReport model = bll.GetModel(int.Parse(strHid.ToString()));
                    //设置单元格值
                    TxtBR_Name.Text = model.BR_Name;
                    CbType.Value = model.BR_Type;
                    // Dates are shown in the short date format of the current culture.
                    Dtbr_startdate.Value = model.BR_StartDate.ToShortDateString();
                    Dtbr_enddate.Value = model.BR_EndDate.ToShortDateString();
                    numBR_AuditPrecent.Value = model.BR_AuditPrecent;
                    numBR_EstPrecent.Value = model.BR_EstPrecent;
                    TxtBR_Summarize.Value = model.BR_Summarize;

                    Ixtalix.BLL.BulletinReportContent bllctt = new Ixtalix.BLL.BulletinReportContent();
                    // The content row is looked up by the report id because BtnSave_Click stores
                    // content with BRC_Code equal to that id.
                    Ixtalix.Model.BulletinReportContent modelctt = bllctt.GetModel(int.Parse(strHid.ToString()));
                    if (modelctt != null)
                    {
                        strContent = modelctt.BRC_Content;
                    }

                }
                else
                {
                    // A new report defaults to a seven-day window, from today to the same date one
                    // week later.
                    Dtbr_startdate.Value = DateTime.Now.ToShortDateString();
                    Dtbr_enddate.Value = DateTime.Now.AddDays(7).ToShortDateString();
                }
                // Called after strHid is settled on both branches, because the binding picks a
                // default type only when strHid is empty.
                this.StoreBulletinType_DataBind();
            }
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            //校验Session 是否过期
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }

            // Each request gets a new page instance, so the field set in Page_Load is gone and the
            // id is read from the request again.
            if (Request["id"] != null)
            {
                strHid = Request["id"].ToString();
            }
            Ixtalix.BLL.BulletinReport bll = new Ixtalix.BLL.BulletinReport();
            Ixtalix.Model.BulletinReport model = new Ixtalix.Model.BulletinReport();
            if (strHid.Length > 0)
            {
                // When editing, the stored record is loaded first so that any fields this method
                // does not assign keep their saved values.
                model = bll.GetModel(int.Parse(strHid));
                // Only the maker may save changes; any other user gets the failure notice and
                // nothing is written.
                if (model.BR_Maker != int.Parse(Session["currentUserID"].ToString()))
                {
                    ExtNet.Msg.Notify("失败", "<font color='red'>" + "操作失败，请您重试！" + "</font>").Show();
                    return;
                }
            }
            string strTxt = "";
            // The selected item's value is the numeric type id from the bound store.
            model.BR_Type = int.Parse(CbType.SelectedItem.Value);
            strTxt = Dtbr_startdate.Text.Trim();
            if (String.IsNullOrEmpty(strTxt))
            {
                // A blank start date is saved as 1900-01-01 rather than failing the conversion.
                strTxt = "1900-01-01";
            }
            model.BR_StartDate = Convert.ToDateTime(strTxt);
            strTxt = Dtbr_enddate.Text.Trim();
            if (String.IsNullOrEmpty(strTxt))
            {
                // A blank end date gets the same 1900-01-01 fallback.
                strTxt = "1900-01-01";
            }
            model.BR_EndDate = Convert.ToDateTime(strTxt);
            // Maker and make date are reset to the current user and the current time on every
            // save, updates included.
            model.BR_Maker = int.Parse(Session["currentUserID"].ToString());
            model.BR_MakeDate = DateTime.Now;
            model.BR_Name = TxtBR_Name.Text.Trim();
            strTxt = numBR_EstPrecent.Text.Trim();
            if (String.IsNullOrEmpty(strTxt))
            {
                // A blank estimate percentage is saved as 0.
                strTxt = "0";
            }
            model.BR_EstPrecent = Convert.ToDecimal(strTxt);
            strTxt = numBR_AuditPrecent.Text.Trim();
            if (String.IsNullOrEmpty(strTxt))
            {
                // A blank audit percentage is saved as 0.
                strTxt = "0";
            }
            model.BR_AuditPrecent = Convert.ToDecimal(strTxt);
            model.BR_Summarize = TxtBR_Summarize.Text.Trim();
            // Every save puts the audit flag and status back to 0, so an edited report returns to
            // that state.
            model.BR_IsAudit = 0;
            model.BR_Status = 0;

            bool bSavedTask = false;
            string strOperateEvent = "";
            int newid = 0;
            if (strHid.Length > 0)
            {
                //设置ID值
                newid = Convert.ToInt32(strHid.Trim());
                bSavedTask = bll.Update(model);
                strOperateEvent = "更新";
            }
            else
            {
                newid = bll.Add(model);
                // Add returns the new id; Convert.ToBoolean maps 0 to false and any other value to
                // true, so an id of 0 counts as a failed insert.
                bSavedTask = Convert.ToBoolean(newid);
                strOperateEvent = "新增";
            }
            // Logging, content, uploads and deletions all run only after the report row itself was
            // saved.
            if (bSavedTask)
            {
                //保存事件记录
                Ixtalix.BLL.OperateLog OperateLogBLL = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog OperateLogModel = new Ixtalix.Model.OperateLog();
                OperateLogModel.OL_Date = DateTime.Now;
                OperateLogModel.OL_Event = strOperateEvent;
                OperateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                OperateLogModel.OL_ParentObjectName = "简报中心";
                OperateLogModel.OL_ObjectName = "我的简报";
                OperateLogModel.OL_SQL = "";
                // The log entry records the event text chosen above, either the update label or
                // the insert label, together with the current user and fixed object names.
                OperateLogBLL.Add(OperateLogModel);

                Ixtalix.BLL.BulletinReportContent bllContent = new Ixtalix.BLL.BulletinReportContent();
                // newid is the existing id on update or the id returned by Add, so content always
                // attaches to the saved report.
                Ixtalix.Model.BulletinReportContent modelContent = bllContent.GetModel(newid);
                if (modelContent == null)
                {
                    modelContent = new Ixtalix.Model.BulletinReportContent();
                    modelContent.BRC_Code = newid;
                    // The "myGetEditor" parameter carries the editor value as JSON; it is
                    // deserialized and its string form is stored, and an empty parameter stores an
                    // empty body.
                    if (!String.IsNullOrEmpty(e.ExtraParams["myGetEditor"].ToString()))
                    {
                        modelContent.BRC_Content = ((object)JSON.Deserialize(e.ExtraParams["myGetEditor"].ToString())).ToString();
                    }
                    else
                    {
                        modelContent.BRC_Content = "";
                    }
                    // No content row yet, so one is inserted.
                    bllContent.Add(modelContent);
                }
                else
                {
                    if (!String.IsNullOrEmpty(e.ExtraParams["myGetEditor"].ToString()))
                    {
                        modelContent.BRC_Content = ((object)JSON.Deserialize(e.ExtraParams["myGetEditor"].ToString())).ToString();
                    }
                    else
                    {
                        modelContent.BRC_Content = "";
                    }
                    // A content row already exists, so it is updated in place.
                    bllContent.Update(modelContent);
                }

                //操作文件上传
                string uploadPath = Session["usertruename"].ToString();
                Random R = new Random();
                // Sub-folder name is a 14-digit timestamp plus a random number from 100 to 998,
                // which gives 17 characters and keeps uploads from saves in the same second apart.
                string uploadChildPath = DateTime.Now.ToString("yyyyMMddHHmmss") + R.Next(100, 999);
                // The base folder is named by the session value "usertruename"; the physical path
                // is used for writing and the relative path is stored in attachment rows.
                string filefullpath = Server.MapPath("~/UploadFile/" + uploadPath);
                string filerelativepath = "/UploadFile/" + uploadPath;
                // The parent of the user folder is created first if missing, then the user folder
                // itself, then the timestamp folder.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(filefullpath)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(filefullpath));
                }
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(filefullpath);
                if (!di.Exists)
                {
                    di.Create();
                }
                // Physical paths are joined with a backslash and relative paths with a slash.
                filefullpath = filefullpath + "\\" + uploadChildPath;
                filerelativepath = filerelativepath + "/" + uploadChildPath;
                System.IO.DirectoryInfo aDir = new System.IO.DirectoryInfo(filefullpath);
                if (!aDir.Exists)
                {
                    aDir.Create();
                }
                string savefullname = "";
                string savefilerelativepath = "";
                Ixtalix.BLL.BulletinReportAttachment bllAttachment = new Ixtalix.BLL.BulletinReportAttachment();
                Ixtalix.Model.BulletinReportAttachment modelAttachment=null ;
                if (strHid.Length == 0)
                {
                    // For a new report, any attachment rows already keyed by the new id are
                    // removed before the uploads are added.
                    bllAttachment.DeleteByBulletinID(newid);
                }
                // Every posted file input is visited; inputs left empty have an empty FileName and
                // are skipped.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    // Files for which UtilityUpload.IsServerFile returns true are skipped as well.
                    if (!String.IsNullOrEmpty(Request.Files[i].FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                    {
                        // Path.GetFileName drops any client-side directory part, so two files with
                        // the same name in one save land on the same path and the later one
                        // overwrites the earlier.
                        savefullname = filefullpath + "\\" + System.IO.Path.GetFileName(Request.Files[i].FileName);
                        Request.Files[i].SaveAs(savefullname);

                        savefilerelativepath = filerelativepath + "/" + System.IO.Path.GetFileName(Request.Files[i].FileName);
                        modelAttachment = new Ixtalix.Model.BulletinReportAttachment();
                        modelAttachment.BPA_Bulletin = newid;
                        modelAttachment.BPA_FileName = System.IO.Path.GetFileName(Request.Files[i].FileName);
                        modelAttachment.BPA_FilePath = savefilerelativepath;
                        // The size is stored as the byte count in text form.
                        modelAttachment.BPA_FileSize = Request.Files[i].ContentLength.ToString();
                        modelAttachment.BPA_FileType = Request.Files[i].ContentType;

                        bllAttachment.Add(modelAttachment);
                    }
                }
                //删除文件
                string deladdress = "";

                // HidDelData holds attachment ids separated by ';'. For example, "12;15;" splits
                // into "12", "15" and an empty piece, and the empty piece is skipped.
                string[] delfiles =HidDelData.Text.Split(';');
                foreach (string n in delfiles)
                {//n表示ID
                    if (!String.IsNullOrEmpty(n))
                    {
                        modelAttachment = bllAttachment.GetModel(Convert.ToInt32(n));
                        // Ids with no row, or whose row belongs to another bulletin, are ignored,
                        // so only this report's attachments can be removed.
                        if (modelAttachment == null || modelAttachment.BPA_Bulletin != newid) continue;
                        // The stored relative path is mapped back to a physical file, which is
                        // deleted if present before the row is removed.
                        deladdress = Server.MapPath(modelAttachment.BPA_FilePath);
                        if (System.IO.File.Exists(deladdress))
                        {
                            System.IO.File.Delete(deladdress);
                        }
                        bllAttachment.Delete(Convert.ToInt32(n));
                    }
                }
                // The success notice is shown only after uploads and deletions have finished.
                ExtNet.Msg.Notify("成功", "<font color='green'>" + "恭喜您，操作成功！" + "</font>").Show();
            }
            else
            {
                ExtNet.Msg.Notify("失败", "<font color='red'>" + "操作失败，请您重试！" + "</font>").Show();
            }
        }

        /// <summary>
        /// Fills the type list from the BaseDetail rows returned for the fixed base id 9.
        /// </summary>
        public void StoreBulletinType_DataBind()
        {
            Ixtalix.BLL.BaseDetail bll = new Ixtalix.BLL.BaseDetail();
            DataSet ds = bll.GetListByBaseID(9);
            this.StoreBulletinType.DataSource = ds.Tables[0];
            this.StoreBulletinType.DataBind();
            // For a new report the second item (index 1) is preselected; an existing report keeps
            // the value set in Page_Load.
            if (strHid.Length == 0) this.CbType.SelectedIndex = 1;


        }

        /// <summary>
        /// 自动生成报告事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnGenerate_Click(object sender, DirectEventArgs e)
        {
            // The generated text only goes into HidText and is not saved here.
            GenerateContent();
        }

        #region 自动生成内容
        /// <summary>
        /// 自动生成内容
        /// </summary>
        public void GenerateContent()
        {
            // Same session check as in BtnSave_Click.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null) { Response.Redirect("/View/Login.aspx"); }
            string reporttext_temp = "";
            // The date range is passed on as the raw text of the date fields.
            string bulletindate_begin = Dtbr_startdate.Text.Trim();
            string bulletindate_end = Dtbr_enddate.Text.Trim();
            string personcode = Session["currentUserID"].ToString();
            DataSet dsbulletin = null;
            // Branches on the displayed text of the selected type. Daily and weekly list task
            // names from Tasks.GetBulletinInfo, with true or false telling the two apart. Monthly,
            // quarterly and annual list bulletin report names with codes 0, 1 and 2. Any other
            // text leaves the result empty.
            if (CbType.SelectedItem.Text == "日报")
            {
                Ixtalix.BLL.Tasks bll = new Ixtalix.BLL.Tasks();
                dsbulletin = bll.GetBulletinInfo(bulletindate_begin, bulletindate_end, personcode, true);
                int j = dsbulletin.Tables[0].Rows.Count;
                if (j > 0)
                {
                    for (int i = 0; i < j; i++)
                    {
                        // DBNull values convert to an empty string and are skipped; each kept name
                        // is followed by "<br/>", so tasks A and B give "A<br/>B<br/>".
                        if (dsbulletin.Tables[0].Rows[i]["TK_Name"] != null && dsbulletin.Tables[0].Rows[i]["TK_Name"].ToString() != "")
                        {
                            reporttext_temp = reporttext_temp + dsbulletin.Tables[0].Rows[i]["TK_Name"].ToString();
                            reporttext_temp = reporttext_temp + "<br/>";
                        }
                    }
                }
            }
            else if (CbType.SelectedItem.Text == "周报")
            {
                Ixtalix.BLL.Tasks bll = new Ixtalix.BLL.Tasks();
                // Weekly uses the same query as daily, with false in place of true.
                dsbulletin = bll.GetBulletinInfo(bulletindate_begin, bulletindate_end, personcode, false);
                int j = dsbulletin.Tables[0].Rows.Count;
                if (j > 0)
                {
                    for (int i = 0; i < j; i++)
                    {
                        if (dsbulletin.Tables[0].Rows[i]["TK_Name"] != null && dsbulletin.Tables[0].Rows[i]["TK_Name"].ToString() != "")
                        {
                            reporttext_temp = reporttext_temp + dsbulletin.Tables[0].Rows[i]["TK_Name"].ToString();
                            reporttext_temp = reporttext_temp + "<br/>";
                        }
                    }
                }
            }
            else if (CbType.SelectedItem.Text == "月报")
            {
                Ixtalix.BLL.BulletinReport bll2 = new Ixtalix.BLL.BulletinReport();
                // Monthly lists names of bulletin reports, not tasks, using code 0.
                dsbulletin = bll2.GetBulletinInfo(bulletindate_begin, bulletindate_end, personcode, 0);
                int j = dsbulletin.Tables[0].Rows.Count;
                if (j > 0)
                {
                    for (int i = 0; i < j; i++)
                    {
                        if (dsbulletin.Tables[0].Rows[i]["BR_Name"] != null && dsbulletin.Tables[0].Rows[i]["BR_Name"].ToString() != "")
                        {
                            reporttext_temp = reporttext_temp + dsbulletin.Tables[0].Rows[i]["BR_Name"].ToString();
                            reporttext_temp = reporttext_temp + "<br/>";
                        }
                    }
                }
            }
            else if (CbType.SelectedItem.Text == "季报")
            {
                Ixtalix.BLL.BulletinReport bll2 = new Ixtalix.BLL.BulletinReport();
                // Quarterly uses code 1 and the same name loop.
                dsbulletin = bll2.GetBulletinInfo(bulletindate_begin, bulletindate_end, personcode, 1);
                int j = dsbulletin.Tables[0].Rows.Count;
                if (j > 0)
                {
                    for (int i = 0; i < j; i++)
                    {
                        if (dsbulletin.Tables[0].Rows[i]["BR_Name"] != null && dsbulletin.Tables[0].Rows[i]["BR_Name"].ToString() != "")
                        {
                            reporttext_temp = reporttext_temp + dsbulletin.Tables[0].Rows[i]["BR_Name"].ToString();
                            reporttext_temp = reporttext_temp + "<br/>";
                        }
                    }
                }
            }
            else if (CbType.SelectedItem.Text == "年报")
            {
                Ixtalix.BLL.BulletinReport bll2 = new Ixtalix.BLL.BulletinReport();
                // Annual uses code 2 and the same name loop.
                dsbulletin = bll2.GetBulletinInfo(bulletindate_begin, bulletindate_end, personcode, 2);
                int j = dsbulletin.Tables[0].Rows.Count;
                if (j > 0)
                {
                    for (int i = 0; i < j; i++)
                    {
                        if (dsbulletin.Tables[0].Rows[i]["BR_Name"] != null && dsbulletin.Tables[0].Rows[i]["BR_Name"].ToString() != "")
                        {
                            reporttext_temp = reporttext_temp + dsbulletin.Tables[0].Rows[i]["BR_Name"].ToString();
                            reporttext_temp = reporttext_temp + "<br/>";
                        }
                    }
                }
            }

            //统一操作更新
            HidText.Text = reporttext_temp;
        }
        #endregion


    }
}
