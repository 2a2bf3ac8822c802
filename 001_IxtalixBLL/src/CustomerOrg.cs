/*
 * Business-layer class for customer organisation records. CRUD, counting and paging calls pass
 * straight through to one data-access object, while DataTableToList maps rows itself, column by
 * column. EP_Code and EP_Parent are parsed as integers, EP_CreateDate and EP_MakeDate as dates,
 * and every other column is copied as text. GetModelList and GetModelListByPage both get a DataSet
 * from the data-access layer and convert its first table through DataTableToList. Filtered and
 * paged queries therefore return the same model shape.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// CustomerOrg
	/// </summary>
	public class CustomerOrg
	{
		/// <summary>
		/// Created with each instance and shared by every method.
		/// </summary>
		private readonly Ixtalix.DAL.CustomerOrg dal=new Ixtalix.DAL.CustomerOrg();
		public CustomerOrg()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获取最大的ID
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
		public int  Add(Ixtalix.Model.CustomerOrg model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.CustomerOrg model)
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
		public Ixtalix.Model.CustomerOrg GetModel(int EP_Code)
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
		public List<Ixtalix.Model.CustomerOrg> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Relies on the returned DataSet having a first table.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将表结构DataTable转换为List
		/// </summary>
		public List<Ixtalix.Model.CustomerOrg> DataTableToList(DataTable dt)
		{
			// An empty table returns this empty list rather than null.
			List<Ixtalix.Model.CustomerOrg> modelList = new List<Ixtalix.Model.CustomerOrg>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.CustomerOrg model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row gets a new model and is always added, so the list length equals
					// dt.Rows.Count.
					model = new Ixtalix.Model.CustomerOrg();
					// DBNull values turn into empty strings through ToString, so null columns fail
					// this test and the property keeps its default. A code of "15" becomes 15. The
					// table must have every column named below, or the DataRow indexer throws.
					if(dt.Rows[n]["EP_Code"]!=null && dt.Rows[n]["EP_Code"].ToString()!="")
					{
						model.EP_Code=int.Parse(dt.Rows[n]["EP_Code"].ToString());
					}
					if(dt.Rows[n]["EP_Parent"]!=null && dt.Rows[n]["EP_Parent"].ToString()!="")
					{
						// int.Parse throws FormatException for non-integer text, which stops the
						// conversion for the whole table.
						model.EP_Parent=int.Parse(dt.Rows[n]["EP_Parent"].ToString());
					}
					if(dt.Rows[n]["EP_Name"]!=null && dt.Rows[n]["EP_Name"].ToString()!="")
					{
					// Text columns are copied unchanged when non-empty. An empty value cannot be
					// told apart from a database null and is left unset.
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
					if(dt.Rows[n]["EP_Type"]!=null && dt.Rows[n]["EP_Type"].ToString()!="")
					{
					model.EP_Type=dt.Rows[n]["EP_Type"].ToString();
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
					if(dt.Rows[n]["EP_Grade"]!=null && dt.Rows[n]["EP_Grade"].ToString()!="")
					{
					model.EP_Grade=dt.Rows[n]["EP_Grade"].ToString();
					}
					if(dt.Rows[n]["EP_SetupDate"]!=null && dt.Rows[n]["EP_SetupDate"].ToString()!="")
					{
					// EP_SetupDate is kept as the column's string form, not parsed, so its format
					// is whatever ToString produces for the stored value.
					model.EP_SetupDate=dt.Rows[n]["EP_SetupDate"].ToString();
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
					if(dt.Rows[n]["EP_Property"]!=null && dt.Rows[n]["EP_Property"].ToString()!="")
					{
					model.EP_Property=dt.Rows[n]["EP_Property"].ToString();
					}
					if(dt.Rows[n]["EP_BusinessPattern"]!=null && dt.Rows[n]["EP_BusinessPattern"].ToString()!="")
					{
					model.EP_BusinessPattern=dt.Rows[n]["EP_BusinessPattern"].ToString();
					}
					if(dt.Rows[n]["EP_CorpPerson"]!=null && dt.Rows[n]["EP_CorpPerson"].ToString()!="")
					{
					model.EP_CorpPerson=dt.Rows[n]["EP_CorpPerson"].ToString();
					}
					if(dt.Rows[n]["EP_RegAmount"]!=null && dt.Rows[n]["EP_RegAmount"].ToString()!="")
					{
					// EP_RegAmount, and likewise EP_YearMoney and EP_BackFundLimit, stay strings.
					// No numeric parsing or range check happens here.
					model.EP_RegAmount=dt.Rows[n]["EP_RegAmount"].ToString();
					}
					if(dt.Rows[n]["EP_YearMoney"]!=null && dt.Rows[n]["EP_YearMoney"].ToString()!="")
					{
					model.EP_YearMoney=dt.Rows[n]["EP_YearMoney"].ToString();
					}
					if(dt.Rows[n]["EP_YearCheckDate"]!=null && dt.Rows[n]["EP_YearCheckDate"].ToString()!="")
					{
					// EP_YearCheckDate is also kept as text, so callers comparing it as a date
					// must parse it themselves.
					model.EP_YearCheckDate=dt.Rows[n]["EP_YearCheckDate"].ToString();
					}
					if(dt.Rows[n]["EP_BackFundLimit"]!=null && dt.Rows[n]["EP_BackFundLimit"].ToString()!="")
					{
					model.EP_BackFundLimit=dt.Rows[n]["EP_BackFundLimit"].ToString();
					}
					if(dt.Rows[n]["EP_UserNo"]!=null && dt.Rows[n]["EP_UserNo"].ToString()!="")
					{
					model.EP_UserNo=dt.Rows[n]["EP_UserNo"].ToString();
					}
					if(dt.Rows[n]["EP_CreatePerson"]!=null && dt.Rows[n]["EP_CreatePerson"].ToString()!="")
					{
					model.EP_CreatePerson=dt.Rows[n]["EP_CreatePerson"].ToString();
					}
					if(dt.Rows[n]["EP_CreateDate"]!=null && dt.Rows[n]["EP_CreateDate"].ToString()!="")
					{
						// DateTime.Parse follows the current culture and throws FormatException on
						// text it cannot read. This differs from the string-typed EP_SetupDate and
						// EP_YearCheckDate above.
						model.EP_CreateDate=DateTime.Parse(dt.Rows[n]["EP_CreateDate"].ToString());
					}
					if(dt.Rows[n]["EP_Maker"]!=null && dt.Rows[n]["EP_Maker"].ToString()!="")
					{
					model.EP_Maker=dt.Rows[n]["EP_Maker"].ToString();
					}
					if(dt.Rows[n]["EP_MakeDate"]!=null && dt.Rows[n]["EP_MakeDate"].ToString()!="")
					{
						model.EP_MakeDate=DateTime.Parse(dt.Rows[n]["EP_MakeDate"].ToString());
					}
					if(dt.Rows[n]["EP_Memo"]!=null && dt.Rows[n]["EP_Memo"].ToString()!="")
					{
					model.EP_Memo=dt.Rows[n]["EP_Memo"].ToString();
					}
					// Added after all columns are copied, with any skipped column left at the
					// model's default.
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
			// Returns the raw DataSet; GetModelListByPage below wraps the same call with model
			// conversion.
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public List<Ixtalix.Model.CustomerOrg> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// Takes the same paging arguments as GetListByPage, passed unchanged. The result is
			// converted from Tables[0], so the paging bounds decide how many models come back.
			DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
			return DataTableToList(ds.Tables[0]);
		}

		#endregion  BasicMethod
	}
}
