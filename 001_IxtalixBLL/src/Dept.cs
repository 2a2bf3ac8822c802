/*
 * Business-layer access to department records keyed by DE_DeptID. Most methods forward their
 * arguments unchanged to a private Ixtalix.DAL.Dept object. The three tree queries at the end also
 * pass through as they are, two of them with a parent key given as a string. DataTableToList maps
 * every column itself instead of calling a data-access row mapper. GetModelList depends on it, so
 * the table from the data-access GetList must contain each column it reads.
 */
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	public partial class Dept
	{
		/// <summary>
		/// Created once for each instance of this class and used by every call on that instance.
		/// </summary>
		private readonly Ixtalix.DAL.Dept dal=new Ixtalix.DAL.Dept();
		public Dept()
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
		public bool Exists(int DE_DeptID)
		{
			return dal.Exists(DE_DeptID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Ixtalix.Model.Dept model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.Dept model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DE_DeptID)
		{
			
			return dal.Delete(DE_DeptID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DE_DeptIDlist )
		{
			return dal.DeleteList(DE_DeptIDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.Dept GetModel(int DE_DeptID)
		{
			
			return dal.GetModel(DE_DeptID);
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
		public List<Ixtalix.Model.Dept> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table is converted, and it must carry every column read below,
			// because a missing column makes the row indexer throw.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DATATABLE转换为实体列表
		/// </summary>
		public List<Ixtalix.Model.Dept> DataTableToList(DataTable dt)
		{
			List<Ixtalix.Model.Dept> modelList = new List<Ixtalix.Model.Dept>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Ixtalix.Model.Dept model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row produces one new model, and none is skipped. A field is assigned
					// only when its cell is non-null and has non-empty text. A database null gives
					// DBNull, whose ToString() is empty, so that field keeps the value from the
					// model's constructor.
					model = new Ixtalix.Model.Dept();
					if(dt.Rows[n]["DE_DeptID"] != null && dt.Rows[n]["DE_DeptID"].ToString() != "")
					{
						// int.Parse follows the current culture. For example, "7" becomes 7,
						// non-integer text throws FormatException, and values outside the int
						// range throw OverflowException, which stops the whole conversion.
						model.DE_DeptID=int.Parse(dt.Rows[n]["DE_DeptID"].ToString());
					}
					if(dt.Rows[n]["DE_DeptName"] != null && dt.Rows[n]["DE_DeptName"].ToString() != "")
					{
						model.DE_DeptName=dt.Rows[n]["DE_DeptName"].ToString();
					}
					// DE_ChiefManager and DE_MinorManager are copied as text, with no parsing.
					if(dt.Rows[n]["DE_ChiefManager"] != null && dt.Rows[n]["DE_ChiefManager"].ToString() != "")
					{
						model.DE_ChiefManager=dt.Rows[n]["DE_ChiefManager"].ToString();
					}
					if(dt.Rows[n]["DE_MinorManager"] != null && dt.Rows[n]["DE_MinorManager"].ToString() != "")
					{
						model.DE_MinorManager=dt.Rows[n]["DE_MinorManager"].ToString();
					}
					if(dt.Rows[n]["DE_CompanyID"] != null && dt.Rows[n]["DE_CompanyID"].ToString() != "")
					{
						model.DE_CompanyID=int.Parse(dt.Rows[n]["DE_CompanyID"].ToString());
					}
					// A null DE_ParentDept cell leaves the model's field at its constructor value.
					// Any other text must parse as an int.
					if(dt.Rows[n]["DE_ParentDept"] != null && dt.Rows[n]["DE_ParentDept"].ToString() != "")
					{
						model.DE_ParentDept=int.Parse(dt.Rows[n]["DE_ParentDept"].ToString());
					}
					if(dt.Rows[n]["DE_DeptDesc"] != null && dt.Rows[n]["DE_DeptDesc"].ToString() != "")
					{
						model.DE_DeptDesc=dt.Rows[n]["DE_DeptDesc"].ToString();
					}
					if(dt.Rows[n]["DE_Layer"] != null && dt.Rows[n]["DE_Layer"].ToString() != "")
					{
						model.DE_Layer=int.Parse(dt.Rows[n]["DE_Layer"].ToString());
					}
					// DE_IsLeaf, and DE_IsTemplate below, are read as integers, so their cells
					// must hold integer text. Text such as "True" would throw FormatException
					// here.
					if(dt.Rows[n]["DE_IsLeaf"] != null && dt.Rows[n]["DE_IsLeaf"].ToString() != "")
					{
						model.DE_IsLeaf=int.Parse(dt.Rows[n]["DE_IsLeaf"].ToString());
					}
					if(dt.Rows[n]["DE_Path"] != null && dt.Rows[n]["DE_Path"].ToString() != "")
					{
						// DE_Path is copied as stored, and no splitting or checking is done here.
						model.DE_Path=dt.Rows[n]["DE_Path"].ToString();
					}
					if(dt.Rows[n]["DE_AreaCode"] != null && dt.Rows[n]["DE_AreaCode"].ToString() != "")
					{
						model.DE_AreaCode=dt.Rows[n]["DE_AreaCode"].ToString();
					}
					if(dt.Rows[n]["DE_ProductString"] != null && dt.Rows[n]["DE_ProductString"].ToString() != "")
					{
						model.DE_ProductString=dt.Rows[n]["DE_ProductString"].ToString();
					}
					if(dt.Rows[n]["DE_Type"] != null && dt.Rows[n]["DE_Type"].ToString() != "")
					{
						model.DE_Type=dt.Rows[n]["DE_Type"].ToString();
					}
					if(dt.Rows[n]["DE_IsTemplate"] != null && dt.Rows[n]["DE_IsTemplate"].ToString() != "")
					{
						model.DE_IsTemplate=int.Parse(dt.Rows[n]["DE_IsTemplate"].ToString());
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
			// Passes an empty filter string through this class's GetList overload.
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
        /// 部门-个人树列表
        /// </summary>
        public DataSet GetDeptAndPersonList()
        {
            // Takes no arguments and returns the data-access result directly.
            return dal.GetDeptAndPersonList();
        }
        /// <summary>
        /// 获取部门人员树
        /// * 含父级部门
        /// </summary>
        public DataSet GetDeptAndPersonListByParent(string strParent)
        {
            // The parent key stays a string and is not checked or converted here.
            return dal.GetDeptAndPersonListByParent(strParent);
        }
        /// <summary>
        /// 獲取部門樹
        /// </summary>
        public DataSet GetDeptListByParent(string strParent)
        {
            // Same string parent key as above, but calls a separate data-access query.
            return dal.GetDeptListByParent(strParent);
        }

		#endregion  BasicMethod
	}
}
