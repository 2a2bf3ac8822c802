/*
 * Business-layer wrapper for company records, covering contact details, registration and bank
 * data, financial figures and audit fields. Lookups, writes, counts and paged lists go straight to
 * a private DAL object. GetModelList takes the first table of the DAL's filtered list and maps it
 * in DataTableToList. That method copies each column by hand, parsing the two integer codes and
 * the two dates, and keeps all other columns as text. There is no extension region, so every DAL
 * call here belongs to the basic set.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// Company
    /// </summary>
    public class Company
    {
        /// <summary>
        /// Each instance creates its own readonly DAL object, so nothing is shared between Company
        /// instances through this field.
        /// </summary>
        private readonly Ixtalix.DAL.Company dal=new Ixtalix.DAL.Company();
        public Company()
        { }

        #region  BasicMethod

        /// <summary>
        /// 取库中最大ID
        /// </summary>
        public int GetMaxId()
        {
		return dal.GetMaxId();
		}

		/// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int EP_Code)
        {
            return dal.Exists(EP_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.Company model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.Company model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int EP_Code)
        {
			
            return dal.Delete(EP_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string EP_Codelist )
        {
            return dal.DeleteList(EP_Codelist );
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.Company GetModel(int EP_Code)
        {
            
            return dal.GetModel(EP_Code);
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
        public DataSet GetList(int Top,string strWhere,string filedOrder)
        {
            return dal.GetList(Top,strWhere,filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.Company> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table is mapped, so the DAL's DataSet must contain at least one table
            // or Tables[0] throws.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.Company> DataTableToList(DataTable dt)
        {
            List<Ixtalix.Model.Company> modelList = new List<Ixtalix.Model.Company>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.Company model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A new model is built for each row. Properties whose column is NULL or empty
                    // keep whatever default the model sets.
                    model = new Ixtalix.Model.Company();
                    // NULL arrives as DBNull, and its ToString is empty, so the empty-string check
                    // is what skips it. Each column named here must exist in the table, or the
                    // indexer throws.
                    if(dt.Rows[n]["EP_Code"]!=null && dt.Rows[n]["EP_Code"].ToString()!="")
                    {
                        // EP_Code and EP_ParentCode go through int.Parse, so "15" becomes 15 and
                        // non-integer text throws, which aborts the whole list.
                        model.EP_Code=int.Parse(dt.Rows[n]["EP_Code"].ToString());
                    }
                    if(dt.Rows[n]["EP_ParentCode"]!=null && dt.Rows[n]["EP_ParentCode"].ToString()!="")
                    {
                        model.EP_ParentCode=int.Parse(dt.Rows[n]["EP_ParentCode"].ToString());
                    }
                    if(dt.Rows[n]["EP_Name"]!=null && dt.Rows[n]["EP_Name"].ToString()!="")
                    {
                        // Text columns such as name, phone and address are copied as their
                        // ToString value, so an empty stored string is skipped just like NULL.
                        model.EP_Name=dt.Rows[n]["EP_Name"].ToString();
                    }
                    if(dt.Rows[n]["EP_ShortName"]!=null && dt.Rows[n]["EP_ShortName"].ToString()!="")
                    {
                        model.EP_ShortName=dt.Rows[n]["EP_ShortName"].ToString();
                    }
                    if(dt.Rows[n]["EP_Phone"]!=null && dt.Rows[n]["EP_Phone"].ToString()!="")
                    {
                        model.EP_Phone=dt.Rows[n]["EP_Phone"].ToString();
                    }
                    if(dt.Rows[n]["EP_Fax"]!=null && dt.Rows[n]["EP_Fax"].ToString()!="")
                    {
                        model.EP_Fax=dt.Rows[n]["EP_Fax"].ToString();
                    }
                    if(dt.Rows[n]["EP_PostCode"]!=null && dt.Rows[n]["EP_PostCode"].ToString()!="")
                    {
                        model.EP_PostCode=dt.Rows[n]["EP_PostCode"].ToString();
                    }
                    if(dt.Rows[n]["EP_WebSite"]!=null && dt.Rows[n]["EP_WebSite"].ToString()!="")
                    {
                        model.EP_WebSite=dt.Rows[n]["EP_WebSite"].ToString();
                    }
                    if(dt.Rows[n]["EP_Describe"]!=null && dt.Rows[n]["EP_Describe"].ToString()!="")
                    {
                        model.EP_Describe=dt.Rows[n]["EP_Describe"].ToString();
                    }
                    if(dt.Rows[n]["EP_AddressCode"]!=null && dt.Rows[n]["EP_AddressCode"].ToString()!="")
                    {
                        model.EP_AddressCode=dt.Rows[n]["EP_AddressCode"].ToString();
                    }
                    if(dt.Rows[n]["EP_Address"]!=null && dt.Rows[n]["EP_Address"].ToString()!="")
                    {
                        model.EP_Address=dt.Rows[n]["EP_Address"].ToString();
                    }
                    // The setup date is turned into text and then parsed back with DateTime.Parse
                    // under the current culture. If the column holds text in a format that culture
                    // cannot read, this throws.
                    if(dt.Rows[n]["EP_SetupDate"]!=null && dt.Rows[n]["EP_SetupDate"].ToString()!="")
                    {
                        model.EP_SetupDate=DateTime.Parse(dt.Rows[n]["EP_SetupDate"].ToString());
                    }
                    if(dt.Rows[n]["EP_Employee"]!=null && dt.Rows[n]["EP_Employee"].ToString()!="")
                    {
                        model.EP_Employee=dt.Rows[n]["EP_Employee"].ToString();
                    }
                    if(dt.Rows[n]["EP_AccountNo"]!=null && dt.Rows[n]["EP_AccountNo"].ToString()!="")
                    {
                        model.EP_AccountNo=dt.Rows[n]["EP_AccountNo"].ToString();
                    }
                    if(dt.Rows[n]["EP_TaxNo"]!=null && dt.Rows[n]["EP_TaxNo"].ToString()!="")
                    {
                        model.EP_TaxNo=dt.Rows[n]["EP_TaxNo"].ToString();
                    }
                    if(dt.Rows[n]["EP_Bank"]!=null && dt.Rows[n]["EP_Bank"].ToString()!="")
                    {
                        model.EP_Bank=dt.Rows[n]["EP_Bank"].ToString();
                    }
                    if(dt.Rows[n]["EP_ManageRange"]!=null && dt.Rows[n]["EP_ManageRange"].ToString()!="")
                    {
                        model.EP_ManageRange=dt.Rows[n]["EP_ManageRange"].ToString();
                    }
                    if(dt.Rows[n]["EP_PropertyNo"]!=null && dt.Rows[n]["EP_PropertyNo"].ToString()!="")
                    {
                        model.EP_PropertyNo=dt.Rows[n]["EP_PropertyNo"].ToString();
                    }
                    if(dt.Rows[n]["EP_CorpPerson"]!=null && dt.Rows[n]["EP_CorpPerson"].ToString()!="")
                    {
                        model.EP_CorpPerson=dt.Rows[n]["EP_CorpPerson"].ToString();
                    }
                    // Registered amount, yearly profit and yearly money are kept as text, not
                    // numbers, so no rounding or number parsing happens here.
                    if(dt.Rows[n]["EP_RegAmount"]!=null && dt.Rows[n]["EP_RegAmount"].ToString()!="")
                    {
                        model.EP_RegAmount=dt.Rows[n]["EP_RegAmount"].ToString();
                    }
                    if(dt.Rows[n]["EP_YearProfit"]!=null && dt.Rows[n]["EP_YearProfit"].ToString()!="")
                    {
                        model.EP_YearProfit=dt.Rows[n]["EP_YearProfit"].ToString();
                    }
                    if(dt.Rows[n]["EP_YearMoney"]!=null && dt.Rows[n]["EP_YearMoney"].ToString()!="")
                    {
                        model.EP_YearMoney=dt.Rows[n]["EP_YearMoney"].ToString();
                    }
                    if(dt.Rows[n]["EP_Industry"]!=null && dt.Rows[n]["EP_Industry"].ToString()!="")
                    {
                        model.EP_Industry=dt.Rows[n]["EP_Industry"].ToString();
                    }
                    if(dt.Rows[n]["EP_OpPerson"]!=null && dt.Rows[n]["EP_OpPerson"].ToString()!="")
                    {
                        model.EP_OpPerson=dt.Rows[n]["EP_OpPerson"].ToString();
                    }
                    // EP_OpDate is read the same way as EP_SetupDate, through ToString and then
                    // DateTime.Parse, with the same culture dependence.
                    if(dt.Rows[n]["EP_OpDate"]!=null && dt.Rows[n]["EP_OpDate"].ToString()!="")
                    {
                        model.EP_OpDate=DateTime.Parse(dt.Rows[n]["EP_OpDate"].ToString());
                    }
                    if(dt.Rows[n]["EP_Memo"]!=null && dt.Rows[n]["EP_Memo"].ToString()!="")
                    {
                        model.EP_Memo=dt.Rows[n]["EP_Memo"].ToString();
                    }
                    // Each row adds one model, so the list length equals the row count even when
                    // most columns were skipped.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passes an empty filter string to GetList, and the DAL decides what an empty
            // condition selects.
            return GetList("");
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            return dal.GetRecordCount(strWhere);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Paging bounds and the order clause are passed unchanged, so their meaning, such as
            // whether the bounds are inclusive, is set by the DAL.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
        #endregion  BasicMethod
    }
}
