/*
 * Builds the page for creating, re-publishing or viewing an announcement, and saves it with its
 * receivers, signers, read records and file attachments. Page_Load runs only on non-Ajax requests
 * and checks the session and the menu privilege string. The "bRet" query value picks a new form, a
 * prefilled editable form ("1") or a read-only view ("2"). BtnSave_Click reads the controls and
 * hidden fields, then updates the record when the query has an "id" or adds a new one otherwise.
 * Only after that succeeds does it log the operation and process uploads and attachment deletions.
 * SetDeptVal, BtnSearchPersonInSetPsn_Click and PopupSetPsnDataBind share hidden fields that tell
 * the person-picker store whether to list a department or run a text search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Caching;
using System.Web.Security;
using System.Web.SessionState;
using Ixtalix.Model;
using Ixtalix.BLL;

namespace Ixtalix.Web.View.Announcement
{
    public partial class AnnouncementNew : ParentPage
    {
        /// <summary>
        /// Fills the form on full page loads: default dates, the announcement type list and, for an
        /// existing announcement, every field plus the receiver and signer lists. Nothing is saved
        /// here except an optional read record in view mode.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A request missing any of the three session values is sent to the login page;
            // Response.Redirect(string) ends the response, so the rest of the method does not run
            // for it.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Ext.Net DirectEvents such as the save button arrive as Ajax requests and skip this
            // block, so values the user typed are not overwritten by defaults or database values
            // before BtnSave_Click reads them.
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                // The menu privilege map is read from session; when it is absent the form is left
                // unfilled.
                Dictionary<string, string> HRMenu = (Dictionary<string, string>)Session["MenuList"];
                if (HRMenu != null)
                {
                    // The Dictionary indexer throws KeyNotFoundException if this menu key is
                    // missing. Positions 0, 1 and 6 of the string are read below, so a non-empty
                    // string shorter than seven characters throws IndexOutOfRangeException.
                    string strMenuPrivilege = HRMenu["发布通知公告"];
                    if (!string.IsNullOrEmpty(strMenuPrivilege))
                    {
                        //是否是查询权限
                        bool bReadPrivilege = strMenuPrivilege[0].Equals('1');
                        //是否有新增权限
                        bool bAppendPrivilege = strMenuPrivilege[1].Equals('1');
                        //是否有用户管理权限
                        bool bMagPrivilege = strMenuPrivilege[6].Equals('1');

                        // Both date pickers start at the current date; modes "1" and "2" then
                        // replace them with the stored dates.
                        DateTime dt = System.DateTime.Now;
                        dtStartDate.SelectedDate = dt;
                        dtEndDate.SelectedDate = dt;
                        // Binding the type store here also preselects its first row, which
                        // BtnSave_Click needs because it parses CbAnnType.SelectedItem.
                        StoreAnnType_DataBind();

                        // A missing "bRet" counts as "0", a new blank announcement; "1" reloads an
                        // existing one for publishing again and "2" shows it read-only.
                        string bRet = "0";
                        if (Request["bRet"] != null)
                        {
                            bRet = Request["bRet"];
                        }
                        if (bRet == "1")
                        {
                            // In mode "1" a return button appears and the save button is
                            // relabelled, but BtnSave_Click still takes its edit path because the
                            // query carries "id".
                            btnReturn.Visible = true;
                            BtnSave.Text = "再次发布";
                            //更新
                            if (Request["id"] != null)
                            {
                                Ixtalix.BLL.Announcement announcement = new Ixtalix.BLL.Announcement();
                                Ixtalix.Model.Announcement announcementModel = new Ixtalix.Model.Announcement();
                                // int.Parse throws on a non-numeric "id"; the model built on the
                                // line above is replaced by the loaded one.
                                announcementModel = announcement.GetModel(int.Parse(Request["id"]));

                                txtTitle.Text = announcementModel.AN_Title;
                                dtStartDate.SelectedDate = announcementModel.AN_StartDate;
                                // The stored start and end DateTimes are split across controls:
                                // the date picker gets the whole value and the time field gets
                                // only its short time text.
                                tfStartDate.Value = announcementModel.AN_StartDate.ToShortTimeString();
                                dtEndDate.SelectedDate = announcementModel.AN_ExpDate;
                                tfEndDate.Value = announcementModel.AN_ExpDate.ToShortTimeString();
                                CbAnnType.Value = announcementModel.AN_Type;
                                chkSetTop.Checked = (announcementModel.AN_IsSetTop == 1);
                                // The set-top day count is enabled only when the stored set-top
                                // flag is 1.
                                if (chkSetTop.Checked == true)
                                {
                                    numSetTopDays.Disabled = false;
                                }
                                numSetTopDays.Value = announcementModel.AN_SetTopDays;
                                chkNeedSign.Checked = (announcementModel.AN_IsSign == 1);
                                this.txtEditor.Text = announcementModel.AN_Content;
                                // An announcement that is not for all persons has an explicit
                                // receiver list, which is rebuilt as removable tags and a hidden
                                // code list.
                                if (announcementModel.AN_IsAllPerson == 0)
                                {
                                    string ss = "";
                                    string ssPsn = "";
                                    Ixtalix.BLL.AnnouncementReceiver ar = new Ixtalix.BLL.AnnouncementReceiver();
                                    DataSet dsReceiver;
                                    // The receiver rows are fetched with two empty strings and the
                                    // range 0 to 10000, keyed by the announcement id.
                                    dsReceiver = ar.GetPersonDetailList("", "", 0, 10000, Request["id"]);
                                    foreach (DataRow row in dsReceiver.Tables[0].Rows)
                                    {
                                        // Each person becomes a span whose id is "s" plus the
                                        // code, holding the HTML-encoded name and an image whose
                                        // onclick passes the element and the code to
                                        // removePsnLink.
                                        ss = ss + "<span runat='server' id='s" + row["PS_Code"].ToString() + "'>";
                                        ss += HttpUtility.HtmlEncode(row["PS_Name"].ToString());
                                        ss = ss + "<img runat='server' id='img" + row["PS_Code"].ToString();
                                        ss += "' class='addfile' onclick='removePsnLink(this,";
                                        ss = ss + row["PS_Code"].ToString() + ");' /></span>";

                                        // Codes accumulate with a trailing separator, so codes 12
                                        // and 34 give "12;34;", the format BtnSave_Click later
                                        // splits on ';'.
                                        ssPsn = ssPsn + row["PS_Code"].ToString() + ";";
                                    }

                                    // An empty result leaves both the tag area and the hidden list
                                    // empty, which BtnSave_Click reads as "all persons".
                                    divNeedReader.InnerHtml = ss;
                                    HidSetPsn.Text = ssPsn;
                                }
                                // Signers are rebuilt the same way, but their tags call
                                // removePsnLink2 and the codes go to HidSignSetPsn, keeping the
                                // two lists apart.
                                if (announcementModel.AN_IsSign == 1)
                                {
                                    string ss = "";
                                    string ssPsn = "";
                                    Ixtalix.BLL.AnnouncementSigner ar = new Ixtalix.BLL.AnnouncementSigner();
                                    DataSet dsReceiver;
                                    dsReceiver = ar.GetPersonDetailList("", "", 0, 10000, Request["id"]);
                                    foreach (DataRow row in dsReceiver.Tables[0].Rows)
                                    {
                                        ss = ss + "<span runat='server' id='s" + row["PS_Code"].ToString() + "'>";
                                        ss += HttpUtility.HtmlEncode(row["PS_Name"].ToString());
                                        ss = ss + "<img runat='server' id='img" + row["PS_Code"].ToString();
                                        ss += "' class='addfile' onclick='removePsnLink2(this,";
                                        ss = ss + row["PS_Code"].ToString() + ");' /></span>";

                                        ssPsn = ssPsn + row["PS_Code"].ToString() + ";";
                                    }

                                    divNeedSign.InnerHtml = ss;
                                    HidSignSetPsn.Text = ssPsn;
                                }

                            }
                        }
                        else if (bRet == "2")
                        {
                            // Mode "2" hides the save button, so BtnSave_Click cannot be triggered
                            // from this view.
                            this.BtnSave.Visible = false;
                            btnReturn.Visible = true;

                            //查看
                            if (Request["id"] != null)
                            {
                                Ixtalix.BLL.Announcement announcement = new Ixtalix.BLL.Announcement();
                                Ixtalix.Model.Announcement announcementModel = new Ixtalix.Model.Announcement();
                                // As in mode "1", a non-numeric "id" makes int.Parse throw.
                                announcementModel = announcement.GetModel(int.Parse(Request["id"]));

                                txtTitle.Text = announcementModel.AN_Title;
                                this.txtEditor.Text = announcementModel.AN_Content;
                                dtStartDate.SelectedDate = announcementModel.AN_StartDate;
                                tfStartDate.Value = announcementModel.AN_StartDate.ToShortTimeString();
                                dtEndDate.SelectedDate = announcementModel.AN_ExpDate;
                                tfEndDate.Value = announcementModel.AN_ExpDate.ToShortTimeString();
                                CbAnnType.Value = announcementModel.AN_Type;
                                chkSetTop.Checked = (announcementModel.AN_IsSetTop == 1);
                                if (chkSetTop.Checked == true)
                                {
                                    numSetTopDays.Disabled = false;
                                }
                                numSetTopDays.Value = announcementModel.AN_SetTopDays;
                                chkNeedSign.Checked = (announcementModel.AN_IsSign == 1);
                                
                                // Title, content, dates, times and type become read-only; the
                                // set-top and sign controls are filled but keep their normal
                                // state.
                                txtTitle.ReadOnly = true;
                                this.txtEditor.ReadOnly = true;
                                dtStartDate.ReadOnly = true;
                                tfStartDate.ReadOnly = true;
                                dtEndDate.ReadOnly = true;
                                tfEndDate.ReadOnly = true;
                                CbAnnType.ReadOnly = true;
                               
                                // The upload control is hidden in the view, so no new files can be
                                // chosen.
                                File1.Visible = false;
                                // Receiver tags are built exactly as in mode "1", still with
                                // removePsnLink handlers.
                                if (announcementModel.AN_IsAllPerson == 0)
                                {
                                    string ss = "";
                                    string ssPsn = "";
                                    Ixtalix.BLL.AnnouncementReceiver ar = new Ixtalix.BLL.AnnouncementReceiver();
                                    DataSet dsReceiver;
                                    dsReceiver = ar.GetPersonDetailList("", "", 0, 10000, Request["id"]);
                                    foreach (DataRow row in dsReceiver.Tables[0].Rows)
                                    {
                                        ss = ss + "<span runat='server' id='s" + row["PS_Code"].ToString() + "'>";
                                        ss += HttpUtility.HtmlEncode(row["PS_Name"].ToString());
                                        ss = ss + "<img runat='server' id='img" + row["PS_Code"].ToString();
                                        ss += "' class='addfile' onclick='removePsnLink(this,";
                                        ss = ss + row["PS_Code"].ToString() + ");' /></span>";

                                        ssPsn = ssPsn + row["PS_Code"].ToString() + ";";
                                    }
                                    divNeedReader.InnerHtml = ss;
                                    HidSetPsn.Text = ssPsn;
                                }

                                // Signer tags are built exactly as in mode "1", still with
                                // removePsnLink2 handlers.
                                if (announcementModel.AN_IsSign == 1)
                                {
                                    string ss = "";
                                    string ssPsn = "";

                                    Ixtalix.BLL.AnnouncementSigner ar = new Ixtalix.BLL.AnnouncementSigner();
                                    DataSet dsReceiver;
                                    dsReceiver = ar.GetPersonDetailList("", "", 0, 10000, Request["id"]);
                                    foreach (DataRow row in dsReceiver.Tables[0].Rows)
                                    {
                                        ss = ss + "<span runat='server' id='s" + row["PS_Code"].ToString() + "'>";
                                        ss += HttpUtility.HtmlEncode(row["PS_Name"].ToString());
                                        ss = ss + "<img runat='server' id='img" + row["PS_Code"].ToString();
                                        ss += "' class='addfile' onclick='removePsnLink2(this,";
                                        ss = ss + row["PS_Code"].ToString() + ");' /></span>";

                                        ssPsn = ssPsn + row["PS_Code"].ToString() + ";";
                                    }
                                    divNeedSign.InnerHtml = ss;
                                    HidSignSetPsn.Text = ssPsn;
                                }
                            }

                            // "bRd" defaults to "1"; only an explicit "0" together with an "id"
                            // stores a read record for the current user.
                            string bRd = "1";
                            if (Request["bRd"] != null)
                            {
                                bRd = Request["bRd"];
                            }
                            if (bRd == "0" && Request["id"] != null)
                            {
                                Ixtalix.BLL.AnnouncementReadRec announcementReadRec = new Ixtalix.BLL.AnnouncementReadRec();
                                Ixtalix.Model.AnnouncementReadRec announcementReadRecModel = new Ixtalix.Model.AnnouncementReadRec();

                                announcementReadRecModel.ARR_Announce = int.Parse(Request["id"]);
                                // The user id comes from session and must parse as an int.
                                announcementReadRecModel.ARR_User = int.Parse(Session["currentUserID"].ToString());
                                announcementReadRecModel.ARR_ReadDate = System.DateTime.Now;
                                // A read record is added on every such page load; this code does
                                // not check for an earlier one.
                                announcementReadRec.Add(announcementReadRecModel);
                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Saves the form as an update when the query has "id" or as a new announcement otherwise.
        /// Each path also rewrites read records, receivers and signers. Logging, attachment upload
        /// and attachment deletion run only when bResult is true.
        /// </summary>
        protected void BtnSave_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            string strAnnID = "0";
            int id = 0;
            string dTime = "";
            Ixtalix.BLL.Announcement announcement = new Ixtalix.BLL.Announcement();
            Ixtalix.Model.Announcement announcementModel = new Ixtalix.Model.Announcement();
            bool bResult = false;
            string strAnnounce = "";

            // The presence of "id" in the request, not the page mode, chooses between the edit and
            // add paths.
            if (Request["id"] != null)    //edit
            {
                strAnnID = Request["id"];

                // The stored model is loaded first, so fields this form does not set keep their
                // stored values through Update.
                announcementModel = announcement.GetModel(int.Parse(Request["id"]));
                announcementModel.AN_Title = txtTitle.Text;
                announcementModel.AN_Content = this.txtEditor.Text;
                announcementModel.AN_Type = int.Parse(CbAnnType.SelectedItem.Value);
                // Sequence, template, file number and audit fields are reset to fixed values on
                // every save.
                announcementModel.AN_Seq = 0;
                announcementModel.AN_CtTemplate = 0;
                announcementModel.AN_FileNo = "";
                announcementModel.AN_IsAudit = 0;
                announcementModel.AN_IsSetTop = chkSetTop.Checked ? 1 : 0;
                // numSetTopDays must hold a value whose text parses as an int; otherwise ToString
                // or int.Parse throws.
                announcementModel.AN_SetTopDays = int.Parse(numSetTopDays.Value.ToString());
                bool bIsAllPerson = true;
                // The all-persons flag depends only on HidSetPsn being non-empty. If every listed
                // person was removed through HidDelPsnData, the flag stays 0 and the receiver list
                // saved below is empty.
                if (!string.IsNullOrEmpty(HidSetPsn.Text))
                {
                    bIsAllPerson = false;
                }
                if (bIsAllPerson)
                {
                    announcementModel.AN_IsAllPerson = 1;
                }
                else
                {
                    announcementModel.AN_IsAllPerson = 0;
                }
                bool bNeedSign = false;
                if (chkNeedSign.Checked)
                {
                    bNeedSign = true;
                }
                if (bNeedSign)
                {
                    announcementModel.AN_IsSign = 1;
                }
                else
                {
                    announcementModel.AN_IsSign = 0;
                }
                // Mail, paper and SMS notices are switched off and their texts cleared on each
                // save.
                announcementModel.AN_IsMailNotice = 0;
                announcementModel.AN_MailNoticeText = "";
                announcementModel.AN_IsPaperNotice = 0;
                announcementModel.AN_PaperNoticeText = "";
                announcementModel.AN_IsSMSNotice = 0;
                announcementModel.AN_SMSNoticeText = "";

                // The previous maker is kept before the current user becomes the maker, so the
                // read-record swap below can tell them apart.
                int oldMakerID = announcementModel.AN_Maker;
                int usrID = int.Parse(Session["currentUserID"].ToString());

                announcementModel.AN_Maker = usrID;
                announcementModel.AN_MakeDate = System.DateTime.Now;

                // Only the first space-separated token of the picker text is kept as the date.
                // Empty text or the text of DateTime.MinValue is replaced by a fixed fallback date
                // before Convert.ToDateTime parses it.
                dTime = dtStartDate.Text.Trim().Split(' ')[0];
                if (string.IsNullOrEmpty(dTime) || dTime == "0001-01-01")
                {
                    dTime = "1900-01-01";
                }
                DateTime dateTime = Convert.ToDateTime(dTime);
                // The hours and minutes from the time field are added to midnight of that date, so
                // a date D with a time of 09:30 becomes D at 09:30; seconds are dropped.
                dateTime = dateTime.AddHours(tfStartDate.SelectedTime.Hours);     
                dateTime = dateTime.AddMinutes(tfStartDate.SelectedTime.Minutes); 

                announcementModel.AN_StartDate = dateTime;

                dTime = dtEndDate.Text.Trim().Split(' ')[0];
                if (string.IsNullOrEmpty(dTime) || dTime == "0001-01-01")
                {
                    dTime = "1900-01-01";
                }
                dateTime = Convert.ToDateTime(dTime);
                dateTime = dateTime.AddHours(tfEndDate.SelectedTime.Hours);       
                dateTime = dateTime.AddMinutes(tfEndDate.SelectedTime.Minutes);   

                announcementModel.AN_ExpDate = dateTime;

                // id is parsed again from the query text, so it matches the record that was loaded
                // and updated.
                id = System.Convert.ToInt32(strAnnID.Trim());
                // The Update result alone decides bResult; the read-record, receiver and signer
                // writes below run whether or not it succeeded.
                bResult = announcement.Update(announcementModel);
                strAnnounce = "更新";

                // When someone other than the previous maker saves, the read records of both users
                // for this announcement are removed. A single fresh record is then added for the
                // new maker.
                if (oldMakerID != usrID)
                {
                    Ixtalix.BLL.AnnouncementReadRec announcementReadRec = new Ixtalix.BLL.AnnouncementReadRec();
                    Ixtalix.Model.AnnouncementReadRec announcementReadRecModel = new Ixtalix.Model.AnnouncementReadRec();

                    announcementReadRec.DeleteByUser(usrID, id);
                    announcementReadRec.DeleteByUser(oldMakerID, id);

                    announcementReadRecModel.ARR_Announce = id;
                    announcementReadRecModel.ARR_User = usrID;
                    announcementReadRecModel.ARR_ReadDate = System.DateTime.Now;
                    announcementReadRec.Add(announcementReadRecModel);
                }

                //AnnouncementReceiver
                string strPsnTemp = HidSetPsn.Text;
                string strDelPsnData = HidDelPsnData.Text;
                // Codes removed on the client are subtracted from the selected list. "12;34;56;"
                // minus "34;" splits into {"12","34","56",""} and {"34",""}, and Except yields
                // {"12","56"}. Except also drops duplicate codes.
                string[] arrPsnTemp = strPsnTemp.Split(';');
                string[] arrDelPsnData = strDelPsnData.Split(';');
                string[] arrPsn = arrPsnTemp.Except(arrDelPsnData).ToArray();

                if (!bIsAllPerson)
                {
                    Ixtalix.BLL.AnnouncementReceiver ar = new Ixtalix.BLL.AnnouncementReceiver();
                    Ixtalix.Model.AnnouncementReceiver arModel = new Ixtalix.Model.AnnouncementReceiver();
                    // All receivers of the announcement are deleted and the remaining codes
                    // inserted again. One model object is reused for every Add, and empty codes
                    // are skipped.
                    ar.DeleteByAnnouncement(id);
                    foreach (string s in arrPsn)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            arModel.AR_Announce = id;
                            arModel.AR_Receiver = System.Convert.ToInt32(s);
                            ar.Add(arModel);
                        }
                    }
                }

                if (bNeedSign)
                {
                    //AnnouncementSigner
                    string strSignPsn = HidSignSetPsn.Text;
                    string strSignDelPsnData = HidSignDelPsnData.Text;
                    string[] arrSignTemp = strSignPsn.Split(';');
                    string[] arrSignDelTemp = strSignDelPsnData.Split(';');
                    string[] arrSignPsn = arrSignTemp.Except(arrSignDelTemp).ToArray();

                    // If the signer list is empty after subtraction, the receiver list is used
                    // instead. When the announcement is for all persons that list is empty too, so
                    // no signers are added.
                    if (arrSignPsn.Length == 0)
                    {
                        arrSignPsn = arrPsn;
                    }

                    Ixtalix.BLL.AnnouncementSigner ar = new Ixtalix.BLL.AnnouncementSigner();
                    Ixtalix.Model.AnnouncementSigner arModel = new Ixtalix.Model.AnnouncementSigner();
                    // Signers are replaced the same way as receivers: delete all, then add each
                    // non-empty code. Convert.ToInt32 throws on a non-numeric code.
                    ar.DeleteByAnnouncement(id);
                    foreach (string s in arrSignPsn)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            arModel.AS_Announce = id;
                            arModel.AS_Signer = System.Convert.ToInt32(s);
                            ar.Add(arModel);
                        }
                    }
                }


            }
            else   //add
            {
                // The add path sets the same fields as the edit path on a fresh model, plus a page
                // count of zero.
                announcementModel.AN_Title = txtTitle.Text;
                announcementModel.AN_Content = this.txtEditor.Text;
                announcementModel.AN_Type = int.Parse(CbAnnType.SelectedItem.Value);
                announcementModel.AN_Seq = 0;
                announcementModel.AN_CtTemplate = 0;
                announcementModel.AN_FileNo = "";
                announcementModel.AN_IsAudit = 0;
                announcementModel.AN_IsSetTop = chkSetTop.Checked ? 1 : 0;
                announcementModel.AN_SetTopDays = int.Parse(numSetTopDays.Value.ToString());
                bool bIsAllPerson = true;
                if (!string.IsNullOrEmpty(HidSetPsn.Text))
                {
                    bIsAllPerson = false;
                }
                if (bIsAllPerson)
                {
                    announcementModel.AN_IsAllPerson = 1;
                }
                else
                {
                    announcementModel.AN_IsAllPerson = 0;
                }
                bool bNeedSign = false;
                if (chkNeedSign.Checked)
                {
                    bNeedSign = true;
                }
                if (bNeedSign)
                {
                    announcementModel.AN_IsSign = 1;
                }
                else
                {
                    announcementModel.AN_IsSign = 0;
                }
                announcementModel.AN_IsMailNotice = 0;
                announcementModel.AN_MailNoticeText = "";
                announcementModel.AN_IsPaperNotice = 0;
                announcementModel.AN_PaperNoticeText = "";
                announcementModel.AN_IsSMSNotice = 0;
                announcementModel.AN_SMSNoticeText = "";

                // The creator becomes the maker, taken from the session user id.
                announcementModel.AN_Maker = int.Parse(Session["currentUserID"].ToString());
                announcementModel.AN_MakeDate = System.DateTime.Now;
                announcementModel.AN_PageCount = 0;


                // Start and end are built exactly as in the edit path: first token of the date
                // text, fallback date for empty or minimum text, then the hours and minutes of the
                // time field.
                dTime = dtStartDate.Text.Trim().Split(' ')[0];
                if (string.IsNullOrEmpty(dTime) || dTime == "0001-01-01")
                {
                    dTime = "1900-01-01";
                }
                DateTime dateTime = Convert.ToDateTime(dTime);
                dateTime = dateTime.AddHours(tfStartDate.SelectedTime.Hours);       
                dateTime = dateTime.AddMinutes(tfStartDate.SelectedTime.Minutes);    

                announcementModel.AN_StartDate = dateTime;

                dTime = dtEndDate.Text.Trim().Split(' ')[0];
                if (string.IsNullOrEmpty(dTime) || dTime == "0001-01-01")
                {
                    dTime = "1900-01-01";
                }
                dateTime = Convert.ToDateTime(dTime);
                dateTime = dateTime.AddHours(tfEndDate.SelectedTime.Hours);          
                dateTime = dateTime.AddMinutes(tfEndDate.SelectedTime.Minutes);     

                announcementModel.AN_ExpDate = dateTime;


                // Add returns the new id; Convert.ToBoolean treats any non-zero id as success and
                // zero as failure.
                id = announcement.Add(announcementModel);
                bResult = System.Convert.ToBoolean(id);
                strAnnounce = "新增";

                // The creator gets a read record for the new announcement right away.
                Ixtalix.BLL.AnnouncementReadRec announcementReadRec = new Ixtalix.BLL.AnnouncementReadRec();
                Ixtalix.Model.AnnouncementReadRec announcementReadRecModel = new Ixtalix.Model.AnnouncementReadRec();

                announcementReadRecModel.ARR_Announce = id;
                announcementReadRecModel.ARR_User = int.Parse(Session["currentUserID"].ToString());
                announcementReadRecModel.ARR_ReadDate = System.DateTime.Now;
                announcementReadRec.Add(announcementReadRecModel);

                //AnnouncementReceiver
                string strPsnTemp = HidSetPsn.Text;
                string strDelPsnData = HidDelPsnData.Text;
                string[] arrPsnTemp = strPsnTemp.Split(';');
                string[] arrDelPsnData = strDelPsnData.Split(';');
                string[] arrPsn = arrPsnTemp.Except(arrDelPsnData).ToArray();

                if (!bIsAllPerson)
                {
                    Ixtalix.BLL.AnnouncementReceiver ar = new Ixtalix.BLL.AnnouncementReceiver();
                    Ixtalix.Model.AnnouncementReceiver arModel = new Ixtalix.Model.AnnouncementReceiver();
                    // Receivers of the new id are deleted before insertion, so the add path uses
                    // the same replace-all steps as the edit path.
                    ar.DeleteByAnnouncement(id);
                    foreach (string s in arrPsn)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            arModel.AR_Announce = id;
                            arModel.AR_Receiver = System.Convert.ToInt32(s);
                            ar.Add(arModel);
                        }
                    }
                }

                //AnnouncementSigner
                if (bNeedSign)
                {
                    //AnnouncementSigner
                    string strSignPsn = HidSignSetPsn.Text;
                    string strSignDelPsnData = HidSignDelPsnData.Text;
                    string[] arrSignTemp = strSignPsn.Split(';');
                    string[] arrSignDelTemp = strSignDelPsnData.Split(';');
                    string[] arrSignPsn = arrSignTemp.Except(arrSignDelTemp).ToArray();

                    // The same fallback as in the edit path: an empty signer list takes the
                    // receiver codes.
                    if (arrSignPsn.Length == 0)
                    {
                        arrSignPsn = arrPsn;
                    }

                    Ixtalix.BLL.AnnouncementSigner ar = new Ixtalix.BLL.AnnouncementSigner();
                    Ixtalix.Model.AnnouncementSigner arModel = new Ixtalix.Model.AnnouncementSigner();
                    ar.DeleteByAnnouncement(id);
                    foreach (string s in arrSignPsn)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            arModel.AS_Announce = id;
                            arModel.AS_Signer = System.Convert.ToInt32(s);
                            ar.Add(arModel);
                        }
                    }
                }
            }

            // Logging, uploads and attachment deletion run only after a successful update or add.
            if (bResult)
            {
                //record the log
                Ixtalix.BLL.OperateLog operateLog = new Ixtalix.BLL.OperateLog();
                Ixtalix.Model.OperateLog operateLogModel = new Ixtalix.Model.OperateLog();

                operateLogModel.OL_Date = System.DateTime.Now;
                operateLogModel.OL_Event = strAnnounce;
                operateLogModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                operateLogModel.OL_ParentObjectName = "通知公告";
                // The log names the page title as the object and uses the add or update label
                // chosen on the save path.
                operateLogModel.OL_ObjectName = this.Page.Title;
                operateLogModel.OL_SQL = "";

                operateLog.Add(operateLogModel);

                //文件上传
                string usrTrueName = Session["usertruename"].ToString();
                // Uploads go under a folder named after the session user's real name.
                // Session["usertruename"] must be set, or ToString throws.
                Random random = new Random();
                // The folder name is a 14-digit timestamp plus random.Next(100, 999), which
                // returns 100 to 998, giving 17 characters.
                string newFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + random.Next(100, 999);
                string strPath = Server.MapPath("~/UploadFile/" + usrTrueName);
                string strPath1 = "/UploadFile/" + usrTrueName;
                // The parent of the user folder (the UploadFile root) is created first, then the
                // user folder, then the per-save folder.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strPath)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strPath));
                }
                DirectoryInfo dir = new DirectoryInfo(strPath);
                if (!dir.Exists)
                {
                    dir.Create();
                }
                // Physical paths use backslashes while the stored virtual path uses forward
                // slashes. The per-save folder is created even when no file is uploaded.
                strPath = strPath + "\\" + newFileName;
                strPath1 = strPath1 + "/" + newFileName;
                DirectoryInfo newDir = new DirectoryInfo(strPath);
                if (!newDir.Exists)
                {
                    newDir.Create();
                }

                string strFilePath = "";
                string strFilePath1 = "";
                Ixtalix.BLL.AnnouncementAttach announcementAttach = new Ixtalix.BLL.AnnouncementAttach();
                Ixtalix.Model.AnnouncementAttach announcementAttachModel = null;

                //若新增，id 为新增公告 id；若修改，id 为修改公告 id
                if (Request["id"] == null)
                {
                    // On the add path, attachments already linked to the new id are removed before
                    // files are saved; on the edit path existing attachments are kept.
                    announcementAttach.DeleteByAnnouncementID(id);
                }

                // Every posted file input is checked; empty inputs and names flagged by
                // UtilityUpload.IsServerFile are skipped.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    //文件已被选择
                    if (!string.IsNullOrEmpty(Request.Files[i].FileName) && !Ixtalix.Web.Utility.UtilityUpload.IsServerFile(Request.Files[i].FileName))
                    {
                        // Path.GetFileName drops any client-side folder part. Two files with the
                        // same name in one save go to the same path, and the later SaveAs replaces
                        // the earlier file.
                        strFilePath = strPath + "\\" + System.IO.Path.GetFileName(Request.Files[i].FileName);
                        Request.Files[i].SaveAs(strFilePath);
                        strFilePath1 = strPath1 + "/" + System.IO.Path.GetFileName(Request.Files[i].FileName);

                        announcementAttachModel = new Ixtalix.Model.AnnouncementAttach();

                        //若新增，id 为新增公告 id；若修改，id 为修改公告 id
                        announcementAttachModel.AA_Announcement = id;
                        announcementAttachModel.AA_FileName = System.IO.Path.GetFileName(Request.Files[i].FileName);
                        announcementAttachModel.AA_FilePath = strFilePath1;
                        // Size is stored as the byte count text and type as the browser-supplied
                        // content type; the stored path is the web-relative one.
                        announcementAttachModel.AA_FileSize = Request.Files[i].ContentLength.ToString();
                        announcementAttachModel.AA_FileType = Request.Files[i].ContentType;
                        announcementAttach.Add(announcementAttachModel);
                    }
                }

                //文件删除
                string stfFile = "";
                // HidDelData holds attachment ids separated by ';', and empty pieces such as a
                // trailing one are skipped.
                string[] strIds = HidDelData.Text.Split(';');
                foreach (string sId in strIds)
                {
                    if (!string.IsNullOrEmpty(sId))
                    {
                        announcementAttachModel = announcementAttach.GetModel(System.Convert.ToInt32(sId));
                        // Ids that no longer exist or belong to a different announcement are
                        // skipped, so this save only removes attachments of the announcement being
                        // saved.
                        if (announcementAttachModel == null || announcementAttachModel.AA_Announcement != id) continue;
                        stfFile = announcementAttachModel.AA_FilePath;
                        // The file at the stored path is deleted only if it exists, and the
                        // attachment record is removed in either case.
                        if (File.Exists(stfFile))
                        {
                            File.Delete(stfFile);
                        }
                        announcementAttach.Delete(System.Convert.ToInt32(sId));
                    }
                }

                //成功提示
                Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();

            }
            else
            {
                // A failed update, or an add that returned id 0, shows only this notice; no log
                // entry is written and no files are processed.
                Ext.Net.ExtNet.Msg.Notify("失败", "<font color='red'>操作失败，请您重试！</font>").Show();

            }

        }
         
        //数据库操作
        public void StoreAnnType_DataBind()
        {
            // Fills the type store from the detail list of base id 11 in the first result table.
            Ixtalix.BLL.BaseDetail baseDetailBLL = new Ixtalix.BLL.BaseDetail();
            DataSet dsResult = baseDetailBLL.GetListByBaseID(11);

            StoreAnnType.DataSource = dsResult.Tables[0];
            StoreAnnType.DataBind();

            //默认类型选择为第一条数据
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                // The first type is selected when any rows exist; with no rows the combo has no
                // selection, and a later save fails when it parses the selected item.
                this.CbAnnType.SelectedIndex = 0;
            }
        }

        //填入组织机构Hidden域中供事件使用
        [Ext.Net.DirectMethod]
        public void SetDeptVal(string strDept)
        {
            // Called from the client, this stores the chosen department id for PopupSetPsnDataBind
            // to read on its next department-mode run.
            HidDeptID.Text = strDept;
        }

        //查询选择人树型框内人员
        protected void BtnSearchPersonInSetPsn_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // Setting the flag to "1" makes PopupSetPsnDataBind search by the entered text instead
            // of the department on its next run.
            HidBtnSearch.Text = "1";
            setPsnGrid.Reload();
        }
        /// <summary>
        /// Fills the person-picker store in one of two modes chosen by HidBtnSearch, then resets
        /// the mode.
        /// </summary>
        protected void PopupSetPsnDataBind(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.Person psnBll = new Ixtalix.BLL.Person();
            string condition = "";
            if (string.IsNullOrEmpty(condition)) condition = "";
            // An empty or "0" flag means department mode; any other flag value means text search.
            if (string.IsNullOrEmpty(HidBtnSearch.Text) || HidBtnSearch.Text == "0")
            {
                int deptID;
                // The department id must parse as an int, so the filter holds only digits; with no
                // valid id the store is not rebound and keeps its previous rows.
                if (!string.IsNullOrEmpty(HidDeptID.Text) && int.TryParse(HidDeptID.Text, out deptID))
                {
                    condition = "PS_Dept=" + deptID;//dept
                    // The page bounds are passed as start and start plus limit, so Start 20 with
                    // Limit 10 asks for 20 to 30.
                    DataSet dsResult = psnBll.GetListByPage(condition, "", e.Start, e.Start + e.Limit);

                    setPsnStore.DataSource = dsResult.Tables[0];//result table
                    setPsnStore.DataBind();
                }
            }
            else
            {
                string strParam = txtPsnCondition.Text;//strParam
                // Search mode binds only when the text is non-empty. GetListByCondition gets no
                // paging values, so all matches are bound at once.
                if (!string.IsNullOrEmpty(strParam))
                {
                    DataSet dsResult = psnBll.GetListByCondition(strParam);
                    setPsnStore.DataSource = dsResult.Tables[0];
                    setPsnStore.DataBind();
                }
            }

            // The flag goes back to "0" after each refresh, so a later refresh such as paging
            // lists the department again unless the search button is pressed once more.
            HidBtnSearch.Text = "0";
        }


    }
}
