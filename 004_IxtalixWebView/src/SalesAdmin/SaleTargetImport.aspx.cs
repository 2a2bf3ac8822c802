/*
 * Runs a staged import of yearly sales targets from an uploaded .xls sheet, with the session as
 * shared state between request handlers and thread-pool work items. Each stage writes an integer
 * progress value under its own session key and removes that key when finished. A matching Refresh
 * handler, polled by a client task, shows the value while it exists; once the key is gone, the
 * handler stops that task and starts the next stage. The order is: read the sheet into a per-user
 * temp table, check its codes, then for import only replace the year's targets, run two
 * progress-only stages and write a report. Hidden fields carry state between requests:
 * HiddProcType picks verify, import or failed, HidNewFile marks a fresh upload, HidCheck marks a
 * passed check, and HidReport holds the last report name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ext.Net;
using System.Configuration;
using System.IO;
using System.Threading;
using NPOI;
using NPOI.HSSF.UserModel;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;
using Ixtalix.BLL;
using System.Data;

namespace Ixtalix.Web.View.SalesAdmin
{
    public partial class SaleTargetImport : Ixtalix.Web.ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any missing login key sends the user to the login page. Response.Redirect ends the
            // response, so the rest of the method does not run.
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            // Defaults are set only on the initial full page load. Direct events arrive as Ajax
            // requests, so the flags they change are not reset here.
            if (!X.IsAjaxRequest)
            {
                this.txtYear.Text = DateTime.Now.Year.ToString();
                if (string.IsNullOrEmpty(this.HidCheck.Text)) { this.HidCheck.Text = "0"; }
                if (string.IsNullOrEmpty(this.HidNewFile.Text)) { this.HidNewFile.Text = "0"; }
                if (string.IsNullOrEmpty(this.HiddProcType.Text)) { this.HiddProcType.Text = "0"; }
                
            }
        }

        #region 控件事件

        public void SelectMonthQuarter(object sender, DirectEventArgs e)
        {
            // Type "2" enables the month picker, "1" and "3" disable it, and any other value
            // leaves it as it is.
            string strValue = this.cbDateType.Value.ToString();
            switch (strValue)
            {
                case "1":
                    this.cbMonth.Disabled = true;
                    break;
                case "2":
                    this.cbMonth.Disabled = false;
                    break;
                case "3":
                    this.cbMonth.Disabled = true;
                    break;
            }
        }

        /// <summary>
        /// 开始验证
        /// </summary>
        protected void StartCheck(object sender, DirectEventArgs e)
        {
            // A file that passed checking and has not been replaced is not checked again.
            // RefreshCheckDataProgress sets HidCheck to "1" after a pass and back to "0" after a
            // failure.
            if ((HidNewFile.Text == "0") && (HidCheck.Text == "1"))
            {
                X.Msg.Alert("验证提示", "已验证通过，数据合法！").Show();
                return;
            }
            ProcessData(1);
        }

        /// <summary>
        /// 开始导入
        /// </summary>
        protected void StartImport(object sender, DirectEventArgs e)
        {
            ProcessData(2);
        }

        /// <summary>
        /// 下载检查文件
        /// </summary>
        protected void DownloadReport(object sender, DirectEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.HidReport.Text))
                {
                    // The name comes from GenerateReport, which writes into this same folder.
                    X.Redirect("~/View/DownLoad.aspx?filename=" + this.HidReport.Text + "&filepath=/view/tempFile/");
                }
                else
                {
                    X.Msg.Alert("提示信息", "无结果报告，请在验证数据或导入数据后，再点击此处进行下载！").Show();
                }
            }
            catch
            {
                X.Msg.Alert("提示信息", "报告下载失败！").Show();
            }
        }

        #endregion

        #region 数据处理

        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="nType">数据处理类型  1 验证类型  2 导入类型</param>
        private void ProcessData(int nType)
        {
            if (nType == 1)
            {
                // HiddProcType tells RefreshCheckDataProgress whether to stop after checking ("1")
                // or go on to the import stages ("2").
                this.HiddProcType.Text = "1";
                if (this.HidNewFile.Text == "1")
                {
                    // A newly chosen file is first sent through the client uploader. HidNewFile
                    // then returns to "0", so later calls treat the file as already uploaded.
                    X.Js.AddScript("swfu.startUpload();");
                    this.HidNewFile.Text = "0";
                }

            }
            else if (nType == 2)
            {
                this.HiddProcType.Text = "2";
                if (this.HidNewFile.Text == "1")
                {
                    X.Js.AddScript("swfu.startUpload();");
                    this.HidNewFile.Text = "0";
                }

            }
                // Clearing the failure flag and seeding progress with 0 before queueing the work
                // makes the first poll see a running stage rather than an old result.
                Session.Remove("SaleTargetImportFailed");
                Session["ProgressWriteTDZ"] = 0;
                ThreadPool.QueueUserWorkItem(ActionWriteTDZ);
                // Every stage task is started and stopped on the one TaskManager tmWriteTDZ, by
                // name. The Refresh handlers chain taskWriteTDZ, taskCheckData, taskDataProc,
                // taskWriteDDZ and taskUpdateSD in that order.
                this.MainResourceMgr.AddScript("{0}.startTask('taskWriteTDZ');", this.tmWriteTDZ.ClientID);
        }

        /// <summary>
        /// 操作将优盘里的数据写数据库
        /// </summary>
        /// <param name="state"></param>
        private void ActionWriteTDZ(object state)
        {
            // This is the same shortcut as StartCheck: a checked, unchanged file reuses the temp
            // table filled earlier. Removing the key right after setting 100 makes the next poll
            // treat reading as finished.
            if ((HidNewFile.Text == "0") && (HidCheck.Text == "1"))
            {
                Thread.Sleep(1);
                Session["ProgressWriteTDZ"] = 100;
                Session.Remove("ProgressWriteTDZ");
                return;
            }
            // A missing or empty upload name, an unreadable workbook, or a missing column template
            // each end through EndWriteTDZFailed.
            if (Session["SaleTargetImportFile"] == null) { EndWriteTDZFailed(); return; }
            string strFileName = Session["SaleTargetImportFile"].ToString();
            if (string.IsNullOrEmpty(strFileName)) { EndWriteTDZFailed(); return; }
            string strUploadPath = ConfigurationManager.AppSettings["UploadPath"];
            strFileName = Server.MapPath(strUploadPath + "/" + strFileName);

            int nProg = 0;
            DataTable dt = new DataTable();
            HSSFWorkbook WorkbookHSSF;
            try
            {
                using (FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    WorkbookHSSF = new HSSFWorkbook(file);
                }
            }
            catch (Exception)
            {
                EndWriteTDZFailed();
                return;
            }
            HSSFSheet sheet = (HSSFSheet)WorkbookHSSF.GetSheetAt(0);
            System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
            HSSFRow headerRow = (HSSFRow)sheet.GetRow(0);
            // The header row fixes the width: N header cells give columns c1..cN, plus rn at index
            // N. Data cells beyond N are ignored.
            int cellCount = headerRow.LastCellNum;
            for (int j = 0; j < cellCount; j++)
            {
                HSSFCell cell = (HSSFCell)headerRow.GetCell(j);
                dt.Columns.Add("c" + (j + 1).ToString());
            }
            //关键代码 单独增加唯一序列列 如果源数据中存在唯一列 则可删除 
            dt.Columns.Add("rn");
            // Progress is scaled against twice the last row index, so reading alone reaches about
            // 50%. For example, LastRowNum 100 with 100 data rows ends at 100 * 100 / 200 = 50. A
            // sheet with only a header gives 0 here, but then the loop below does not run.
            int nCount = sheet.LastRowNum*2;  //行数的2倍
            Session["RecountCount"] = nCount;
            for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
            {
                HSSFRow row = (HSSFRow)sheet.GetRow(i);
                // Missing or empty rows are skipped, so rn values can have gaps.
                if (row == null || row.FirstCellNum < 0) continue;
                DataRow dataRow = dt.NewRow();
                for (int j = row.FirstCellNum; j < cellCount; j++)
                {
                    if (row.GetCell(j) != null)
                        dataRow[j] = row.GetCell(j).ToString();
                }
                //关键代码 赋值
                dataRow[cellCount] = i;   //唯一列的赋值
                // rn holds the sheet row index, with the header at 0. The check step reports this
                // value as the row number.
                dt.Rows.Add(dataRow);
                nProg += 1;
                Session["ProgressWriteTDZ"] = nProg * 100 / nCount;
            }


            // The temp table is named per user, so different users get separate tables and
            // repeated runs by one user reuse the same table.
            string strTable = "tmp" + Session["username"].ToString() + "SaleTarget";

	           //先创建一个数据表
              DataTable dtDest = new DataTable();
              // Only these six names are mapped for the bulk copy. The sheet therefore needs at
              // least five header cells, and columns after c5 are not copied.
              dtDest.Columns.Add("c1");
              dtDest.Columns.Add("c2");
              dtDest.Columns.Add("c3");
              dtDest.Columns.Add("c4");
              dtDest.Columns.Add("c5");
              dtDest.Columns.Add("rn");

            //关键代码 判断创建的表是多少个列
              DataSet dsTableStruct = DbHelperSQL.Query("select TIEC_SQL from TB_TemplateImportExcelCol where TIEC_ID='SaleTarget'");
              if (dsTableStruct.Tables[0].Rows.Count == 0) { EndWriteTDZFailed(); return; }
              // TIEC_SQL holds the column definitions for the temp table. The statement adds a
              // primary key on id, so that text must define an id column. An existing table is
              // truncated instead of recreated.
              string strTableExcelCol = dsTableStruct.Tables[0].Rows[0]["TIEC_SQL"].ToString();

              string strSql = "if object_id(N'" + strTable + "',N'U') is null create table " + strTable;
                  strSql += "(";
                  strSql += strTableExcelCol;
                  strSql += ",constraint PK_" + strTable + " primary key (id)";
              strSql += ") else truncate table ";
              strSql += strTable;
              //清空指定表中的所有记录，同时重置自增长计数器
              DbHelperSQL.ExecuteSql(strSql);

              string connectionString = PubConstant.ConnectionString;
              using (SqlConnection conn = new SqlConnection(connectionString))
              {
                  conn.Open();
                  using (SqlBulkCopy sbc = new SqlBulkCopy(conn))
                  {
                      //数据库批量插入操作，根据excel插入到表，如果没有表就创建，表名为 tmp+用户名+SaleTarget

                      sbc.BatchSize = 1000;  //1000行提交一次
                      sbc.BulkCopyTimeout = 60;  //超时时间为60s
                      sbc.NotifyAfter = 10000;//10000行反馈一次via SqlRowsCopiedEventAr
                      sbc.DestinationTableName = strTable; //表名
                      for (int i = 0; i < dtDest.Columns.Count; i++)//插入相关字段
                      {
                        sbc.ColumnMappings.Add(dtDest.Columns[i].ColumnName.ToString(), dtDest.Columns[i].ColumnName.ToString());
                      }

                      sbc.WriteToServer(dt);
                      
                     }
                 }

            // Removing the key is what tells the poller that reading has ended normally.
            Session.Remove("ProgressWriteTDZ");
        }

        private void EndWriteTDZFailed()
        {
            // The flag is set before the key is removed, so a poll that finds the key gone also
            // finds the flag and reports failure.
            Session["SaleTargetImportFailed"] = 1;
            Session.Remove("ProgressWriteTDZ");
        }

        //指定行插入时调用
        protected void OnSqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
        {

            // Acts only while a read stage is running and its row-count total is in the session.
            if (Session["ProgressWriteTDZ"] != null && (Session["RecountCount"] != null))
            {
                int nCopy = (int)e.RowsCopied;
                int nCount = Convert.ToInt32(Session["RecountCount"].ToString());
                int nOldCopy = Convert.ToInt32(Session["ProgressWriteTDZ"].ToString());
                Session["ProgressWriteTDZ"] = (nOldCopy + nCopy / nCount * 100);
            }

        }

        /// <summary>
        /// 返回将优盘里的数据写数据库的进度的字符串
        /// </summary>
        /// <returns></returns>
        protected void RefreshWriteTDZProgress(object sender, DirectEventArgs e)
        {
            object obj = Session["ProgressWriteTDZ"];
            if (obj != null)
            {
                // Progress is an integer percent; dividing by 100 gives the bar's fraction. For
                // example, 50 shows a half-full bar labelled "50%...".
                this.pWriteTDZBar.UpdateProgress((int)obj / 100.0f, string.Format("{0}%...", obj.ToString()));
            }
            else
            {
                this.MainResourceMgr.AddScript("{0}.stopTask('taskWriteTDZ');", this.tmWriteTDZ.ClientID);
                if (Session["SaleTargetImportFailed"] != null)
                {
                    Session.Remove("SaleTargetImportFailed");
                    this.pWriteTDZBar.UpdateProgress(1, "数据读取失败！");
                    this.txtStatus.Text = "数据读取失败！";
                    X.Msg.Alert("提示信息", "数据读取失败！").Show();
                    return;
                }
                this.pWriteTDZBar.UpdateProgress(1, "已成功完成！");

                Session["ProgressCheckData"] = 0;
                // The check runs synchronously in this request, so its key is already removed when
                // taskCheckData first polls. RefreshCheckDataProgress then goes straight to the
                // outcome chosen by HiddProcType.
                this.ActionCheckData(null);
                this.MainResourceMgr.AddScript("{0}.startTask('taskCheckData');", this.tmWriteTDZ.ClientID);
            }
        }

        /// <summary>
        /// 操作数据验证
        /// </summary>
        /// <param name="state"></param>
        private void ActionCheckData(object state)
        {
            if ((HidNewFile.Text == "0") && (HidCheck.Text == "1"))
            {
                Thread.Sleep(1);
                Session["ProgressCheckData"] = 100;
                Session.Remove("ProgressCheckData");
                return;
            }
            
            string strTable = "tmp" + Session["username"].ToString() + "SaleTarget";

            //验证科室、销售员、产品是否存在
            string strsqlCheck = "";
            // Each subquery lists temp rows whose code has no match: c2 against EP_UserNo, c3
            // against PS_Code, and c4 against PI_ProdID. The full joins on rn line these up, so a
            // result row carries the failing codes and null for matched ones. rm takes the first
            // non-null rn.
            strsqlCheck += "select distinct isnull(hos.rn,isnull(psn.rn,prod.rn)) rm,c2,c3,c4 ";
            strsqlCheck += "from (select c2,rn from " + strTable + " a where not exists ";
            strsqlCheck += "(select EP_Code from TB_CustomerOrg where a.c2=EP_UserNo))hos ";
            strsqlCheck += "full join ";
            strsqlCheck += "(select c3,rn from " + strTable + " a where not exists ";
            strsqlCheck += "(select c3 from TB_Person where a.c3=PS_Code))psn ";
            strsqlCheck += "on hos.rn=psn.rn ";
            strsqlCheck += "full join ";
            strsqlCheck += "(select c4,rn from " + strTable + " a where not exists ";
            strsqlCheck += "(select PI_ProdID from TB_ProdInfo where a.c4=PI_ProdID))prod ";
            strsqlCheck += "on psn.rn=prod.rn ";
            DataSet ds = DbHelperSQL.Query(strsqlCheck);
            int cntCheckRows = ds.Tables[0].Rows.Count;

            if (cntCheckRows > 0)
            {
                string strc2 = "", strc3 = "", strc4 = "";
                string str = "数据验证失败\r\n";
                for (int k = 0; k < cntCheckRows; k++)
                {
                    strc2 = "";
                    strc3 = "";
                    strc4 = "";
                    // A null from the join arrives as DBNull, whose string is empty, so only
                    // failing codes get the 有误 suffix. For example, rn 7 with only product P9 bad
                    // gives "第7行：P9有误".
                    if (ds.Tables[0].Rows[k][1] != null)
                        strc2 = ds.Tables[0].Rows[k][1].ToString();
                    if (!string.IsNullOrEmpty(strc2))
                        strc2 += "有误 ";
                    if (ds.Tables[0].Rows[k][2] != null)
                        strc3 = ds.Tables[0].Rows[k][2].ToString();
                    if (!string.IsNullOrEmpty(strc3))
                        strc3 += "有误 ";
                    if (ds.Tables[0].Rows[k][3] != null)
                        strc4 = ds.Tables[0].Rows[k][3].ToString();
                    if (!string.IsNullOrEmpty(strc4))
                        strc4 += "有误";
                    str += "第" + ds.Tables[0].Rows[k][0].ToString() + "行：" + strc2 + strc3 + strc4 + "\r\n";

                    // Progress follows the report lines and reaches 100 at the last one.
                    // cntCheckRows is above 0 here, so the division is defined.
                    Session["ProgressCheckData"] = (k + 1) * 100 / cntCheckRows;
                }

                this.txtStatus.Text = "数据验证失败！";

                if (!string.IsNullOrEmpty(str))
                    GenerateReport(str);
                // Type "3" makes RefreshCheckDataProgress end the chain and reset HidCheck to "0",
                // so the next check runs in full.
                this.HiddProcType.Text = "3";

                X.Msg.Alert("数据验证提示", "数据验证失败！").Show();
            }
            else
            {
                Thread.Sleep(1);
                Session["ProgressCheckData"] = 100;
            }

            Session.Remove("ProgressCheckData");
        }


        /// <summary>
        /// 返回数据验证的进度的字符串
        /// </summary>
        /// <returns></returns>
        protected void RefreshCheckDataProgress(object sender, DirectEventArgs e)
        {
            object obj = Session["ProgressCheckData"];
            if (obj != null)
            {
                this.pCheckDataBar.UpdateProgress((int)obj / 100.0f, string.Format("Step {0}%...", obj.ToString()));
            }
            else
            {
                // With the key gone, HiddProcType picks the outcome: "2" continues into the
                // database update, "1" ends with a success report, and "3" ends after a failed
                // check.
                if (this.HiddProcType.Text == "2")
                {
                    this.MainResourceMgr.AddScript("{0}.stopTask('taskCheckData');", this.tmWriteTDZ.ClientID);
                    this.pCheckDataBar.UpdateProgress(1, "已成功完成！");
                    Session["ProgressDataProc"] = 0;
                    ThreadPool.QueueUserWorkItem(this.ActionDataProc);
                    this.MainResourceMgr.AddScript("{0}.startTask('taskDataProc');", this.tmWriteTDZ.ClientID);
                    // Marking the check as passed lets a later StartCheck on the same file answer
                    // at once.
                    this.HidCheck.Text = "1";
                }
                else if (this.HiddProcType.Text == "1")
                {
                    this.MainResourceMgr.AddScript("{0}.stopTask('taskCheckData');", this.tmWriteTDZ.ClientID);
                    this.pCheckDataBar.UpdateProgress(1, "已成功完成！");
                    this.HidCheck.Text = "1";

                    this.txtStatus.Text = "数据验证已成功完成";
                    string str = "";
                    str = "数据验证已成功完成" + "\r\n";
                    if (!string.IsNullOrEmpty(str))
                        GenerateReport(str);

                    X.Msg.Alert("验证提示", "已验证通过，数据合法！").Show();
                }
                else if (HiddProcType.Text == "3")
                {
                    this.MainResourceMgr.AddScript("{0}.stopTask('taskCheckData');", this.tmWriteTDZ.ClientID);
                    this.pCheckDataBar.UpdateProgress(1, "数据验证失败！");
                    this.HidCheck.Text = "0";
                }
            }
        }

        /// <summary>
        /// 操作数据处理
        /// </summary>
        /// <param name="state"></param>
        private void ActionDataProc(object state)
        {
            string strsql = "";
            List<string> cmdList = new List<string>();

            int nYear;
            // If the year does not parse, both statements are still built but not executed, and
            // the later stages run either way.
            bool bYearValid = int.TryParse(this.txtYear.Text, out nYear);
            // This clears every target row of the year, not only the rows named in the sheet,
            // before the insert refills the year.
            strsql = "delete from TB_CustomerOrgTarget where year(COT_TargetDate)=" + nYear.ToString();
            cmdList.Add(strsql);
            // c1 is a month offset from December 1 of the previous year, so c1 = 1 gives January 1
            // of nYear and c1 = 12 gives December 1. Amount is c5 times the supply price. Temp
            // rows whose c2 or c4 find no customer or product are dropped by the joins.
            strsql = @"insert into TB_CustomerOrgTarget(COT_ProdNo,COT_Organize,COT_TargetQuan, COT_Price,COT_Amount,COT_TargetDate,COT_Sales,COT_Maker,COT_MakeDate) select c4 as ProdNo,EP_Code as Organize,c5 as Quan,PI_SupplyPrice as Price, c5 * PI_SupplyPrice as Amount,dateadd(mm,c1,'" + (nYear - 1) + "-12-01') as TargetDate,c3 as Sales, " + Session["currentUserID"].ToString() + " as Maker,getdate() as MakeDate from tmp" + Session["username"].ToString() + "SaleTarget,TB_CustomerOrg,TB_ProdInfo where EP_UserNo=c2 and PI_ProdID=c4 ";
            cmdList.Add(strsql);
            // Both statements go to ExecuteSqlTran together in one list, with the delete first.
            if (bYearValid)
                DbHelperSQL.ExecuteSqlTran(cmdList);
            
            // Progress takes the values 5 and then 10. RefreshDataProcProgress divides by 10, so
            // the bar shows half and then full, labelled "Step 5 of 10" and "Step 10 of 10".
            for (int i = 0; i < 2; i++)
            {
                Thread.Sleep(10);
                if ((i + 1) * 5 <= 100)
                    Session["ProgressDataProc"] = (i + 1) * 5;
                else
                    Session["ProgressDataProc"] = 100;
            }

            Session.Remove("ProgressDataProc");
        }

        /// <summary>
        /// 返回数据导入的进度的字符串
        /// </summary>
        /// <returns></returns>
        protected void RefreshDataProcProgress(object sender, DirectEventArgs e)
        {
            object obj = Session["ProgressDataProc"];
            if (obj != null)
            {
                this.pDataProcBar.UpdateProgress((int)obj / 10.0f, string.Format("Step {0} of {1}...", obj.ToString(), 10));
            }
            else
            {
                this.MainResourceMgr.AddScript("{0}.stopTask('taskDataProc');", this.tmWriteTDZ.ClientID);
                this.pDataProcBar.UpdateProgress(1, "已成功完成！");
                // Completing the update stage queues ActionWriteDDZ and starts its polling task.
                Session["ProgressWriteDDZ"] = 0;
                ThreadPool.QueueUserWorkItem(this.ActionWriteDDZ);
                this.MainResourceMgr.AddScript("{0}.startTask('taskWriteDDZ');", this.tmWriteTDZ.ClientID);
            }
        }

        /// <summary>
        /// 操作数据库里的数据写磁盘
        /// </summary>
        /// <param name="state"></param>
        private void ActionWriteDDZ(object state)
        {
            // Only steps progress through 5 and 10 with 10 ms sleeps, then removes the key; it
            // touches no data.
            for (int i = 0; i < 2; i++)
            {
                Thread.Sleep(10);
                if ((i + 1) * 5 <= 100)
                    Session["ProgressWriteDDZ"] = (i + 1) * 5;
                else
                    Session["ProgressWriteDDZ"] = 100;
            }

            Session.Remove("ProgressWriteDDZ");
        }

        /// <summary>
        /// 返回将数据库里的数据写磁盘的进度的字符串
        /// </summary>
        /// <returns></returns>
        protected void RefreshWriteDDZProgress(object sender, DirectEventArgs e)
        {
            object obj = Session["ProgressWriteDDZ"];
            if (obj != null)
            {
                this.pWriteDDZBar.UpdateProgress((int)obj / 10.0f, string.Format("Step {0} of {1}...", obj.ToString(), 10));
            }
            else
            {
                this.MainResourceMgr.AddScript("{0}.stopTask('taskWriteDDZ');", this.tmWriteTDZ.ClientID);
                this.pWriteDDZBar.UpdateProgress(1, "已成功完成！");
                // Completing this stage queues ActionUpdateSD and starts its polling task.
                Session["ProgressUpdateSD"] = 0;
                ThreadPool.QueueUserWorkItem(this.ActionUpdateSD);
                this.MainResourceMgr.AddScript("{0}.startTask('taskUpdateSD');", this.tmWriteTDZ.ClientID);
            }
        }

        /// <summary>
        /// 更新数据库里的更新状态
        /// </summary>
        /// <param name="state"></param>
        private void ActionUpdateSD(object state)
        {
            // Uses the same timed 5-then-10 progress as ActionWriteDDZ, with no data access.
            for (int i = 0; i < 2; i++)
            {
                Thread.Sleep(10);
                if ((i + 1) * 5 <= 100)
                    Session["ProgressUpdateSD"] = (i + 1) * 5;
                else
                    Session["ProgressUpdateSD"] = 100;
            }

            Session.Remove("ProgressUpdateSD");
        }

        /// <summary>
        /// 返回更新数据库里的更新状态的字符串
        /// </summary>
        /// <returns></returns>
        protected void RefreshUpdateSDProgress(object sender, DirectEventArgs e)
        {
            object obj = Session["ProgressUpdateSD"];
            if (obj != null)
            {
                this.pUpdateSDBar.UpdateProgress((int)obj / 10.0f, string.Format("Step {0} of {1}...", obj.ToString(), 10));
            }
            else
            {
                // This is the last stage: the task stops and the import report is written, and no
                // further stage is queued.
                this.MainResourceMgr.AddScript("{0}.stopTask('taskUpdateSD');", this.tmWriteTDZ.ClientID);
                this.pUpdateSDBar.UpdateProgress(1, "已成功完成！");

                this.txtStatus.Text = "数据已导入！";
                string str = "";
                str = "数据已导入" + "\r\n" + "数据已导入";
                if (!string.IsNullOrEmpty(str))
                    GenerateReport(str);
            }
        }

        #endregion

        #region  其它方法
        /// <summary>
        /// 生成文件报告
        /// </summary>
        /// <param name="strContent"></param>
        private void GenerateReport(string strContent)
        {
            if (!string.IsNullOrEmpty(strContent))
            {
                // A fresh GUID per report keeps names apart. HidReport takes the name even when a
                // file with it already exists, so DownloadReport points at the latest report.
                string fileURL = Guid.NewGuid().ToString() + ".txt";
                string path = Server.MapPath(@"/view/tempFile/" + fileURL);
                if (!File.Exists(path))
                {
                    StreamWriter sw = File.CreateText(path);
                    sw.WriteLine(strContent);
                    sw.Close();
                }
                this.HidReport.Text = fileURL;
            }
        }

        #endregion

    }
}
