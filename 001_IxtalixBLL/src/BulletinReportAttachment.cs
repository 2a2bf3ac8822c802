/*
 * Business-layer access to bulletin-report attachment records. Most methods forward their
 * arguments unchanged to a private Ixtalix.DAL.BulletinReportAttachment object. DataTableToList is
 * different: it maps the columns itself instead of calling a data-access row mapper. GetModelList
 * feeds it the first table of the data-access GetList, so the column names read in DataTableToList
 * must be present in that table, or the row indexer throws. The bulletin-keyed methods at the end
 * delete or list attachments through the data layer.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class BulletinReportAttachment
	{
		/// <summary>
		/// Created once for each instance of this class and shared by all its calls.
		/// </summary>
		private readonly Ixtalix.DAL.BulletinReportAttachment dal=new Ixtalix.DAL.BulletinReportAttachment();
		public BulletinReportAttachment()
		{}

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
		public bool Exists(int BRA_Code)
		{
			return dal.Exists(BRA_Code);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.BulletinReportAttachment model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.BulletinReportAttachment model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int BRA_Code)
		{
			
			return dal.Delete(BRA_Code);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string BRA_Codelist )
		{
			return dal.DeleteList(BRA_Codelist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.BulletinReportAttachment GetModel(int BRA_Code)
		{
			
			return dal.GetModel(BRA_Code);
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
		public List<Ixtalix.Model.BulletinReportAttachment> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// The first table of the DataSet must carry every column that DataTableToList reads,
			// because a missing column makes the row indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.BulletinReportAttachment> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.BulletinReportAttachment> modelList = new List<Ixtalix.Model.BulletinReportAttachment>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.BulletinReportAttachment model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Every row yields one model here, and none is skipped. A field is set only
					// when the cell is non-null and its text is non-empty. A database null arrives
					// as DBNull, whose ToString() is empty, so that field keeps whatever value the
					// model's constructor gave it.
					model = new Ixtalix.Model.BulletinReportAttachment();
					if(dt.Rows[n]["BRA_Code"] != null && dt.Rows[n]["BRA_Code"].ToString() != "")
					{
						// int.Parse uses the current culture. For example, the text "42" becomes
						// 42, text such as "4.0" throws FormatException, and a value beyond the
						// int range throws OverflowException.
						model.BRA_Code=int.Parse(dt.Rows[n]["BRA_Code"].ToString());
					}
					if(dt.Rows[n]["BPA_Bulletin"] != null && dt.Rows[n]["BPA_Bulletin"].ToString() != "")
					{
						model.BPA_Bulletin=int.Parse(dt.Rows[n]["BPA_Bulletin"].ToString());
					}
					if(dt.Rows[n]["BPA_FileName"] != null && dt.Rows[n]["BPA_FileName"].ToString() != "")
					{
						model.BPA_FileName=dt.Rows[n]["BPA_FileName"].ToString();
					}
					if(dt.Rows[n]["BPA_FilePath"] != null && dt.Rows[n]["BPA_FilePath"].ToString() != "")
					{
						model.BPA_FilePath=dt.Rows[n]["BPA_FilePath"].ToString();
					}
					if(dt.Rows[n]["BPA_FileType"] != null && dt.Rows[n]["BPA_FileType"].ToString() != "")
					{
						model.BPA_FileType=dt.Rows[n]["BPA_FileType"].ToString();
					}
					if(dt.Rows[n]["BPA_FileSize"] != null && dt.Rows[n]["BPA_FileSize"].ToString() != "")
					{
						// BPA_FileSize is copied as text and not parsed, so whatever form the
						// column stores reaches the model unchanged.
						model.BPA_FileSize=dt.Rows[n]["BPA_FileSize"].ToString();
					}
					if(dt.Rows[n]["BPA_FileDesc"] != null && dt.Rows[n]["BPA_FileDesc"].ToString() != "")
					{
						model.BPA_FileDesc=dt.Rows[n]["BPA_FileDesc"].ToString();
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有的数据列表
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
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
        /// <summary>
        /// 通过日报Code删除附件表
        /// </summary>
        public bool DeleteByBulletinID(int BulletinID)
        {
            // Takes the bulletin key as an int, while GetListByBulletinID below takes a string, so
            // callers convert between the two forms themselves.
            return dal.DeleteByBulletinID(BulletinID);
        }
        /// <summary>
        /// 根据日报获取附件列表
        /// </summary>
        public DataSet GetListByBulletinID(string strDoc)
        {
            // The string is passed through as given, and no numeric check is made here.
            return dal.GetListByBulletinID(strDoc);
        }
		#endregion  BasicMethod
	}
}
