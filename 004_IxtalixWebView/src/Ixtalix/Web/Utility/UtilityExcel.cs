using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Ixtalix.Web.Utility
{
    /// <summary>
    /// Excel 导入导出
    /// </summary>
    public static class UtilityExcel
    {
        /// <summary>
        /// 将表格导出为 .xls 文件下载
        /// </summary>
        public static void ExportByWeb(DataTable dt, string title, string fileName)
        {
            // HSSF writes the .xls format, which matches the content type set below.
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(title) ? "Sheet1" : title);
            // Row 0 holds the column captions, so data row i is written to sheet row i+1.
            IRow header = sheet.CreateRow(0);
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                header.CreateCell(j).SetCellValue(dt.Columns[j].Caption);
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                IRow row = sheet.CreateRow(i + 1);
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Every cell is written as text and DBNull becomes "". Numbers and dates lose
                    // their cell type.
                    row.CreateCell(j).SetCellValue(dt.Rows[i][j] == DBNull.Value ? "" : dt.Rows[i][j].ToString());
                }
            }
            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                HttpResponse response = HttpContext.Current.Response;
                response.Clear();
                response.ContentType = "application/vnd.ms-excel";
                // The name is URL-encoded as UTF-8 so non-ASCII names pass through the header; a
                // space becomes "+".
                response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8));
                response.BinaryWrite(ms.ToArray());
                // End stops the request after the bytes, so no page output is added to the file.
                response.End();
            }
        }

        /// <summary>
        /// 读取 Excel 文件的第一个工作表，首行为列名
        /// </summary>
        public static DataTable Import(string filePath)
        {
            DataTable dt = new DataTable();
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // WorkbookFactory reads either .xls or .xlsx from the stream.
                IWorkbook workbook = WorkbookFactory.Create(fs);
                ISheet sheet = workbook.GetSheetAt(0);
                // The first row present is taken as the header. A sheet with no rows returns a
                // table with no columns.
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                if (header == null)
                {
                    return dt;
                }
                // LastCellNum is one past the last cell, hence "<". A blank header cell at j=2
                // becomes "Column2". A repeated header name makes Columns.Add throw.
                for (int j = header.FirstCellNum; j < header.LastCellNum; j++)
                {
                    ICell cell = header.GetCell(j);
                    dt.Columns.Add(cell == null || cell.ToString().Trim() == "" ? "Column" + j : cell.ToString().Trim());
                }
                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // Rows missing from the sheet are skipped, so the table can have fewer rows
                    // than the sheet spans.
                    if (row == null)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();
                    for (int j = header.FirstCellNum; j < header.LastCellNum; j++)
                    {
                        ICell cell = row.GetCell(j);
                        // Columns shift by FirstCellNum: if the header starts at cell 2, cell 2
                        // lands in column 0. Cells past the header width are dropped.
                        dr[j - header.FirstCellNum] = cell == null ? "" : cell.ToString();
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
    }
}
