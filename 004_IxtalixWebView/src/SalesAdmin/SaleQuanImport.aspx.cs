/*
 * Imports a sheet of sales quantities from an uploaded .xls file in stages. Each stage reports
 * progress through a session key that its Refresh handler reads until the key is removed.
 * ProcessData queues ActionWriteTDZ, which copies the first sheet into a per-user table named from
 * tmp, the session user name and SaleQuan. The next refresh runs ActionCheckData, which reports
 * rows with an unknown customer, person or product code. HiddProcType then picks the next step:
 * stop after checking, mark failure, or run ActionDataProc to replace that year's
 * TB_CustomerOrgSales rows, followed by two stages that only advance progress.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Threading;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using NPOI.HSSF.UserModel;
using System.IO;
using Ixtalix.DBUtility;
namespace Ixtalix.Web.View.SalesAdmin
{
    public partial class SaleQuanImport : ParentPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if ((Session["currentUserID"] == null) || (Session["userpwd"] == null) || (Session["role"] == null))
            {
                Response.Redirect("/View/Login.aspx");
            }
            if (!Ext.Net.ExtNet.IsAjaxRequest)
            {
                // On the first full load the year defaults to the current one, and the three
                // hidden flags start at "0" unless they already hold a value.
                this.txtYear.Text = DateTime.Now.Year.ToString();

                if (string.IsNullOrEmpty(this.HidCheck.Text))
                {
                    this.HidCheck.Text = "0";
                }

                if (string.IsNullOrEmpty(this.HidNewFile.Text))
                {
                    this.HidNewFile.Text = "0";
                }

                if (string.IsNullOrEmpty(this.HiddProcType.Text))
                {
                    this.HiddProcType.Text = "0";
                }
            }
     
        }

        public void SelectMonthQuarter(object sender, Ext.Net.DirectEventArgs e)
        {
            // Value "2" enables the month list, "1" and "3" disable it, and any other value leaves
            // it unchanged.
            string type = this.cbDateType.Value.ToString();
            switch (type)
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
                default:
                    break;
            }
        }
  
        protected void StartCheck(object sender, Ext.Net.DirectEventArgs e)
        {
            // A second check is skipped when the data already passed (HidCheck is "1") and no new
            // file has been chosen since (HidNewFile is "0").
            if ((this.HidNewFile.Text == "0") && (this.HidCheck.Text == "1"))
            {
                Ext.Net.ExtNet.Msg.Alert("验证提示", "已验证通过，数据合法！").Show();
                return;
            }
            // Checking and importing share ProcessData; the argument only decides which
            // HiddProcType value steers RefreshCheckDataProgress later.
            ProcessData(1);
        }

        protected void StartImport(object sender, Ext.Net.DirectEventArgs e)
        {
            ProcessData(2);
        }

        protected void DownloadReport(object sender, Ext.Net.DirectEventArgs e)
        {
            try
            {
                // HidReport holds the name of the last report written by GenerateReport;
                // DownLoad.aspx receives it with the same /view/tempFile/ folder the report was
                // written to.
                if (!string.IsNullOrEmpty(this.HidReport.Text))
                {
                    Ext.Net.ExtNet.Redirect("~/View/DownLoad.aspx?filename=" + this.HidReport.Text
                        + "&filepath=/view/tempFile/");
                }
                else
                {
                    Ext.Net.ExtNet.Msg.Alert("提示信息", "无结果报告，请在验证数据或导入数据后，" +
                        "再点击此处进行下载！").Show();
                }
            }
            catch
            {
                // Any failure while building the redirect shows a message instead of an error
                // page.
                Ext.Net.ExtNet.Msg.Alert("提示信息", "报告下载失败！").Show();
            }
        }
        
        private void ProcessData(int nType)
        {
            if (nType == 1)
            {
                // HiddProcType "1" makes RefreshCheckDataProgress stop after the check, while "2"
                // below makes it go on to write the data.
                this.HiddProcType.Text = "1";
                if (this.HidNewFile.Text == "1")
                {
                    // When a new file was picked, the client is told to run swfu.startUpload(),
                    // and the flag goes back to "0".
                    Ext.Net.ExtNet.Js.AddScript("swfu.startUpload();");
                    this.HidNewFile.Text = "0";
                }
            }
            else if (nType == 2)
            {
                this.HiddProcType.Text = "2";
                if (this.HidNewFile.Text == "1")
                {
                    Ext.Net.ExtNet.Js.AddScript("swfu.startUpload();");
                    this.HidNewFile.Text = "0";
                }
            }
            
            // The key is set to 0 before the worker is queued, so a poll that runs before the
            // worker starts sees a value and shows 0% instead of treating the stage as finished.
            Session["ProgressWriteTDZ"] = 0;
            // Reading the file and the bulk copy run on a thread-pool thread, so this request
            // returns while that work goes on.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ActionWriteTDZ));

            // Starts the client task taskWriteTDZ on the tmWriteTDZ task manager; the tasks of
            // every stage are started on that same manager.
            this.MainResourceMgr.AddScript("{0}.startTask('taskWriteTDZ');", this.tmWriteTDZ.ClientID);
        }

        private void ActionWriteTDZ(object state)
        {
            // When the data is already checked and no new file was chosen, this stage only reports
            // 100 and leaves the temporary table as the last run filled it.
            if ((this.HidNewFile.Text == "0") && (this.HidCheck.Text == "1"))
            {
                System.Threading.Thread.Sleep(1);
                Session["ProgressWriteTDZ"] = 100;
            }
            else
            {
                // The uploaded file's name comes from the session under SaleTargetImportFile and
                // is resolved under the UploadPath app setting.
                if (Session["SaleTargetImportFile"] == null) return;
                string strFileName = Session["SaleTargetImportFile"].ToString();
                if (string.IsNullOrEmpty(strFileName))
                {
                    return;
                }
                string Path = System.Configuration.ConfigurationManager.AppSettings["UploadPath"];
                strFileName = Server.MapPath(Path + "/" + strFileName);

                
                int count = 0;
                DataTable dt = new DataTable();
                HSSFWorkbook wd;
                // HSSFWorkbook reads the binary .xls format, and the file stream can be closed
                // once the workbook has been built.
                using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    wd = new HSSFWorkbook(fs);
                }
                HSSFSheet sheet = (HSSFSheet)wd.GetSheetAt(0);
                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

                HSSFRow headerRow = (HSSFRow)sheet.GetRow(0);
                // The header row fixes the width: LastCellNum is one past the last cell index, so
                // a header in columns A to E gives 5 and the columns c1 to c5.
                int cellCount = headerRow.LastCellNum;

                for (int j = 0; j < cellCount; j++)
                {
                    HSSFCell cell = (HSSFCell)headerRow.GetCell(j);
                    // Columns are named by position, not by header text, so the sheet's column
                    // order must match the meaning the later SQL gives c1 to c5.
                    dt.Columns.Add("c" + (j + 1).ToString());
                }
                // rn is added after the data columns, at index cellCount, and holds each row's
                // sheet index.
                dt.Columns.Add("rn");

                // Progress is measured against twice the row count, so reading reaches only about
                // half: with LastRowNum 50, totalcount is 100 and the fiftieth data row sets 50.
                int totalcount = sheet.LastRowNum * 2;
                Session["RecountCount"] = totalcount;

                // The loop starts one below the first row to skip the header; LastRowNum is an
                // index, so the last row is included.
                for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                {
                    HSSFRow row = (HSSFRow)sheet.GetRow(i);
                    // Missing rows and rows with no cells are skipped without adding a DataRow.
                    if (row == null || row.FirstCellNum < 0) continue;
                    DataRow dataRow = dt.NewRow();

                    // Cells are copied as text into the column with the same index; cells beyond
                    // the header width are dropped, and empty cells stay null.
                    for (int j = row.FirstCellNum; j < cellCount; j++)
                    {

                        if (row.GetCell(j) != null) dataRow[j] = row.GetCell(j).ToString();
                    }
                    // rn gets the zero-based sheet index, so the first row under the header is 1;
                    // ActionCheckData reports errors by this number.
                    dataRow[cellCount] = i;
                    dt.Rows.Add(dataRow);
                    count++;
                    Session["ProgressWriteTDZ"] = count * 100 / totalcount;
                }

                // The table name depends on the session user name, so each user imports into a
                // separate table.
                string strTableName = "tmp" + Session["username"].ToString() + "SaleQuan";

                // This table only supplies the names for the column mappings: c1 to c5 and rn are
                // copied, and any further sheet columns are left out.
                DataTable 动态表 = new DataTable();

                动态表.Columns.Add("c1");
                动态表.Columns.Add("c2");
                动态表.Columns.Add("c3");
                动态表.Columns.Add("c4");
                动态表.Columns.Add("c5");

                动态表.Columns.Add("rn");

                // The temporary table's column definitions come from the SaleQuan row of
                // TB_TemplateImportExcelCol and must include an id column for the primary key
                // added below.
                DataSet ds = DbHelperSQL.Query("select TIEC_SQL from TB_TemplateImportExcelCol where TIEC_ID='SaleQuan'");
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                string strSQL = ds.Tables[0].Rows[0]["TIEC_SQL"].ToString();

                // The batch creates the table when it does not exist and otherwise truncates it.
                // Each run therefore starts with an empty table, but an existing table keeps its
                // structure even if the template text changes.
                string strCmdText = "if object_id(N'" + strTableName + "',N'U') is null create table " + strTableName;
                strCmdText += "(";
                strCmdText += strSQL;
                strCmdText += ",constraint PK_" + strTableName;
                strCmdText += " primary key (id)";
                strCmdText += ") else truncate table ";
                strCmdText += strTableName;

                DbHelperSQL.ExecuteSql(strCmdText);

                string conn = PubConstant.ConnectionString;
                using (SqlConnection destination = new SqlConnection(conn))
                {
                    destination.Open();

                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(destination))
                    {
                        try
                        {
                            // Rows go to the server in batches of 1000, with a 60-second timeout
                            // on the copy.
                            bulkCopy.BatchSize = 1000;
                            bulkCopy.BulkCopyTimeout = 60;
                            bulkCopy.NotifyAfter = 10000;

                            bulkCopy.DestinationTableName = strTableName;
                            //同列名复制(如果源数据和目标列名相同)

                            for (int i = 0; i < 动态表.Columns.Count; i++)
                            {
                                // Mappings are by name, so each of c1 to c5 and rn must exist both
                                // in dt and in the table.
                                bulkCopy.ColumnMappings.Add(动态表.Columns[i].ColumnName.ToString(), 动态表.Columns[i].ColumnName.ToString());
                            }

                            bulkCopy.WriteToServer(dt);
                        }
                        finally
                        {
                            bulkCopy.Close();
                        }
                    }
                    destination.Close();

                }
            }

            // Removing the key is the completion signal: the next RefreshWriteTDZProgress finds it
            // gone and moves on to checking.
            Session.Remove("ProgressWriteTDZ");
        }

        protected void OnSqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
        {//Show the operate progress.
            if (Session["ProgressWriteTDZ"] != null && Session["RecountCount"] != null)
            {
                int count1 = (int)e.RowsCopied;
                int count = Convert.ToInt32(Session["RecountCount"].ToString());
                int progress_ori = Convert.ToInt32(Session["ProgressWriteTDZ"].ToString());

                Session["ProgressWriteTDZ"] = progress_ori + count1 / count * 100;
            }
        }

        protected void RefreshWriteTDZProgress(object sender, Ext.Net.DirectEventArgs e)
        {
            object progress = Session["ProgressWriteTDZ"];

            if (progress != null)
            {
                // While the worker runs, the session value is an int percentage: 50 draws the bar
                // at 0.5 with the text 50%....
                this.pWriteTDZBar.UpdateProgress((int)progress / 100f, string.Format("{0}%...", progress.ToString()));
            }
            else
            {
                this.MainResourceMgr.AddScript("{0}.stopTask('taskWriteTDZ');", this.tmWriteTDZ.ClientID);
                this.pWriteTDZBar.UpdateProgress(1, "已成功完成！");

                Session["ProgressCheckData"] = 0;
                // The check runs on this request thread, so it finishes before the response is
                // sent; it removes its own key at the end, so the next read of ProgressCheckData
                // finds it gone.
                this.ActionCheckData(null);
                this.MainResourceMgr.AddScript("{0}.startTask('taskCheckData');", this.tmWriteTDZ.ClientID);
            }
        }

        private void ActionCheckData(object state)
        {
            if ((this.HidNewFile.Text == "0") && (this.HidCheck.Text == "1"))
            {
                System.Threading.Thread.Sleep(1);
                Session["ProgressCheckData"] = 100;
            }
            else
            {
                string strTableName = "tmp" + Session["username"].ToString() + "SaleQuan";
                string strSQL = "";

                // Each subquery lists rows whose code has no match: c2 in TB_CustomerOrg
                // EP_UserNo, c3 in TB_Person PS_Code, c4 in TB_ProdInfo PI_ProdID. Full joins on
                // rn set them side by side, rm takes the first non-null rn, and a column stays
                // null where its code matched. A row with only an unknown product gives rn, null,
                // null, c4.
                strSQL += "select distinct isnull(hos.rn,isnull(psn.rn,prod.rn)) rm,c2,c3,c4 ";
                strSQL += "from (select c2,rn from " + strTableName + " a where not exists ";
                strSQL += "(select EP_Code from TB_CustomerOrg where a.c2=EP_UserNo))hos ";
                strSQL += "full join ";
                strSQL += "(select c3,rn from " + strTableName + " a where not exists ";
                strSQL += "(select c3 from TB_Person where a.c3=PS_Code))psn ";
                strSQL += "on hos.rn=psn.rn ";
                strSQL += "full join ";
                strSQL += "(select c4,rn from " + strTableName + " a where not exists ";
                strSQL += "(select PI_ProdID from TB_ProdInfo where a.c4=PI_ProdID))prod ";
                strSQL += "on psn.rn=prod.rn ";

                DataSet ds = DbHelperSQL.Query(strSQL);
                int Count1 = ds.Tables[0].Rows.Count;
                // Any result row means at least one unknown code; an empty result means the data
                // passed, and progress goes straight to 100.
                if (Count1 > 0)
                {
                    string strhos = "";
                    string strpsn = "";
                    string strprod="";
                    string strReport="数据验证失败\r\n";

                    for (int i = 0; i < Count1; i++)
                    {
                        strhos = "";
                        strpsn = "";
                        strprod = "";
                        // A database null comes back as DBNull, whose text is empty, so the check
                        // below leaves that code out and only failing codes carry the error mark
                        // in the row's report line.
                        if (ds.Tables[0].Rows[i][1] != null)
                        {
                            strhos = ds.Tables[0].Rows[i][1].ToString();
                        }
                        if (!string.IsNullOrEmpty(strhos))
                        {
                            strhos += "有误 ";
                        }

                        if (ds.Tables[0].Rows[i][2] != null)
                        {
                            strpsn = ds.Tables[0].Rows[i][2].ToString();
                        }
                        if (!string.IsNullOrEmpty(strpsn))
                        {
                            strpsn += "有误 ";
                        }

                        if (ds.Tables[0].Rows[i][3] != null)
                        {
                            strprod = ds.Tables[0].Rows[i][3].ToString();
                        }
                        if (!string.IsNullOrEmpty(strprod))
                        {
                            strprod += "有误";
                        }

                        strReport += "第" + ds.Tables[0].Rows[i][0].ToString() + "行：" + strhos + strpsn + strprod + "\r\n";

                        // Progress is the share of report rows handled: row 3 of 12 gives 25.
                        Session["ProgressCheckData"] = (i + 1) * 100 / Count1;
                    }
                    this.txtStatus.Text = "数据验证失败！";
                    if (!string.IsNullOrEmpty(strReport)) GenerateReport(strReport);
                    // HiddProcType "3" sends RefreshCheckDataProgress to its failure branch, so an
                    // import started with "2" stops here.
                    this.HiddProcType.Text = "3";
                    Ext.Net.ExtNet.Msg.Alert("数据验证提示", "数据验证失败！").Show();
                }
                else
                {
                    System.Threading.Thread.Sleep(1);
                    Session["ProgressCheckData"] = 100;
                }

            }

            // The key is removed whether the check passed or failed, which ends this stage's
            // polling.
            Session.Remove("ProgressCheckData");
        }

        protected void RefreshCheckDataProgress(object sender, Ext.Net.DirectEventArgs e)
        {
            object progress = Session["ProgressCheckData"];

            if (progress != null)
            {
                this.pCheckDataBar.UpdateProgress((int)progress / 100f, string.Format("Step {0}%...", progress.ToString()));
            }
            else
            {
                // The next step depends on HiddProcType: "2" goes on to write the sales data, "1"
                // ends with a success report, and "3" ends after a failed check with HidCheck
                // reset to "0" so the next check runs in full.
                if (this.HiddProcType.Text == "2")
                {
                    this.MainResourceMgr.AddScript("{0}.stopTask('taskCheckData');", this.tmWriteTDZ.ClientID);
                    this.pCheckDataBar.UpdateProgress(1, "已成功完成！");

                    // HidCheck "1" lets a later StartCheck skip the work while no new file has
                    // been chosen.
                    this.HidCheck.Text = "1";

                    Session["ProgressDataProc"] = 0;
                    // ActionDataProc is queued like the first stage, with its key set to 0
                    // beforehand so the first poll does not see it missing.
                    System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ActionDataProc));
                    this.MainResourceMgr.AddScript("{0}.startTask('taskDataProc');", this.tmWriteTDZ.ClientID);
                }
                else if (this.HiddProcType.Text == "1")
                {
                    this.MainResourceMgr.AddScript("{0}.stopTask('taskCheckData');", this.tmWriteTDZ.ClientID);
                    this.pCheckDataBar.UpdateProgress(1, "已成功完成！");

                    this.HidCheck.Text = "1";
                    this.txtStatus.Text = "数据验证已成功完成";
                    string Report = "";
                    Report = "数据验证已成功完成\r\n";
                    if (!string.IsNullOrEmpty(Report)) GenerateReport(Report);
                    Ext.Net.ExtNet.Msg.Alert("验证提示", "已验证通过，数据合法！").Show();
                }
                else if (this.HiddProcType.Text == "3")
                {
                    this.MainResourceMgr.AddScript("{0}.stopTask('taskCheckData');", this.tmWriteTDZ.ClientID);
                    this.pCheckDataBar.UpdateProgress(1, "数据验证失败！");

                    this.HidCheck.Text = "0";
                    
                }
            }
        }

        private void ActionDataProc(object state)
        {
            string strSQL = "";
            List<string> listSQL = new List<string>();

            int nYear;
            // A year that does not parse leaves nYear at 0.
            int.TryParse(this.txtYear.Text, out nYear);
            // All sales rows of the chosen year are deleted before the insert, so importing the
            // same year again replaces its data instead of adding to it.
            strSQL = "delete from TB_CustomerOrgSales where year(COS_SaleDate)=" + nYear.ToString();
            listSQL.Add(strSQL);
            
            strSQL = "insert into TB_CustomerOrgSales(";
            strSQL += "COS_ProdNo,COS_Organize,COS_SaleQuan, ";
            strSQL += "COS_Price,COS_Amount,COS_SaleDate,";
            strSQL += "COS_Sales,COS_Maker,COS_MakeDate) ";
            strSQL += "select c4 as ProdNo,EP_Code as Organize,c5 as Quan,";
            strSQL += "PI_SupplyPrice as Price, ";
            strSQL += "c5 * PI_SupplyPrice as Amount,";
            // The sale date counts c1 months on from December of the year before, so c1 = 3 gives
            // the first of March of the chosen year.
            strSQL += "dateadd(mm,c1,'" + (nYear - 1) + "-12-01') as TargetDate,";
            strSQL += "c3 as Sales, " + Session["currentUserID"].ToString() + " as Maker,";
            strSQL += "getdate() as MakeDate ";
            strSQL += "from tmp" + Session["username"].ToString() + "SaleQuan,TB_CustomerOrg,TB_ProdInfo ";
            // The joins on EP_UserNo = c2 and PI_ProdID = c4 drop rows whose customer or product
            // code is unknown; Amount is c5 times the product's supply price.
            strSQL += "where EP_UserNo=c2 ";
            strSQL += "and PI_ProdID=c4 ";
            listSQL.Add(strSQL);

            // Both statements are handed to ExecuteSqlTran together, with the delete first.
            DbHelperSQL.ExecuteSqlTran(listSQL);
            // Progress here runs on a scale of 10: the loop sets 5 and then 10, shown as Step 10
            // of 10, before the key is removed.
            for (int i = 0; i < 2; i++)
            { Thread.Sleep(10); Session["ProgressDataProc"] = (i + 1) * 5; }
            
            Session.Remove("ProgressDataProc");
        }

        protected void RefreshDataProcProgress(object sender, Ext.Net.DirectEventArgs e)
        {
            object progress = Session["ProgressDataProc"];

            if (progress != null)
            {
                // Dividing by 10 matches the 0 to 10 scale that ActionDataProc writes.
                this.pDataProcBar.UpdateProgress((int)progress / 10f, string.Format("Step {0} of {1}...", progress.ToString(), 10));
            }
            else
            {
                this.MainResourceMgr.AddScript("{0}.stopTask('taskDataProc');", this.tmWriteTDZ.ClientID);
                this.pDataProcBar.UpdateProgress(1, "已成功完成！");

                Session["ProgressWriteDDZ"] = 0;
                // Finishing the data stage starts ActionWriteDDZ in the same way, with its key set
                // to 0 first.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ActionWriteDDZ));
                this.MainResourceMgr.AddScript("{0}.startTask('taskWriteDDZ');", this.tmWriteTDZ.ClientID);
            }
        }

        private void ActionWriteDDZ(object state)
        {
            // This stage does no data work; it only steps its progress to 10 so that the bar and
            // the chain of stages move on.
            for (int i = 0; i < 2; i++)
            { Thread.Sleep(10); Session["ProgressWriteDDZ"] = (i + 1) * 5; }
            Session.Remove("ProgressWriteDDZ");
        }

        protected void RefreshWriteDDZProgress(object sender, Ext.Net.DirectEventArgs e)
        {
            object progress = Session["ProgressWriteDDZ"];

            if (progress != null)
            {
                this.pWriteDDZBar.UpdateProgress((int)progress / 10f, string.Format("Step {0} of {1}...", progress.ToString(), 10));
            }
            else
            {
                this.MainResourceMgr.AddScript("{0}.stopTask('taskWriteDDZ');", this.tmWriteTDZ.ClientID);
                this.pWriteDDZBar.UpdateProgress(1, "已成功完成！");

                Session["ProgressUpdateSD"] = 0;
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ActionUpdateSD));
                this.MainResourceMgr.AddScript("{0}.startTask('taskUpdateSD');", this.tmWriteTDZ.ClientID);
            }
        }

        private void ActionUpdateSD(object state)
        {
            // Like ActionWriteDDZ, this stage only steps its progress from 5 to 10 and then
            // removes its key.
            for (int i = 0; i < 2; i++)
            { Thread.Sleep(10); Session["ProgressUpdateSD"] = (i + 1) * 5; }

            Session.Remove("ProgressUpdateSD");
        }

        protected void RefreshUpdateSDProgress(object sender, Ext.Net.DirectEventArgs e)
        {
            object progress = Session["ProgressUpdateSD"];

            if (progress != null)
            {
                this.pUpdateSDBar.UpdateProgress((int)progress / 10f, string.Format("Step {0} of {1}...", progress.ToString(), 10));
            }
            else
            {
                // When the last stage completes, its task is stopped, the status field shows that
                // the data was imported, and a report is written that DownloadReport can serve.
                this.MainResourceMgr.AddScript("{0}.stopTask('taskUpdateSD');", this.tmWriteTDZ.ClientID);
                this.pUpdateSDBar.UpdateProgress(1, "已成功完成！");
                this.txtStatus.Text = "数据已导入！"; 
                string strReport = "";
                strReport = "数据已导入\r\n" + "数据已导入";
                if (!string.IsNullOrEmpty(strReport)) GenerateReport(strReport);
            }
        }

        private void GenerateReport(string strContent)
        {
            if (!string.IsNullOrEmpty(strContent))
            {
                // Each report gets a new GUID name, so earlier reports stay on disk and HidReport
                // points only at the newest one.
                string strFileName = System.Guid.NewGuid().ToString() + ".txt";

                string strFilePath = Server.MapPath("/view/tempFile/" + strFileName);
                StreamWriter sw;
                // An existing file is never overwritten, but HidReport is set to the name in
                // either case.
                if (!System.IO.File.Exists(strFilePath))
                {
                    sw = System.IO.File.CreateText(strFilePath);
                    sw.WriteLine(strContent);
                    sw.Close();
                }

                this.HidReport.Text = strFileName;
            }
        }
    }
}
