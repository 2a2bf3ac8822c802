/*
 * Passes BulletinReportContent requests to a single data-access object. Apart from list building,
 * it adds no logic of its own. Queries return the data layer's DataSets as they are. GetModelList
 * reads the first table of GetList's result and hands it to DataTableToList, which calls the data
 * layer's row mapper once per row. Add reports success as a bool, unlike the int returned by some
 * sibling classes.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// 业务逻辑类BulletinReportContent 的摘要说明。
	/// </summary>
	public class BulletinReportContent
	{
		/// <summary>
		/// Readonly and built with the instance, so every call on this object shares the same
		/// data-access object.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportContent dal=new Ixtalix.DAL.BulletinReportContent();
		public BulletinReportContent()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大序号
        /// </summary>
        public int GetMaxId()
        {
        	return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int BRC_Code)
		{
			return dal.Exists(BRC_Code);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Ixtalix.Model.BulletinReportContent model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportContent model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRC_Code)
		{
			
			return dal.Delete(BRC_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BRC_Codelist )
		{
			return dal.DeleteList(BRC_Codelist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportContent GetModel(int BRC_Code)
		{
			
			return dal.GetModel(BRC_Code);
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
		public List<Ixtalix.Model.BulletinReportContent> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Reads only the first table; if the DataSet holds no tables, this indexer throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable 转为 List<Ixtalix.Model.BulletinReportContent>
		/// </summary>
		public List<Ixtalix.Model.BulletinReportContent> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BulletinReportContent> modelList = new List<Ixtalix.Model.BulletinReportContent>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BulletinReportContent model;
				for (int n = 0; n < rowsCount; n++)
				{
					model=dal.DataRowToModel(dt.Rows[n]);
					// A null from the row mapper means the row is skipped, so the result can have
					// fewer items than the table has rows.
					if(model!=null)
					{
						modelList.Add(model);
					}
				}
			}
			// Never null: a table with zero rows yields an empty list.
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Sends an empty condition to GetList, and the data layer's handling of it decides
			// what comes back.
			return GetList("");
		}

		/// <summary>
		/// 根据条件获得记录数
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
			// Paging bounds and ordering text go through unchecked.
			return dal.GetListByPage(strWhere,orderby,startIndex,endIndex);
		}
		#endregion  BasicMethod
	}
}
