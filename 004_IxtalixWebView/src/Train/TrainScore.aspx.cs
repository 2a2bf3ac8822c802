/*
 * Backs a training score page with a grid that is filled page by page from the score business
 * layer. The page can export the grid's submitted rows to an Excel download and record the export
 * in the operation log. It can also save edited scores back row by row. Export and save both read
 * the grid data that the client placed in the ExcelGridData hidden field, as store XML. Import
 * saves an uploaded spreadsheet under UploadFile, reads its first sheet through OLE DB, and bulk
 * copies it into a SQL Server temp table. Names are then resolved to keys, and the page either
 * shows unmatched rows in the error window or hands the table to a stored procedure.
 */
using System;
using System.Data;
using Ext.Net;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Data.OleDb;
using Ixtalix.Web.Utility;
using System.Collections.Generic;
namespace Ixtalix.Web.View.Train
{
    public partial class TrainScore : ParentPage
    {
        /// <summary>
        /// Any of the three session values being absent sends the user to the login page; the same
        /// check is repeated at the start of each server handler below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }

        /// <summary>
        /// Store refresh handler for remote paging: with e.Start 20 and e.Limit 10 the business
        /// layer is asked for the range 20 to 30, and e.Total from the record count lets the pager
        /// work out the page count.
        /// </summary>
        protected void scoreDataBind(object sender, StoreRefreshDataEventArgs e)
        {
            Ixtalix.BLL.TrainScore ts = new Ixtalix.BLL.TrainScore();
            //根据查询条件判断，如果满足条件则查询，反之
            string strWhere = "";
            // strWhere starts empty, so both the count and the page query run with no filter.
            if (string.IsNullOrEmpty(strWhere))
            {
                //不需要查询
                strWhere = "";
            }
            //执行查询
            e.Total = ts.GetRecordCount(strWhere);
            DataSet ds = ts.GetListDetailByPage(strWhere, "", e.Start, e.Start + e.Limit);
            scoreStore.DataSource = ds.Tables[0];
            scoreStore.DataBind();
        }

        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            //这里是接受前台传过来的数据，用来导出的
            string strXML = this.ExcelGridData.Value.ToString();
            // Turns the submitted grid data string into an XmlNode that DataSet.ReadXml can load;
            // the first inferred table holds the grid rows.
            StoreSubmitDataEventArgs o = new StoreSubmitDataEventArgs(strXML, null);
            XmlNode xml = o.Xml;
            //这下面就是读取XML数据源
            DataSet tds = new DataSet();
            tds.ReadXml(new XmlNodeReader(xml));
            if (tds.Tables.Count > 0)
            {
                DataTable dtSource = tds.Tables[0];
                // The key column is dropped so the export shows only name and score; Remove throws
                // if the submitted rows have no TS_Code column.
                dtSource.Columns.Remove("TS_Code");
                dtSource.AcceptChanges();
                //为DataTable各个列赋值显示文本，即将DataIndex的英文名称改成中文的
                foreach (DataColumn dc in dtSource.Columns)
                {
                    // Only the captions change, and the column names stay as they are; any other
                    // column keeps its name as its caption.
                    switch (dc.ColumnName)
                    {
                        case "TS_StudentName":
                            dc.Caption = "姓名";
                            break;
                        case "TS_ExamScore":
                            dc.Caption = "分数";
                            break;
                    }
                }
                string title = this.Page.Title;
                // An empty page title falls back to Export, which gives Export.xls as the download
                // name.
                if (title == "") { title = "Export"; }
                UtilityExcel.ExportByWeb(dtSource, title, title + ".xls");
                Ixtalix.BLL.OperateLog logbll = new Ixtalix.BLL.OperateLog();
                {
                    // int.Parse throws if the session user id is not numeric, so the log entry is
                    // written only after the export call has run.
                    Ixtalix.Model.OperateLog logmod = new Ixtalix.Model.OperateLog
                    {
                        OL_Date = DateTime.Now,
                        OL_Event = "导出",
                        OL_User = int.Parse(Session["currentUserID"].ToString()),
                        OL_ParentObjectName = "培训管理",
                        OL_ObjectName = Page.Title,
                        OL_SQL = ""
                    };
                    logbll.Add(logmod);
                }
            }
        }

        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            DataSet dsGrid = new DataSet();
            dsGrid.ReadXml(new XmlNodeReader(new StoreSubmitDataEventArgs(ExcelGridData.Value.ToString(), null).Xml));
            // When nothing could be inferred, an empty table makes the loop below do nothing.
            DataTable dt = dsGrid.Tables.Count > 0 ? dsGrid.Tables[0] : new DataTable();
            Ixtalix.BLL.TrainScore tsBLL = new Ixtalix.BLL.TrainScore();
            Ixtalix.Model.TrainScore tsMOD = null;
            foreach (DataRow row in dt.Rows)
            {
                // Each row loads the stored model by TS_Code and overwrites only the exam score. A
                // blank or decimal score such as 85.5 makes int.Parse throw, and the loop stops
                // with the earlier rows already updated.
                tsMOD = tsBLL.GetModel(int.Parse(row["TS_Code"].ToString()));
                tsMOD.TS_ExamScore = int.Parse(row["TS_ExamScore"].ToString());
                tsBLL.Update(tsMOD);
            }
        }

        [DirectMethod]
        public void BtnImportExcel()
        {
            // Nothing happens when no file was posted.
            if (BtnImportFile.HasFile)
            {
                string fileName = BtnImportFile.PostedFile.FileName.ToString();
                int fileSize = int.Parse(BtnImportFile.PostedFile.ContentLength.ToString());
                // The limit is 1024*1024*1024 = 1,073,741,824 bytes.
                if (fileSize > 1024 * 1024 * 1024)
                {
                    ExtNet.Msg.Alert("提示信息", "上传文件过大！").Show();
                    return;
                }
                string fileExtension = Path.GetExtension(BtnImportFile.PostedFile.FileName).ToUpper();
                // Lowering makes the check case-insensitive, so .XLSX passes.
                fileExtension = fileExtension.ToLower();
                if ((fileExtension != ".xls") && (fileExtension != ".xlsx") && (fileExtension != ".csv"))
                {
                    ExtNet.Msg.Alert("提示信息", "文件格式不正确！").Show();
                    return;
                }
                Random ran = new Random();
                // The stored name is a 14-digit timestamp, then a number from 100 to 998 (the
                // upper bound of Next is exclusive), then the original extension in its original
                // case, so scores.XLSX keeps .XLSX.
                string datetime = DateTime.Now.ToString("yyyyMMddHHmmss") + ran.Next(100, 999) + Path.GetExtension(BtnImportFile.PostedFile.FileName);
                string filePath = Server.MapPath("~/UploadFile/" + datetime);
                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }
                BtnImportFile.PostedFile.SaveAs(filePath);
                TransferData(filePath);
            }

        }

        protected void TransferData(string excelFile)
        {
            try
            {
                if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
                {
                    Response.Redirect("/View/Login.aspx");
                }
                string strConn = "";
                DataSet ds = new DataSet();
                // HDR=YES takes the first sheet row as column names, and IMEX=1 reads mixed-type
                // columns as text.
                strConn = "Provider=Microsoft.Ace.OleDb.12.0;Data Source='" + excelFile + "'; Extended Properties='Excel 12.0;HDR=YES;IMEX=1'";
                OleDbConnection myConn = new OleDbConnection(strConn);
                myConn.Open();
                string strCom = "";
                OleDbDataAdapter myCommand = null;
                // The schema lists one row per sheet or named range; the loop takes the first name
                // only and then breaks.
                using (DataTable dtExcelSchema = myConn.GetSchema("Tables"))
                {
                    string tableName = "";
                    using (var reader = new DataTableReader(dtExcelSchema))
                    {
                        while (reader.Read())
                        {
                            tableName += reader["Table_Name"].ToString();
                            break;
                        }
                    }
                    strCom = string.Format("select * from [{0}$]", tableName);
                    // Sheet names from the schema already end in $, so Sheet1$ formats to
                    // [Sheet1$$] and the Replace turns that back into [Sheet1$].
                    strCom = strCom.Replace("$$", "$");
                    myCommand = new OleDbDataAdapter(strCom, strConn);
                    myCommand.Fill(ds, tableName);
                    myConn.Close();
                }
                DataTable dt = ds.Tables[0];
                int rows = dt.Rows.Count;
                // An empty sheet returns before any database work.
                if (rows <= 0)
                    return;
                string strConnection = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
                using (SqlConnection cn = new SqlConnection(strConnection))
                {
                    Random ran = new Random();
                    // The # prefix makes a local temp table that only this connection can see.
                    // Every later command must therefore run on cn while it stays open, and the
                    // table goes away when cn closes.
                    string tempTable = "#SalesQuan" + DateTime.Now.ToString("yyyyMMddHHmmss") + ran.Next(100, 999);
                    // SqlBulkCopy without column mappings maps by position, so the sheet's columns
                    // must come in this order: product, salesperson, date, organisation, quantity,
                    // price, amount.
                    string cmdText = "create table " + tempTable + "(ProdName nvarchar(50),SalesName nvarchar(50),SaleDate datetime,OrgName nvarchar(50),Quan decimal(15,2),Price decimal(8,2),Amount decimal(15,2))";
                    SqlCommand comm = new SqlCommand(cmdText, cn);
                    try
                    {
                        cn.Open();
                        //创建临时化表tempTable
                        comm.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        cn.Close();
                        throw ex;
                    }
                    finally
                    {
                        if (comm != null) comm.Dispose();
                    }
                    //添加DataTable内容到临时表tempTable
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cn))
                    {
                        bulkCopy.BatchSize = 100;
                        bulkCopy.DestinationTableName = tempTable;
                        bulkCopy.WriteToServer(dt);
                    }
                    // The key columns are added after the bulk copy so the positional mapping
                    // covers only the seven data columns.
                    cmdText = "alter table " + tempTable + " add ProdNo int;alter table " + tempTable + " add Sales int;alter table " + tempTable + " add Org int;";
                    SqlCommand comm1 = new SqlCommand(cmdText, cn);
                    try
                    {
                        comm1.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        cn.Close();
                        throw ex;
                    }
                    finally
                    {
                        if (comm1 != null) comm1.Dispose();
                    }
                    //更新产品、客户、业务员等主键编号
                    cmdText = "UPDATE " + tempTable + " SET ProdNo=PI_ProdID FROM TB_ProdInfo WHERE PI_Name=ProdName;" +
                        "UPDATE " + tempTable + " SET Org=EP_Code FROM TB_CustomerOrg WHERE EP_Name=OrgName;" +
                        "UPDATE " + tempTable + " SET Sales=PS_Code FROM TB_Person WHERE PS_Name=SalesName;";
                    // Each UPDATE fills one key by exact name match; a name with no match leaves
                    // its key null.
                    SqlCommand comm2 = new SqlCommand(cmdText, cn);
                    try
                    {
                        comm2.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        cn.Close();
                        throw ex;
                    }
                    finally
                    {
                        if (comm2 != null) comm2.Dispose();
                    }

                    // A row with any null key could not be resolved and counts as unmatched.
                    cmdText = "select * from " + tempTable + " where ProdNo is null or Sales is null or Org is null";
                    DataSet ds_Unmatch = new DataSet();
                    try
                    {
                        SqlDataAdapter myCommand1 = new SqlDataAdapter(cmdText, cn);
                        myCommand1.Fill(ds_Unmatch, "ds");
                    }
                    catch (SqlException sqlEx)
                    {
                        throw new Exception(sqlEx.Message);
                    }
                    DataTable dt_Unmatch = ds_Unmatch.Tables[0];
                    // Any unmatched row stops the import. Those rows go to the error grid, the
                    // procedure is not called, and the data stays only in the temp table until the
                    // connection closes.
                    if (dt_Unmatch.Rows.Count > 0)//存在无法匹配的主键数据
                    {
                        //销售数据导入异常情况
                        ErrorStore.DataSource = dt_Unmatch;
                        ErrorStore.DataBind();
                        this.ErrorInfoWin.Show();
                    }
                    else
                    {
                        string userID = Session["currentUserID"].ToString();
                        // The procedure receives the temp table's name and must run on the same
                        // open connection to see that table.
                        SqlCommand cmdExtract = new SqlCommand("ExtractDataToSalesQuan", cn);
                        cmdExtract.CommandType = CommandType.StoredProcedure;
                        cmdExtract.Parameters.Add(new SqlParameter("SrcTableName", tempTable));
                        cmdExtract.Parameters.Add(new SqlParameter("SrcUserID", userID));
                        cmdExtract.ExecuteNonQuery();
                        ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();
                    }
                }
            }
            catch (Exception err)
            {
                // An exception from any step, including the rethrown SQL errors, ends here and is
                // shown to the user as an alert.
                System.Diagnostics.Debug.WriteLine(err.Message);
                ExtNet.Msg.Alert("提示信息", err.Message).Show();
            }
        }
        /// <summary>
        /// Exposed to the client under the CompanyX namespace; after a cell edit it commits the
        /// store's pending changes on the server side.
        /// </summary>
        [DirectMethod(Namespace = "CompanyX")]
        public void AfterEdit(int id, string field, string oldValue, string newValue, object customer)
        {
            scoreStore.CommitChanges();
        }
    }
}
