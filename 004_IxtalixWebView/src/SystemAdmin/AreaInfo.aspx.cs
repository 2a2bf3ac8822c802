/*
 * Lists area records in a paged, filterable grid with a search window and Excel export.
 * tb_areainfo_DataBind picks the filter text on each grid load: column filters from the grid take
 * precedence, otherwise the last search entered in the search window is used. BtnFind_Click stores
 * that search in ViewState as built SQL and in the HVal hidden field as JSON, then reloads the
 * grid, which calls tb_areainfo_DataBind again. Every user-entered value passes through EscapeSql
 * before it is placed inside a LIKE clause.
 */
using Ext.Net;
using Ixtalix.Web.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace Ixtalix.Web.View.SystemAdmin
{
  public class AreaInfo : ParentPage
  {
    protected HtmlForm MainForm;
    protected ResourceManager MainResourceMgr;
    protected Hidden ExcelGridData;
    protected Store tb_areainfo_MainStore;
    protected Viewport MainViewPort;
    protected GridPanel tb_areainfo_Grid;
    protected Toolbar MainToolBar;
    protected Button BtnQuery;
    protected Button BtnReload;
    protected Button BtnToExcel;
    protected GridFilters tb_areainfo_Filter;
    protected PagingToolbar PagingToolBar;
    protected Window tb_areainfo_Win;
    protected Hidden Hid;
    protected Hidden HVal;
    protected FormPanel tb_areainfo_MainForm;
    protected TableLayout TableLayout1;
    protected Panel Panel2;
    protected TextField Txtai_name;
    protected Panel Panel3;
    protected TextField Txtai_tp;
    protected Panel Panel4;
    protected TextField Txtai_zip;
    protected Panel Panel1;
    protected TextField Txtai_nationcode;
    protected Panel Panel5;
    protected TextField Txtai_layerdesc;
    protected Button BtnFind;
    protected Button BtnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      if (ExtNet.IsAjaxRequest)
        return;
      Dictionary<string, string> menuList = (Dictionary<string, string>) this.Session["MenuList"];
      if (menuList == null)
        return;
      // The menu entry's permission string is read by position: a '0' at index 5 hides the export
      // button. The dictionary indexer throws if the key is absent, and s[5] needs at least six
      // characters.
      string s = menuList["行政地区"];
      if (string.IsNullOrEmpty(s))
        return;
      if (s[5].Equals('0'))
        this.BtnToExcel.Visible = false;
    }

    protected void tb_areainfo_DataBind(object sender, StoreRefreshDataEventArgs e)
    {
      BLL.AreaInfo areaInfo = new BLL.AreaInfo();
      // Reads the grid-filter parameter stored under the filter's prefix and turns it into
      // clauses; an empty result means no usable column filter is active.
      string parameter = BuildGridFilter(e.Parameters[this.tb_areainfo_Filter.ParamPrefix]);
      if (string.IsNullOrEmpty(parameter))
        parameter = "";
      if (string.IsNullOrEmpty(parameter))
      {
        // Without a column filter the saved search applies; HVal is checked after ViewState, so it
        // wins when both are set.
        if (this.ViewState["FilterValue"] != null)
          parameter = this.ViewState["FilterValue"].ToString();
        if (!string.IsNullOrEmpty(this.HVal.Text))
          parameter = BuildSearchFilter(JSON.Deserialize<string[]>(this.HVal.Text));
      }
      // The total is counted with the same filter, so the paging toolbar agrees with the rows
      // returned.
      e.Total = areaInfo.GetRecordCount(parameter);
      int start = e.Start;
      int end = e.Start + e.Limit;
      // Clamps the row window to the record count. Total 45, Start 40, Limit 20 gives rows 40 to
      // 45; Total 30 with Start 40, past the last record, resets to rows 0 to 20.
      if (e.Total < e.Start + e.Limit)
      {
        if (e.Total > e.Start)
        {
          end = e.Total;
        }
        else
        {
          start = 0;
          end = 20;
        }
      }
      // start and end are absolute row positions, not a page number and page size.
      DataSet dataSet = areaInfo.GetListByPage(parameter, "", start, end);
      this.tb_areainfo_MainStore.DataSource = (object) dataSet.Tables[0];
      this.tb_areainfo_MainStore.DataBind();
    }

    protected void BtnFind_Click(object sender, DirectEventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      // The order of these values is the column order BuildSearchFilter expects: name, nation
      // code, TP, zip, layer description.
      string[] values = new string[]
      {
        this.Txtai_name.Text ?? "",
        this.Txtai_nationcode.Text ?? "",
        this.Txtai_tp.Text ?? "",
        this.Txtai_zip.Text ?? "",
        this.Txtai_layerdesc.Text ?? ""
      };
      string s = BuildSearchFilter(values);
      // ViewState keeps the built clause text and HVal keeps the raw inputs as JSON, from which
      // tb_areainfo_DataBind can rebuild the clause.
      this.ViewState["FilterValue"] = (object) s;
      this.HVal.Text = JSON.Serialize((object) values);
      this.tb_areainfo_Win.Hide();
      this.tb_areainfo_Grid.Reload();
    }

    private static string EscapeSql(string value)
    {
      // Doubles each single quote, the SQL form of a literal quote, so O'Brien becomes O''Brien
      // inside the quoted pattern; null becomes an empty string.
      return (value ?? "").Replace("'", "''");
    }

    private static string BuildSearchFilter(string[] values)
    {
      // Always yields five ANDed LIKE clauses. Missing or null entries become '%%', which matches
      // any non-null value, so even an empty search excludes rows with NULL in any of the five
      // columns.
      string[] v = new string[5];
      for (int i = 0; i < v.Length; i++)
        v[i] = EscapeSql(values != null && i < values.Length ? values[i] : "");
      return "AI_Name like '%" + v[0] + "%' and AI_NationCode like '%" + v[1] + "%' and AI_TP like '%" + v[2] + "%' and AI_Zip like '%" + v[3] + "%' and AI_LayerDesc like '%" + v[4] + "%'";
    }

    private static string BuildGridFilter(string filters)
    {
      // Keeps only string-type filters on the five listed columns; other column names or filter
      // types are dropped. If none remain, the empty result lets the saved search take over.
      if (string.IsNullOrEmpty(filters))
        return "";
      List<string> clauses = new List<string>();
      foreach (FilterCondition condition in new FilterConditions(filters).Conditions)
      {
        switch (condition.Name)
        {
          case "AI_Name":
          case "AI_NationCode":
          case "AI_TP":
          case "AI_Zip":
          case "AI_LayerDesc":
            if (condition.FilterType == FilterType.String)
              clauses.Add(condition.Name + " like '%" + EscapeSql(condition.Value) + "%'");
            break;
        }
      }
      // Two matching filters give, for example, AI_Name like '%a%' and AI_Zip like '%1%'.
      return string.Join(" and ", clauses);
    }

    protected void BtnSaveToExcel(object sender, EventArgs e)
    {
      if (this.Session["currentUserID"] == null || this.Session["userpwd"] == null || this.Session["role"] == null)
        this.Response.Redirect("/View/Login.aspx");
      StoreSubmitDataEventArgs submitDataEventArgs = new StoreSubmitDataEventArgs(this.ExcelGridData.Value.ToString(), (XmlNode) null);
      XmlNode xml = submitDataEventArgs.Xml;
      DataSet dataSet = new DataSet();
      dataSet.ReadXml((XmlReader) new XmlNodeReader(xml));
      if (dataSet.Tables.Count <= 0)
        return;
      DataTable table = dataSet.Tables[0];
      // Columns.Remove throws when a column is absent, so the posted grid data must contain these
      // three columns; they are left out of the file.
      table.Columns.Remove("AI_Code");
      table.Columns.Remove("AI_ParentCode");
      table.Columns.Remove("AI_Layer");
      table.AcceptChanges();
      foreach (DataColumn column in table.Columns)
      {
        switch (column.ColumnName)
        {
          case "AI_Name":
            column.Caption = "名称";
            break;
          case "AI_Zip":
            column.Caption = "邮编";
            break;
          case "AI_TP":
            column.Caption = "区号";
            break;
          case "AI_NationCode":
            column.Caption = "代码";
            break;
          case "AI_LayerDesc":
            column.Caption = "描述";
            break;
        }
      }
      // As in the other exports, an empty page title falls back to Export.xls.
      string str = this.Page.Title;
      if (str == "")
        str = "Export";
      UtilityExcel.ExportByWeb(table, str, str + ".xls");
      // An export entry is written to the operation log after the file is sent; the session user
      // ID must parse as an integer.
      BLL.OperateLog operateLog = new BLL.OperateLog();
      Ixtalix.Model.OperateLog operateLog1 = new Ixtalix.Model.OperateLog();
      operateLog1.OL_Date = new DateTime?(DateTime.Now);
      operateLog1.OL_Event = "导出";
      operateLog1.OL_User = new int?(int.Parse(this.Session["currentUserID"].ToString()));
      operateLog1.OL_ParentObjectName = "系统管理";
      operateLog1.OL_ObjectName = this.Page.Title;
      operateLog1.OL_SQL = "";
      operateLog.Add(operateLog1);
    }
  }
}
