/*
 * Gives the business layer access to WeekReportAttachment records by forwarding each call to one
 * data-access instance. Add returns a boolean from the data layer rather than a number.
 * DataTableToList maps rows itself: WRA_Code and WPA_WeekReport are parsed as integers, while
 * WPA_FileName, WPA_FilePath, WPA_FileDesc, WPA_FileType and WPA_FileSize are copied as strings.
 * GetModelList applies that mapping to the first table of a GetList query.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类WeekReportAttachment 的摘要说明。
	/// </summary>
	public class WeekReportAttachment
	{
		private readonly Ixtalix.DAL.WeekReportAttachment dal=new Ixtalix.DAL.WeekReportAttachment();
		public WeekReportAttachment()
		{}
		#region  成员方法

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
		public bool Exists(int WRA_Code)
		{
			return dal.Exists(WRA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.WeekReportAttachment model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.WeekReportAttachment model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int WRA_Code)
		{
			
			return dal.Delete(WRA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string WRA_Codelist )
		{
			return dal.DeleteList(WRA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.WeekReportAttachment GetModel(int WRA_Code)
		{
			
			return dal.GetModel(WRA_Code);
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
		public List<Ixtalix.Model.WeekReportAttachment> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转换为List<Ixtalix.Model.WeekReportAttachment>
		/// </summary>
		public List<Ixtalix.Model.WeekReportAttachment> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.WeekReportAttachment> modelList = new List<Ixtalix.Model.WeekReportAttachment>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.WeekReportAttachment model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Ixtalix.Model.WeekReportAttachment();
					// Column names here must match those in the query result exactly; a name
					// missing from the table makes the DataRow indexer throw ArgumentException.
					if(dt.Rows[n]["WRA_Code"]!=null && dt.Rows[n]["WRA_Code"].ToString()!="")
					{
						model.WRA_Code=int.Parse(dt.Rows[n]["WRA_Code"].ToString());
					}
					if(dt.Rows[n]["WPA_WeekReport"]!=null && dt.Rows[n]["WPA_WeekReport"].ToString()!="")
					{
						// WPA_WeekReport is parsed with int.Parse, so text such as "17" becomes
						// 17, while non-numeric text throws FormatException.
						model.WPA_WeekReport=int.Parse(dt.Rows[n]["WPA_WeekReport"].ToString());
					}
					if(dt.Rows[n]["WPA_FileName"]!=null && dt.Rows[n]["WPA_FileName"].ToString()!="")
					{
						model.WPA_FileName=dt.Rows[n]["WPA_FileName"].ToString();
					}
					if(dt.Rows[n]["WPA_FilePath"]!=null && dt.Rows[n]["WPA_FilePath"].ToString()!="")
					{
						model.WPA_FilePath=dt.Rows[n]["WPA_FilePath"].ToString();
					}
					// Skipped columns, whether null in the database or empty text, leave the
					// property at its constructed value.
					if(dt.Rows[n]["WPA_FileDesc"]!=null && dt.Rows[n]["WPA_FileDesc"].ToString()!="")
					{
						model.WPA_FileDesc=dt.Rows[n]["WPA_FileDesc"].ToString();
					}
					if(dt.Rows[n]["WPA_FileType"]!=null && dt.Rows[n]["WPA_FileType"].ToString()!="")
					{
						model.WPA_FileType=dt.Rows[n]["WPA_FileType"].ToString();
					}
					// WPA_FileSize is kept as a string with no parsing, so whatever text the
					// column holds, such as "2048", is stored as is and no numeric check is made.
					if(dt.Rows[n]["WPA_FileSize"]!=null && dt.Rows[n]["WPA_FileSize"].ToString()!="")
					{
						model.WPA_FileSize=dt.Rows[n]["WPA_FileSize"].ToString();
					}
					// Every row produces a model, so an empty table gives an empty list and a null
					// table throws on dt.Rows.
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetAllList()
		{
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
	
		#endregion  成员方法
	}
}
