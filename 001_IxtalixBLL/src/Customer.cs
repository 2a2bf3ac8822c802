/*
 * Business-layer class for customer records. The usual lookup, insert, update, delete, list and
 * paging calls forward to one data-access object. DataTableToList maps each customer column into a
 * model field by hand, reading it as text and then parsing it. A column is copied only when its
 * text is non-empty; otherwise the model keeps its constructor value. GetModelListByPage combines
 * the data-access paging query with this conversion. GetListDetailByPage returns the data-access
 * DataSet as it is, without converting it to models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// Customer
	/// </summary>
	public class Customer
	{
		/// <summary>
		/// Created once per instance and readonly, so every method here goes through this same
		/// data-access object.
		/// </summary>
		private readonly Ixtalix.DAL.Customer dal=new Ixtalix.DAL.Customer();
		public Customer()
		{}
		#region  BasicMethod

		/// <summary>
		/// 取得客户表新的顺序号
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int CU_Code)
		{
			return dal.Exists(CU_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.Customer model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Customer model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int CU_Code)
		{
			
			return dal.Delete(CU_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string CU_Codelist )
		{
			return dal.DeleteList(CU_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Customer GetModel(int CU_Code)
		{
			
			return dal.GetModel(CU_Code);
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
		public List<Ixtalix.Model.Customer> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Converts only the first table of the result; a DataSet with no tables throws at this
			// index.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 把数据表转换为类
		/// </summary>
		public List<Ixtalix.Model.Customer> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.Customer> modelList = new List<Ixtalix.Model.Customer>();
			int rowsCount = dt.Rows.Count;
			// With zero rows the loop is skipped and an empty list is returned, never null.
			if (rowsCount > 0)
			{
				Ixtalix.Model.Customer model;
				for (int n = 0; n < rowsCount; n++)
				{
                    model = new Ixtalix.Model.Customer();
					// Every column follows this same pattern. A DBNull cell gives an empty string
					// from ToString, so the check skips NULL columns, and a column name absent
					// from the table throws from the row indexer. The cell is always read through
					// its text, even for integer and date columns.
					if(dt.Rows[n]["CU_Code"]!=null && dt.Rows[n]["CU_Code"].ToString()!="")
					{
						// Example: a cell holding 42 becomes "42" and then 42; any text that is
						// not a plain integer makes int.Parse throw, and that ends the whole list
						// conversion.
						model.CU_Code=int.Parse(dt.Rows[n]["CU_Code"].ToString());
					}
					if(dt.Rows[n]["CU_UserNo"]!=null && dt.Rows[n]["CU_UserNo"].ToString()!="")
					{
						// Text columns are copied as the cell's ToString result, so a non-string
						// column would arrive in its string form.
						model.CU_UserNo=dt.Rows[n]["CU_UserNo"].ToString();
					}
					if(dt.Rows[n]["CU_Name"]!=null && dt.Rows[n]["CU_Name"].ToString()!="")
					{
						model.CU_Name=dt.Rows[n]["CU_Name"].ToString();
					}
					if(dt.Rows[n]["CU_EnglishName"]!=null && dt.Rows[n]["CU_EnglishName"].ToString()!="")
					{
						model.CU_EnglishName=dt.Rows[n]["CU_EnglishName"].ToString();
					}
					if(dt.Rows[n]["CU_Company"]!=null && dt.Rows[n]["CU_Company"].ToString()!="")
					{
						// Company, department and the other integer codes below are parsed the
						// same way; a NULL leaves the field untouched rather than set to zero by
						// this code.
						model.CU_Company=int.Parse(dt.Rows[n]["CU_Company"].ToString());
					}
					if(dt.Rows[n]["CU_Dept"]!=null && dt.Rows[n]["CU_Dept"].ToString()!="")
					{
						model.CU_Dept=int.Parse(dt.Rows[n]["CU_Dept"].ToString());
					}
					if(dt.Rows[n]["CU_Birth"]!=null && dt.Rows[n]["CU_Birth"].ToString()!="")
					{
						// DateTime.Parse reads the text with the current culture's formats, so a
						// date cell is turned into text and parsed back under whatever culture the
						// process runs with. The other date fields below, such as CU_JobTitleDate,
						// CU_EntryDate, CU_ResignDate, CU_CreateDate and CU_MakeDate, follow the
						// same path.
						model.CU_Birth=DateTime.Parse(dt.Rows[n]["CU_Birth"].ToString());
					}
					if(dt.Rows[n]["CU_Gender"]!=null && dt.Rows[n]["CU_Gender"].ToString()!="")
					{
						model.CU_Gender=int.Parse(dt.Rows[n]["CU_Gender"].ToString());
					}
					if(dt.Rows[n]["CU_Country"]!=null && dt.Rows[n]["CU_Country"].ToString()!="")
					{
						model.CU_Country=int.Parse(dt.Rows[n]["CU_Country"].ToString());
					}
					if(dt.Rows[n]["CU_Nation"]!=null && dt.Rows[n]["CU_Nation"].ToString()!="")
					{
						model.CU_Nation=int.Parse(dt.Rows[n]["CU_Nation"].ToString());
					}
					// Parsed as an integer, so a cell whose text is "72" gives 72, while "72.5"
					// makes int.Parse throw; CU_Hight works the same way.
					if(dt.Rows[n]["CU_Wight"]!=null && dt.Rows[n]["CU_Wight"].ToString()!="")
					{
						model.CU_Wight=int.Parse(dt.Rows[n]["CU_Wight"].ToString());
					}
					if(dt.Rows[n]["CU_Hight"]!=null && dt.Rows[n]["CU_Hight"].ToString()!="")
					{
						model.CU_Hight=int.Parse(dt.Rows[n]["CU_Hight"].ToString());
					}
					if(dt.Rows[n]["CU_BloodType"]!=null && dt.Rows[n]["CU_BloodType"].ToString()!="")
					{
						model.CU_BloodType=int.Parse(dt.Rows[n]["CU_BloodType"].ToString());
					}
					if(dt.Rows[n]["CU_Polity"]!=null && dt.Rows[n]["CU_Polity"].ToString()!="")
					{
						model.CU_Polity=int.Parse(dt.Rows[n]["CU_Polity"].ToString());
					}
					if(dt.Rows[n]["CU_CardType"]!=null && dt.Rows[n]["CU_CardType"].ToString()!="")
					{
						model.CU_CardType=int.Parse(dt.Rows[n]["CU_CardType"].ToString());
					}
					if(dt.Rows[n]["CU_IDCard"]!=null && dt.Rows[n]["CU_IDCard"].ToString()!="")
					{
						model.CU_IDCard=dt.Rows[n]["CU_IDCard"].ToString();
					}
					if(dt.Rows[n]["CU_PermanentAddr"]!=null && dt.Rows[n]["CU_PermanentAddr"].ToString()!="")
					{
						model.CU_PermanentAddr=dt.Rows[n]["CU_PermanentAddr"].ToString();
					}
					if(dt.Rows[n]["CU_ResideAddr"]!=null && dt.Rows[n]["CU_ResideAddr"].ToString()!="")
					{
						model.CU_ResideAddr=dt.Rows[n]["CU_ResideAddr"].ToString();
					}
					if(dt.Rows[n]["CU_PostalCode"]!=null && dt.Rows[n]["CU_PostalCode"].ToString()!="")
					{
						model.CU_PostalCode=dt.Rows[n]["CU_PostalCode"].ToString();
					}
					if(dt.Rows[n]["CU_HouseTp"]!=null && dt.Rows[n]["CU_HouseTp"].ToString()!="")
					{
						model.CU_HouseTp=dt.Rows[n]["CU_HouseTp"].ToString();
					}
					if(dt.Rows[n]["CU_OfficeTp"]!=null && dt.Rows[n]["CU_OfficeTp"].ToString()!="")
					{
						model.CU_OfficeTp=dt.Rows[n]["CU_OfficeTp"].ToString();
					}
					if(dt.Rows[n]["CU_Telephone1"]!=null && dt.Rows[n]["CU_Telephone1"].ToString()!="")
					{
						model.CU_Telephone1=dt.Rows[n]["CU_Telephone1"].ToString();
					}
					if(dt.Rows[n]["CU_Telephone2"]!=null && dt.Rows[n]["CU_Telephone2"].ToString()!="")
					{
						model.CU_Telephone2=dt.Rows[n]["CU_Telephone2"].ToString();
					}
					if(dt.Rows[n]["CU_Telephone3"]!=null && dt.Rows[n]["CU_Telephone3"].ToString()!="")
					{
						model.CU_Telephone3=dt.Rows[n]["CU_Telephone3"].ToString();
					}
					if(dt.Rows[n]["CU_Mobile"]!=null && dt.Rows[n]["CU_Mobile"].ToString()!="")
					{
						model.CU_Mobile=dt.Rows[n]["CU_Mobile"].ToString();
					}
					if(dt.Rows[n]["CU_MSN"]!=null && dt.Rows[n]["CU_MSN"].ToString()!="")
					{
						model.CU_MSN=dt.Rows[n]["CU_MSN"].ToString();
					}
					if(dt.Rows[n]["CU_QQ"]!=null && dt.Rows[n]["CU_QQ"].ToString()!="")
					{
						model.CU_QQ=dt.Rows[n]["CU_QQ"].ToString();
					}
					if(dt.Rows[n]["CU_Email"]!=null && dt.Rows[n]["CU_Email"].ToString()!="")
					{
						model.CU_Email=dt.Rows[n]["CU_Email"].ToString();
					}
					if(dt.Rows[n]["CU_JobTitle"]!=null && dt.Rows[n]["CU_JobTitle"].ToString()!="")
					{
						model.CU_JobTitle=dt.Rows[n]["CU_JobTitle"].ToString();
					}
					if(dt.Rows[n]["CU_JobTitleDate"]!=null && dt.Rows[n]["CU_JobTitleDate"].ToString()!="")
					{
						model.CU_JobTitleDate=DateTime.Parse(dt.Rows[n]["CU_JobTitleDate"].ToString());
					}
					if(dt.Rows[n]["CU_JobPosition"]!=null && dt.Rows[n]["CU_JobPosition"].ToString()!="")
					{
						model.CU_JobPosition=dt.Rows[n]["CU_JobPosition"].ToString();
					}
					if(dt.Rows[n]["CU_JobState"]!=null && dt.Rows[n]["CU_JobState"].ToString()!="")
					{
						model.CU_JobState=int.Parse(dt.Rows[n]["CU_JobState"].ToString());
					}
					if(dt.Rows[n]["CU_EntryDate"]!=null && dt.Rows[n]["CU_EntryDate"].ToString()!="")
					{
						model.CU_EntryDate=DateTime.Parse(dt.Rows[n]["CU_EntryDate"].ToString());
					}
					if(dt.Rows[n]["CU_ResignDate"]!=null && dt.Rows[n]["CU_ResignDate"].ToString()!="")
					{
						model.CU_ResignDate=DateTime.Parse(dt.Rows[n]["CU_ResignDate"].ToString());
					}
					if(dt.Rows[n]["CU_YearIncome"]!=null && dt.Rows[n]["CU_YearIncome"].ToString()!="")
					{
						// The income fields stay as text, so no numeric parsing happens and any
						// cell content is accepted.
						model.CU_YearIncome=dt.Rows[n]["CU_YearIncome"].ToString();
					}
					if(dt.Rows[n]["CU_MonthIncome"]!=null && dt.Rows[n]["CU_MonthIncome"].ToString()!="")
					{
						model.CU_MonthIncome=dt.Rows[n]["CU_MonthIncome"].ToString();
					}
					if(dt.Rows[n]["CU_Culture"]!=null && dt.Rows[n]["CU_Culture"].ToString()!="")
					{
						model.CU_Culture=int.Parse(dt.Rows[n]["CU_Culture"].ToString());
					}
					if(dt.Rows[n]["CU_GraduateSchool"]!=null && dt.Rows[n]["CU_GraduateSchool"].ToString()!="")
					{
						model.CU_GraduateSchool=dt.Rows[n]["CU_GraduateSchool"].ToString();
					}
					if(dt.Rows[n]["CU_Major"]!=null && dt.Rows[n]["CU_Major"].ToString()!="")
					{
						model.CU_Major=dt.Rows[n]["CU_Major"].ToString();
					}
					if(dt.Rows[n]["CU_Marriage"]!=null && dt.Rows[n]["CU_Marriage"].ToString()!="")
					{
						model.CU_Marriage=int.Parse(dt.Rows[n]["CU_Marriage"].ToString());
					}
					if(dt.Rows[n]["CU_MarriageDesc"]!=null && dt.Rows[n]["CU_MarriageDesc"].ToString()!="")
					{
						model.CU_MarriageDesc=dt.Rows[n]["CU_MarriageDesc"].ToString();
					}
					if(dt.Rows[n]["CU_Health"]!=null && dt.Rows[n]["CU_Health"].ToString()!="")
					{
						model.CU_Health=int.Parse(dt.Rows[n]["CU_Health"].ToString());
					}
					if(dt.Rows[n]["CU_HealthDesc"]!=null && dt.Rows[n]["CU_HealthDesc"].ToString()!="")
					{
						model.CU_HealthDesc=dt.Rows[n]["CU_HealthDesc"].ToString();
					}
					if(dt.Rows[n]["CU_House"]!=null && dt.Rows[n]["CU_House"].ToString()!="")
					{
						model.CU_House=int.Parse(dt.Rows[n]["CU_House"].ToString());
					}
					if(dt.Rows[n]["CU_HouseDesc"]!=null && dt.Rows[n]["CU_HouseDesc"].ToString()!="")
					{
						model.CU_HouseDesc=dt.Rows[n]["CU_HouseDesc"].ToString();
					}
					if(dt.Rows[n]["CU_Vehicle"]!=null && dt.Rows[n]["CU_Vehicle"].ToString()!="")
					{
						model.CU_Vehicle=int.Parse(dt.Rows[n]["CU_Vehicle"].ToString());
					}
					if(dt.Rows[n]["CU_VehicleDesc"]!=null && dt.Rows[n]["CU_VehicleDesc"].ToString()!="")
					{
						model.CU_VehicleDesc=dt.Rows[n]["CU_VehicleDesc"].ToString();
					}
					if(dt.Rows[n]["CU_Character"]!=null && dt.Rows[n]["CU_Character"].ToString()!="")
					{
						model.CU_Character=dt.Rows[n]["CU_Character"].ToString();
					}
					if(dt.Rows[n]["CU_Interest"]!=null && dt.Rows[n]["CU_Interest"].ToString()!="")
					{
						model.CU_Interest=dt.Rows[n]["CU_Interest"].ToString();
					}
					if(dt.Rows[n]["CU_Tabu"]!=null && dt.Rows[n]["CU_Tabu"].ToString()!="")
					{
						model.CU_Tabu=dt.Rows[n]["CU_Tabu"].ToString();
					}
					if(dt.Rows[n]["CU_ConsumeHabit"]!=null && dt.Rows[n]["CU_ConsumeHabit"].ToString()!="")
					{
						model.CU_ConsumeHabit=dt.Rows[n]["CU_ConsumeHabit"].ToString();
					}
					// Creator and maker are parsed as integers, like the other code columns.
					if(dt.Rows[n]["CU_Creator"]!=null && dt.Rows[n]["CU_Creator"].ToString()!="")
					{
						model.CU_Creator=int.Parse(dt.Rows[n]["CU_Creator"].ToString());
					}
					if(dt.Rows[n]["CU_CreateDate"]!=null && dt.Rows[n]["CU_CreateDate"].ToString()!="")
					{
						model.CU_CreateDate=DateTime.Parse(dt.Rows[n]["CU_CreateDate"].ToString());
					}
					if(dt.Rows[n]["CU_Maker"]!=null && dt.Rows[n]["CU_Maker"].ToString()!="")
					{
						model.CU_Maker=int.Parse(dt.Rows[n]["CU_Maker"].ToString());
					}
					if(dt.Rows[n]["CU_MakeDate"]!=null && dt.Rows[n]["CU_MakeDate"].ToString()!="")
					{
						model.CU_MakeDate=DateTime.Parse(dt.Rows[n]["CU_MakeDate"].ToString());
					}
					if(dt.Rows[n]["CU_Remark"]!=null && dt.Rows[n]["CU_Remark"].ToString()!="")
					{
						model.CU_Remark=dt.Rows[n]["CU_Remark"].ToString();
					}
					// No null check is applied, so each row produces exactly one model, even when
					// all its columns were empty.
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
			// Calls this class's own GetList with an empty filter string.
			return GetList("");
		}

		/// <summary>
		/// 获得记录总数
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
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public List<Ixtalix.Model.Customer> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
			// Pages first through the data-access layer, then converts that page's first table
			// with DataTableToList. As a result, the parsing rules and exceptions above also apply
			// to each page.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 分页获取客户详细信息列表
		/// </summary>
		public DataSet GetListDetailByPage(string strWhere,string orderby,int startIndex,int endIndex)
		{
		    // Unlike GetModelListByPage, this returns the data-access DataSet unchanged, so its
		    // columns are not limited to those DataTableToList maps.
		    return dal.GetListDetailByPage(strWhere,orderby,startIndex,endIndex);
		}


		#endregion  BasicMethod
	}
}
