/*
 * Gives callers access to per-person system configuration records by forwarding each call to one
 * data-access object. DataTableToList maps rows itself, creating one PersonSystemConfigure per row
 * and copying fourteen PSC_ columns: four are parsed as int and the other ten are copied as text.
 * GetModelList chains the DAL's GetList into that mapper, so the query must return every one of
 * those columns. Add yields the DAL's bool, and apart from the mapping no value is checked or
 * changed on its way through.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类PersonSystemConfigure 的摘要说明。
    /// </summary>
    public class PersonSystemConfigure
    {
        /// <summary>
        /// The only state of this class; created by the field initializer and used by every method.
        /// </summary>
        private readonly Ixtalix.DAL.PersonSystemConfigure dal = new Ixtalix.DAL.PersonSystemConfigure();
        public PersonSystemConfigure()
        { }
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int PSC_Code)
        {
            return dal.Exists(PSC_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Ixtalix.Model.PersonSystemConfigure model)
        {
            // The DAL's bool result comes back unchanged; the model is not inspected first.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.PersonSystemConfigure model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int PSC_Code)
        {
            return dal.Delete(PSC_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string PSC_Codelist)
        {
            // Forwards the raw code list string without splitting or checking it.
            return dal.DeleteList(PSC_Codelist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.PersonSystemConfigure GetModel(int PSC_Code)
        {

            // Whatever the DAL returns for the code is passed back as is.
            return dal.GetModel(PSC_Code);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.PersonSystemConfigure> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Maps only the first table; a set with no table makes this index throw.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.PersonSystemConfigure> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.PersonSystemConfigure> modelList = new List<Ixtalix.Model.PersonSystemConfigure>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.PersonSystemConfigure model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // New model per row; each row ends up in the list, and skipped columns leave
                    // default values.
                    model = new Ixtalix.Model.PersonSystemConfigure();
                    // A database null reads as DBNull, whose ToString is empty, so nulls and blank
                    // values are skipped alike; a missing column throws.
                    if (dt.Rows[n]["PSC_Code"] != null && dt.Rows[n]["PSC_Code"].ToString() != "")
                    {
                        // Integer text such as "12" becomes 12; anything else throws
                        // FormatException and stops the conversion of all rows.
                        model.PSC_Code = int.Parse(dt.Rows[n]["PSC_Code"].ToString());
                    }
                    if (dt.Rows[n]["PSC_EMail"] != null && dt.Rows[n]["PSC_EMail"].ToString() != "")
                    {
                        model.PSC_EMail = dt.Rows[n]["PSC_EMail"].ToString();
                    }
                    if (dt.Rows[n]["PSC_Smtp"] != null && dt.Rows[n]["PSC_Smtp"].ToString() != "")
                    {
                        model.PSC_Smtp = dt.Rows[n]["PSC_Smtp"].ToString();
                    }
                    if (dt.Rows[n]["PSC_SmtpPort"] != null && dt.Rows[n]["PSC_SmtpPort"].ToString() != "")
                    {
                        // Parsed to int like the code, so a port column holding non-numeric text
                        // throws here.
                        model.PSC_SmtpPort = int.Parse(dt.Rows[n]["PSC_SmtpPort"].ToString());
                    }
                    if (dt.Rows[n]["PSC_Pop3"] != null && dt.Rows[n]["PSC_Pop3"].ToString() != "")
                    {
                        model.PSC_Pop3 = dt.Rows[n]["PSC_Pop3"].ToString();
                    }
                    if (dt.Rows[n]["PSC_Pop3Port"] != null && dt.Rows[n]["PSC_Pop3Port"].ToString() != "")
                    {
                        // Same int parse and skip rules as the SMTP port above.
                        model.PSC_Pop3Port = int.Parse(dt.Rows[n]["PSC_Pop3Port"].ToString());
                    }
                    if (dt.Rows[n]["PSC_MailUserName"] != null && dt.Rows[n]["PSC_MailUserName"].ToString() != "")
                    {
                        model.PSC_MailUserName = dt.Rows[n]["PSC_MailUserName"].ToString();
                    }
                    if (dt.Rows[n]["PSC_MailPassword"] != null && dt.Rows[n]["PSC_MailPassword"].ToString() != "")
                    {
                        // Copied as the plain text found in the row, with no transformation at
                        // this layer.
                        model.PSC_MailPassword = dt.Rows[n]["PSC_MailPassword"].ToString();
                    }
                    if (dt.Rows[n]["PSC_IsSSL"] != null && dt.Rows[n]["PSC_IsSSL"].ToString() != "")
                    {
                        // Stored as an int, not a bool: text "1" gives 1, while text "True" makes
                        // int.Parse throw FormatException.
                        model.PSC_IsSSL = int.Parse(dt.Rows[n]["PSC_IsSSL"].ToString());
                    }
                    if (dt.Rows[n]["PSC_GoogleAccount"] != null && dt.Rows[n]["PSC_GoogleAccount"].ToString() != "")
                    {
                        model.PSC_GoogleAccount = dt.Rows[n]["PSC_GoogleAccount"].ToString();
                    }
                    if (dt.Rows[n]["PSC_GooglePassword"] != null && dt.Rows[n]["PSC_GooglePassword"].ToString() != "")
                    {
                        // Text columns like this one are copied verbatim when non-empty; empty
                        // ones keep the model's default.
                        model.PSC_GooglePassword = dt.Rows[n]["PSC_GooglePassword"].ToString();
                    }
                    if (dt.Rows[n]["PSC_SysTheme"] != null && dt.Rows[n]["PSC_SysTheme"].ToString() != "")
                    {
                        model.PSC_SysTheme = dt.Rows[n]["PSC_SysTheme"].ToString();
                    }
                    if (dt.Rows[n]["PSC_Language"] != null && dt.Rows[n]["PSC_Language"].ToString() != "")
                    {
                        model.PSC_Language = dt.Rows[n]["PSC_Language"].ToString();
                    }
                    if (dt.Rows[n]["PSC_System"] != null && dt.Rows[n]["PSC_System"].ToString() != "")
                    {
                        // Last column read; any column added to the table later is ignored unless
                        // mapped here.
                        model.PSC_System = dt.Rows[n]["PSC_System"].ToString();
                    }

                    modelList.Add(model);
                }
            }
            // No rows gives an empty list, never null.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Goes through GetList(string) with an empty condition.
            return GetList("");
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // The count comes straight from the DAL for the same condition string.
            return dal.GetRecordCount(strWhere);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex and endIndex are passed unchanged to the DAL.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        #endregion  BasicMethods
    }
}
