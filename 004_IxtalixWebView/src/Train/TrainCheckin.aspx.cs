/*
 * Runs a training check-in page that lists check-in records in a paged grid, saves edited check-in
 * flags and times, exports the grid to Excel, and imports a spreadsheet. The import saves the
 * upload under a generated name and reads its first sheet through OLE DB. It then bulk-copies the
 * rows into a temporary SQL table on a single open connection and resolves product, person and
 * organisation names to their ids. If any name fails to resolve, the import shows the rows that
 * did not match in an error window. Otherwise it passes the temporary table to a stored procedure.
 * Export and save both read the grid data from the same hidden field.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ixtalix.BLL;
using Ixtalix.Model;
using Ixtalix.Web.Utility;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using System.Data.OleDb;
using Ext.Net;


namespace Ixtalix.Web.View.Train
{
    public partial class TrainCheckin : ParentPage
    {
        #region Form Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
        }
        /// <summary>
        /// Fills the check-in store with one page of rows and sets the total row count that the
        /// paging toolbar uses. The filter is always empty, so the count and the page both cover
        /// all records.
        /// </summary>
        protected void checkinDataBind(object sender, StoreRefreshDataEventArgs e)
        {


            BLL.TrainCheckin bll = new BLL.TrainCheckin();
            string filter = "";

            if (String.IsNullOrEmpty(filter))
            {
                filter = "";
            }
            e.Total = bll.GetRecordCount(filter);
            // The last two arguments are the start and end rows. For example, Start 40 with Limit
            // 20 gives 40 and 60.
            DataSet ds = bll.GetListDetailByPage(filter, "", e.Start, e.Start + e.Limit);
            checkinStore.DataSource = ds.Tables[0];
            checkinStore.DataBind();

        }
     
        /// <summary>
        /// Exports the posted grid rows with the internal code column removed and the check-in flag
        /// shown as yes or no, then logs the export under the training-management parent name.
        /// </summary>
        protected void BtnSaveToExcel(object sender, EventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }

            string fldDataText = ((Hidden)ExcelGridData).Value.ToString();
            StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(fldDataText, null);
            XmlNode xml = eSubmit.Xml;

            DataSet Ds = new DataSet();
            Ds.ReadXml(new XmlNodeReader(xml));
            if (Ds.Tables.Count > 0)
            {
                DataTable dtSource = Ds.Tables[0];
                // Throws ArgumentException if the posted data has no TC_Code column.
                dtSource.Columns.Remove("TC_Code");


                dtSource.AcceptChanges();

                string tempString = "";
                foreach (DataRow Rows in dtSource.Rows)
                {
                    // "1" becomes yes. Every other value, including an empty one, becomes no.
                    tempString = Rows["TC_IsCheckin"].ToString();

                    if (tempString == "1")
                    {
                        tempString = "是";
                    }
                    else
                    {
                        tempString = "否";
                    }
                    Rows["TC_IsCheckin"] = tempString;

                }
                // Sets Chinese captions for the name, check-in flag and check-in time columns.
                // Other columns keep their column names as captions.
                foreach (System.Data.DataColumn dc in dtSource.Columns)
                {

                    switch (dc.ColumnName)
                    {
                        case "TC_StudentName":
                            dc.Caption = "姓名";
                            break;
                        case "TC_IsCheckin":
                            dc.Caption = "是否签到";
                            break;
                        case "TC_CheckinTime":
                            dc.Caption = "签到时间";
                            break;

                    }

                }

                string title = this.Page.Title;

                if (title == "")
                {
                    title = "Export";
                }

                UtilityExcel.ExportByWeb(dtSource, title, title + ".xls");

                //记录导出操作
                BLL.OperateLog myBll = new BLL.OperateLog();
                Model.OperateLog myModel = new Model.OperateLog();

                myModel.OL_Date = DateTime.Now;
                myModel.OL_Event = "导出";
                myModel.OL_User = int.Parse(Session["currentUserID"].ToString());
                myModel.OL_ParentObjectName = "培训管理";
                myModel.OL_ObjectName = this.Page.Title;
                myModel.OL_SQL = "";

                myBll.Add(myModel);
            }

        }

        /// <summary>
        /// Saves the edited check-in flag and time of each row posted in ExcelGridData back to the
        /// matching record.
        /// </summary>
        protected void BtnSave_Click(object sender, DirectEventArgs e)
        {
            if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
            {
                Response.Redirect("/View/Login.aspx");
            }
            DataSet dsGrid = new DataSet();
            dsGrid.ReadXml(new XmlNodeReader(new StoreSubmitDataEventArgs(ExcelGridData.Value.ToString(), null).Xml));
            // Uses an empty table when the posted data yields none, so the loop below does
            // nothing.
            DataTable dtSales = dsGrid.Tables.Count > 0 ? dsGrid.Tables[0] : new DataTable();
            BLL.TrainCheckin bll = new BLL.TrainCheckin();
            Model.TrainCheckin model = null;
            foreach (DataRow Rows in dtSales.Rows)
            {
                // Each posted row must carry a numeric TC_Code, an integer check-in flag and a
                // parsable check-in time. Int.Parse and DateTime.Parse throw on empty or malformed
                // values.
                model = bll.GetModel(int.Parse(Rows["TC_Code"].ToString()));
                model.TC_IsCheckin = int.Parse(Rows["TC_IsCheckin"].ToString());
                model.TC_CheckinTime =DateTime.Parse( Rows["TC_CheckinTime"].ToString());

                bll.Update(model);
            }
        }

        /// <summary>
        /// Called from the client. It validates the uploaded file, saves it, and then hands the
        /// saved file to TransferData.
        /// </summary>
        [DirectMethod]
        public void BtnImportExcel()
        {
            if (BtnImportFile.HasFile)
            {
                string strFileName = BtnImportFile.PostedFile.FileName.ToString();
                int filesize = int.Parse(BtnImportFile.PostedFile.ContentLength.ToString());          //得到上传附件大小,字节B
                // The limit is 1024 × 1024 × 1024 bytes, which is 1,073,741,824 bytes.
                if (filesize > (1024 * 1024 * 1024))
                {
                    ExtNet.Msg.Alert("提示信息", "上传文件过大！").Show();
                    return;
                }
                // The extension is compared in lower case, so a file ending in .XLSX passes the
                // check.
                string ext = System.IO.Path.GetExtension(BtnImportFile.PostedFile.FileName).ToUpper();
                ext = ext.ToLower();
                if (ext != ".xls" && ext != ".xlsx" && ext != ".csv")
                {
                    ExtNet.Msg.Alert("提示信息", "文件格式不正确！").Show();
                    return;
                }

                Random rm = new Random();
                string sdate = DateTime.Now.ToString("yyyyMMddHHmmss");
                // Random.Next excludes its upper bound, so the suffix is between 100 and 998. The
                // resulting name is a 14-digit timestamp, three digits and the original extension.
                int num = rm.Next(100, 999);

                string newFileName = sdate + num + Path.GetExtension(BtnImportFile.PostedFile.FileName);

                // Creates the UploadFile folder if it does not exist, so that SaveAs does not fail
                // on a missing directory.
                string fname = Server.MapPath("~/UploadFile/" + newFileName);

                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fname)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fname));
                }
                BtnImportFile.PostedFile.SaveAs(fname);

                TransferData(fname);

            }
        }
        /// <summary>
        /// Imports the rows of the saved spreadsheet into the database. Any exception is shown to
        /// the user in an alert.
        /// </summary>
        protected void TransferData(string excelFile)//读取公共方法，参数为Excel文件路径+名称
        {


            try
            {
                if (Session["currentUserID"] == null || Session["userpwd"] == null || Session["role"] == null)
                {
                    Response.Redirect("/View/Login.aspx");
                }
                string strConn = "";
                DataSet ds = new DataSet();
                // HDR=YES treats the sheet's first row as column names. IMEX=1 makes the provider
                // read columns that mix types as text.
                strConn = "Provider=Microsoft.Ace.OleDb.12.0;Data Source='" + excelFile + "'; Extended Properties='Excel 12.0;HDR=YES;IMEX=1'"; ;//此连接可以操作.xls与.xlsx文件
                OleDbConnection Conn = new OleDbConnection(strConn);
                Conn.Open();
                string strExcel = "";
                OleDbDataAdapter myCommand = null;
                string TableName = "";

                using (DataTable dt = Conn.GetSchema("Tables"))
                {
                    using (DataTableReader dr = new DataTableReader(dt))
                    {
                        // Only the first table name that the schema lists is taken, because the
                        // loop breaks after one row.
                        while (dr.Read())
                        {
                            TableName += dr["Table_Name"].ToString();
                            break;
                        }
                    }
                }


                strExcel = string.Format("select * from [{0}$]", TableName);

                // Sheet names from the schema already end in "$", so the format produces a doubled
                // "$$" that this line collapses. For example, Sheet1$ becomes [Sheet1$$] and then
                // [Sheet1$].
                strExcel = strExcel.Replace("$$", "$");

                myCommand = new OleDbDataAdapter(strExcel, strConn);
                myCommand.Fill(ds, TableName);
                Conn.Close();

                DataTable EDT = ds.Tables[0];
                int EDTCount = EDT.Rows.Count;
                if (EDTCount > 0)
                {
                    string strConnTemp = ConfigurationManager.AppSettings["ConnectionString"];

                    using (SqlConnection conn = new SqlConnection(strConnTemp))
                    {
                        Random rm = new Random();
                        // A name that starts with "#" creates a local temporary table. Such a
                        // table exists only for this connection, so every step below must use the
                        // same open connection.
                        string prefix = "#SalesQuan";
                        string TableName_Temp;
                        string sourcesql;

                        DateTime currrent = DateTime.Now;

                        TableName_Temp = prefix + currrent.ToString("yyyyMMddHHmmss") + rm.Next(100, 999);

                        // Without column mappings, SqlBulkCopy matches columns by position. The
                        // sheet's columns must therefore be in the order product, salesperson,
                        // sale date, organisation, quantity, price and amount.
                        sourcesql = "create table " + TableName_Temp + "(ProdName nvarchar(50),SalesName nvarchar(50),SaleDate datetime,OrgName nvarchar(50),Quan decimal(15,2),Price decimal(8,2),Amount decimal(15,2))";

                        SqlCommand comm = new SqlCommand(sourcesql, conn);
                        using (comm)
                        {
                            try
                            {
                                // This is the only place the connection is opened. The bulk copy
                                // and the later commands rely on it staying open.
                                conn.Open();
                                comm.ExecuteNonQuery();
                            }
                            catch (SqlException ex)
                            {
                                conn.Close();
                                throw ex;
                            }
                        }
                        using (System.Data.SqlClient.SqlBulkCopy sbc = new System.Data.SqlClient.SqlBulkCopy(conn))
                        {

                            sbc.BatchSize = 100;
                            sbc.DestinationTableName = TableName_Temp == null ? "" : TableName_Temp.ToString();


                            sbc.WriteToServer(EDT);
                        }


                        // Adds the integer id columns that the updates below fill in.
                        sourcesql = "alter table " + TableName_Temp + " add ProdNo int;alter table " + TableName_Temp + " add Sales int;alter table " + TableName_Temp + " add Org int;";

                        SqlCommand comm2 = new SqlCommand(sourcesql, conn);
                        using (comm2)
                        {
                            try
                            {
                                comm2.ExecuteNonQuery();
                            }
                            catch (SqlException ex)
                            {
                                conn.Close();
                                throw ex;
                            }
                        }


                        // Each update fills an id where the name matches exactly. A name with no
                        // match leaves its id column null.
                        sourcesql = "UPDATE " + TableName_Temp + " SET ProdNo=PI_ProdID FROM TB_ProdInfo WHERE PI_Name=ProdName;";
                        sourcesql += "UPDATE " + TableName_Temp + " SET Org=EP_Code FROM TB_CustomerOrg WHERE EP_Name=OrgName;";
                        sourcesql += "UPDATE " + TableName_Temp + " SET Sales=PS_Code FROM TB_Person WHERE PS_Name=SalesName;";
                        SqlCommand comm3 = new SqlCommand(sourcesql, conn);
                        using (comm3)
                        {
                            try
                            {
                                comm3.ExecuteNonQuery();
                            }
                            catch (SqlException ex)
                            {
                                conn.Close();
                                throw ex;
                            }
                        }

                        //读取明暗细错误数据
                        sourcesql = "select * from " + TableName_Temp + " where ProdNo is null or Sales is null or Org is null";

                        DataSet ds_Error = new DataSet();
                        try
                        {
                            SqlDataAdapter sda = new SqlDataAdapter(sourcesql, conn);
                            sda.Fill(ds_Error, "ds");
                        }
                        catch (SqlException ex)
                        {
                            throw new Exception(ex.Message);
                        }
                        DataTable dt = ds_Error.Tables[0];
                        // If any row failed to resolve, the rows are shown in the error window and
                        // nothing is saved.
                        if (dt.Rows.Count > 0)
                        {
                            ErrorStore.DataSource = dt;
                            ErrorStore.DataBind();

                            ErrorInfoWin.Show();

                        }
                        else
                        {

                            //以上一系列检查完毕就是将数据实质转入数据库了---操作SQL
                            string UserID = Session["currentUserID"].ToString();

                            // The stored procedure receives the temporary table's name and the
                            // current user id, and it runs on the same connection so that it can
                            // still see the temporary table.
                            SqlCommand comm_Save = new SqlCommand("ExtractDataToSalesQuan", conn);
                            comm_Save.CommandType = CommandType.StoredProcedure;
                            comm_Save.Parameters.Add(new SqlParameter("SrcTableName", TableName_Temp));
                            comm_Save.Parameters.Add(new SqlParameter("SrcUserID", UserID));
                            comm_Save.ExecuteNonQuery();

                            Ext.Net.ExtNet.Msg.Notify("成功", "<font color='green'>恭喜您，操作成功！</font>").Show();


                        }


                    }
                }
            }
            catch (Exception oe)
            {
                String strErrorMessage = oe.Message;
                ExtNet.Msg.Alert("提示信息", strErrorMessage).Show();
            }


        }



        #endregion

        /// <summary>
        /// Called from the client after a cell edit. It only commits the store's changes, which
        /// clears the modified markers on the edited records.
        /// </summary>
        [DirectMethod(Namespace = "CompanyX")]
        public void AfterEdit(int id, string field, string oldValue, string newValue, object customer)
        {
            checkinStore.CommitChanges();
        }
    }
}
