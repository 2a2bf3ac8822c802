/*
 * Business logic for person records, layered over the data-access Person class. Most methods pass
 * their arguments straight to one DAL instance and return its result unchanged. GetModelList and
 * GetModelListByPage take a DataSet from the DAL and hand its first table to DataTableToList,
 * which builds Person model objects from the rows. GetUserMenuIDList reads menu-permission rows
 * and keeps them in a dictionary, and GetValidUserCount subtracts a fixed offset from the DAL's
 * count. Filter, order and paging arguments are not checked here; they reach the DAL exactly as
 * the caller gave them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
    /// <summary>
    /// 业务逻辑类Person 的摘要说明。
    /// </summary>
    public class Person
    {
        /// <summary>
        /// Each BLL Person creates its own DAL instance when it is constructed, and every method in
        /// this class reaches the data only through this field.
        /// </summary>
        private readonly Ixtalix.DAL.Person dal = new Ixtalix.DAL.Person();
        public Person()
        { }
        #region  BasicMethod
        /// <summary>
        /// 得到序号最大Id
        /// </summary>
        public int GetMaxId()
        {
            // Nothing is cached, so each call asks the DAL again for the current maximum.
            return dal.GetMaxId();
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int PS_Code)
        {
            // Looks up a record by its PS_Code key, leaving the test to the DAL.
            return dal.Exists(PS_Code);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Ixtalix.Model.Person model)
        {
            // The int returned is whatever the DAL's insert returns. The model is not validated
            // first, so a null or partly filled model reaches the DAL unchanged.
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Ixtalix.Model.Person model)
        {
            // The boolean comes from the DAL, and this layer adds no checks before the update.
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int PS_Code)
        {

            // Deletes a single record by its PS_Code key through the DAL.
            return dal.Delete(PS_Code);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string PS_Codelist)
        {
            // The code list is one string passed through untouched, so the format it must have is
            // whatever the DAL expects.
            return dal.DeleteList(PS_Codelist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Ixtalix.Model.Person GetModel(int PS_Code)
        {

            // Whatever the DAL returns for an unknown PS_Code is returned here as well.
            return dal.GetModel(PS_Code);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // The DAL receives strWhere as its filter. GetAllList passes an empty string through
            // this overload to ask for every row.
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // A top-N variant: Top limits how many rows come back, and filedOrder carries the
            // ordering, both passed through as given.
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Ixtalix.Model.Person> GetModelList(string strWhere)
        {
            // Only the first table of the DataSet is turned into models; any other tables are
            // ignored.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 从DataTable中获取泛型列表
        /// </summary>
        public List<Ixtalix.Model.Person> DataTableToList(DataTable dt)
        {
            // Builds one model per row, in row order. A table with zero rows gives an empty list,
            // not null.
            List<Ixtalix.Model.Person> modelList = new List<Ixtalix.Model.Person>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Ixtalix.Model.Person model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Ixtalix.Model.Person();
                    // A column is copied only when its cell is not null and does not render as an
                    // empty string. DBNull.Value.ToString() is "", so database NULLs leave the
                    // model's default value in place. Each named column must exist in the table,
                    // or the row indexer throws.
                    if (dt.Rows[n]["PS_Code"] != null && dt.Rows[n]["PS_Code"].ToString() != "")
                    {
                        // Numeric columns go through their text form, so a cell holding 42 becomes
                        // "42" and then 42. Text that is not a valid int throws FormatException
                        // and stops the whole conversion.
                        model.PS_Code = int.Parse(dt.Rows[n]["PS_Code"].ToString());
                    }
                    if (dt.Rows[n]["PS_Name"] != null && dt.Rows[n]["PS_Name"].ToString() != "")
                    {
                        model.PS_Name = dt.Rows[n]["PS_Name"].ToString();
                    }
                    if (dt.Rows[n]["PS_User"] != null && dt.Rows[n]["PS_User"].ToString() != "")
                    {
                        model.PS_User = dt.Rows[n]["PS_User"].ToString();
                    }
                    if (dt.Rows[n]["PS_Password"] != null && dt.Rows[n]["PS_Password"].ToString() != "")
                    {
                        model.PS_Password = dt.Rows[n]["PS_Password"].ToString();
                    }
                    if (dt.Rows[n]["PS_Sex"] != null && dt.Rows[n]["PS_Sex"].ToString() != "")
                    {
                        model.PS_Sex = int.Parse(dt.Rows[n]["PS_Sex"].ToString());
                    }
                    if (dt.Rows[n]["PS_Birth"] != null && dt.Rows[n]["PS_Birth"].ToString() != "")
                    {
                        // Date cells are turned into text and parsed back with DateTime.Parse,
                        // both in the current culture, so the two steps read the same format.
                        model.PS_Birth = DateTime.Parse(dt.Rows[n]["PS_Birth"].ToString());
                    }
                    if (dt.Rows[n]["PS_Photo"] != null && dt.Rows[n]["PS_Photo"].ToString() != "")
                    {
                        model.PS_Photo = dt.Rows[n]["PS_Photo"].ToString();
                    }
                    if (dt.Rows[n]["PS_Type"] != null && dt.Rows[n]["PS_Type"].ToString() != "")
                    {
                        // Like the other int columns, PS_Type keeps the model's default when the
                        // cell is NULL.
                        model.PS_Type = int.Parse(dt.Rows[n]["PS_Type"].ToString());
                    }
                    if (dt.Rows[n]["PS_Position"] != null && dt.Rows[n]["PS_Position"].ToString() != "")
                    {
                        model.PS_Position = dt.Rows[n]["PS_Position"].ToString();
                    }
                    if (dt.Rows[n]["PS_EmployeeNo"] != null && dt.Rows[n]["PS_EmployeeNo"].ToString() != "")
                    {
                        model.PS_EmployeeNo = dt.Rows[n]["PS_EmployeeNo"].ToString();
                    }
                    if (dt.Rows[n]["PS_Telephone1"] != null && dt.Rows[n]["PS_Telephone1"].ToString() != "")
                    {
                        model.PS_Telephone1 = dt.Rows[n]["PS_Telephone1"].ToString();
                    }
                    if (dt.Rows[n]["PS_Telephone2"] != null && dt.Rows[n]["PS_Telephone2"].ToString() != "")
                    {
                        model.PS_Telephone2 = dt.Rows[n]["PS_Telephone2"].ToString();
                    }
                    if (dt.Rows[n]["PS_Telephone3"] != null && dt.Rows[n]["PS_Telephone3"].ToString() != "")
                    {
                        model.PS_Telephone3 = dt.Rows[n]["PS_Telephone3"].ToString();
                    }
                    if (dt.Rows[n]["PS_EMail"] != null && dt.Rows[n]["PS_EMail"].ToString() != "")
                    {
                        model.PS_EMail = dt.Rows[n]["PS_EMail"].ToString();
                    }
                    if (dt.Rows[n]["PS_QQ"] != null && dt.Rows[n]["PS_QQ"].ToString() != "")
                    {
                        model.PS_QQ = dt.Rows[n]["PS_QQ"].ToString();
                    }
                    if (dt.Rows[n]["PS_MSN"] != null && dt.Rows[n]["PS_MSN"].ToString() != "")
                    {
                        model.PS_MSN = dt.Rows[n]["PS_MSN"].ToString();
                    }
                    if (dt.Rows[n]["PS_AreaAddressCode"] != null && dt.Rows[n]["PS_AreaAddressCode"].ToString() != "")
                    {
                        model.PS_AreaAddressCode = dt.Rows[n]["PS_AreaAddressCode"].ToString();
                    }
                    if (dt.Rows[n]["PS_AreaAddress"] != null && dt.Rows[n]["PS_AreaAddress"].ToString() != "")
                    {
                        model.PS_AreaAddress = dt.Rows[n]["PS_AreaAddress"].ToString();
                    }
                    if (dt.Rows[n]["PS_RegPermanentPlace"] != null && dt.Rows[n]["PS_RegPermanentPlace"].ToString() != "")
                    {
                        model.PS_RegPermanentPlace = dt.Rows[n]["PS_RegPermanentPlace"].ToString();
                    }
                    if (dt.Rows[n]["PS_BirthPlace"] != null && dt.Rows[n]["PS_BirthPlace"].ToString() != "")
                    {
                        model.PS_BirthPlace = dt.Rows[n]["PS_BirthPlace"].ToString();
                    }
                    if (dt.Rows[n]["PS_Interest"] != null && dt.Rows[n]["PS_Interest"].ToString() != "")
                    {
                        model.PS_Interest = dt.Rows[n]["PS_Interest"].ToString();
                    }
                    if (dt.Rows[n]["PS_EntryDate"] != null && dt.Rows[n]["PS_EntryDate"].ToString() != "")
                    {
                        // PS_EntryDate, PS_ResignDate, PS_LastLogonTime and PS_FailTime all use
                        // the same text round trip; a NULL cell leaves the model's default.
                        model.PS_EntryDate = DateTime.Parse(dt.Rows[n]["PS_EntryDate"].ToString());
                    }
                    if (dt.Rows[n]["PS_ResignDate"] != null && dt.Rows[n]["PS_ResignDate"].ToString() != "")
                    {
                        model.PS_ResignDate = DateTime.Parse(dt.Rows[n]["PS_ResignDate"].ToString());
                    }
                    if (dt.Rows[n]["PS_IsOnJob"] != null && dt.Rows[n]["PS_IsOnJob"].ToString() != "")
                    {
                        // PS_IsOnJob, PS_Lock, PS_Dept and PS_IsAdmin are read as plain ints. This
                        // method gives no meaning to their values.
                        model.PS_IsOnJob = int.Parse(dt.Rows[n]["PS_IsOnJob"].ToString());
                    }
                    if (dt.Rows[n]["PS_Lock"] != null && dt.Rows[n]["PS_Lock"].ToString() != "")
                    {
                        model.PS_Lock = int.Parse(dt.Rows[n]["PS_Lock"].ToString());
                    }
                    if (dt.Rows[n]["PS_Dept"] != null && dt.Rows[n]["PS_Dept"].ToString() != "")
                    {
                        model.PS_Dept = int.Parse(dt.Rows[n]["PS_Dept"].ToString());
                    }
                    if (dt.Rows[n]["PS_IsAdmin"] != null && dt.Rows[n]["PS_IsAdmin"].ToString() != "")
                    {
                        model.PS_IsAdmin = int.Parse(dt.Rows[n]["PS_IsAdmin"].ToString());
                    }
                    if (dt.Rows[n]["PS_CertBind"] != null && dt.Rows[n]["PS_CertBind"].ToString() != "")
                    {
                        model.PS_CertBind = dt.Rows[n]["PS_CertBind"].ToString();
                    }
                    if (dt.Rows[n]["PS_LastLogonTime"] != null && dt.Rows[n]["PS_LastLogonTime"].ToString() != "")
                    {
                        model.PS_LastLogonTime = DateTime.Parse(dt.Rows[n]["PS_LastLogonTime"].ToString());
                    }
                    if (dt.Rows[n]["PS_LastLogonAddr"] != null && dt.Rows[n]["PS_LastLogonAddr"].ToString() != "")
                    {
                        model.PS_LastLogonAddr = dt.Rows[n]["PS_LastLogonAddr"].ToString();
                    }
                    if (dt.Rows[n]["PS_IPAddress"] != null && dt.Rows[n]["PS_IPAddress"].ToString() != "")
                    {
                        model.PS_IPAddress = dt.Rows[n]["PS_IPAddress"].ToString();
                    }
                    if (dt.Rows[n]["PS_MAC"] != null && dt.Rows[n]["PS_MAC"].ToString() != "")
                    {
                        model.PS_MAC = dt.Rows[n]["PS_MAC"].ToString();
                    }
                    if (dt.Rows[n]["PS_ComputerName"] != null && dt.Rows[n]["PS_ComputerName"].ToString() != "")
                    {
                        model.PS_ComputerName = dt.Rows[n]["PS_ComputerName"].ToString();
                    }
                    if (dt.Rows[n]["PS_MobileCode"] != null && dt.Rows[n]["PS_MobileCode"].ToString() != "")
                    {
                        model.PS_MobileCode = dt.Rows[n]["PS_MobileCode"].ToString();
                    }
                    if (dt.Rows[n]["PS_TryFails"] != null && dt.Rows[n]["PS_TryFails"].ToString() != "")
                    {
                        // PS_TryFails is read like any other int column; no counting or reset
                        // happens in this layer.
                        model.PS_TryFails = int.Parse(dt.Rows[n]["PS_TryFails"].ToString());
                    }
                    if (dt.Rows[n]["PS_FailTime"] != null && dt.Rows[n]["PS_FailTime"].ToString() != "")
                    {
                        model.PS_FailTime = DateTime.Parse(dt.Rows[n]["PS_FailTime"].ToString());
                    }
                    if (dt.Rows[n]["PS_Memo"] != null && dt.Rows[n]["PS_Memo"].ToString() != "")
                    {
                        model.PS_Memo = dt.Rows[n]["PS_Memo"].ToString();
                    }

                    // The model is added even if every cell was empty, so the list always has
                    // exactly one entry per row.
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
            // Uses this class's own GetList overload with an empty filter, so the result is the
            // same as dal.GetList("").
            return GetList("");
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // The DAL counts the rows that match strWhere, using the same filter form as GetList.
            return dal.GetRecordCount(strWhere);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex and endIndex reach the DAL unchanged, so whether the range includes its
            // ends is decided there.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 根据用户名查找用户
        /// </summary>
        public Model.Person GetModelByUserName(string UserName)
        {
            // Looks up a person by user name, leaving the match and the not-found result to the
            // DAL.
            return dal.GetModelByUserName(UserName);
        }

        /// <summary>
        /// 查询拥有权限的菜单
        /// </summary>
        public Dictionary<string, string> GetUserMenuIDList(string strUser)
        {
            // Each returned row is expected to hold MI_Flag and RM_Permission columns. Only the
            // first table of the DataSet is read.
            DataSet ds = dal.GetUserMenuID(strUser);
            Dictionary<string, string> ms = new Dictionary<string, string>();
            int rowsCount = ds.Tables[0].Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    // Both values start empty, so a NULL or missing cell gives an empty flag or
                    // permission for that row.
                    string miFlag = "";
                    string rmPermission = "";
                    if (ds.Tables[0].Rows[n]["MI_Flag"] != null && ds.Tables[0].Rows[n]["MI_Flag"].ToString() != "")
                    {
                        miFlag = ds.Tables[0].Rows[n]["MI_Flag"].ToString();
                    }
                    if (ds.Tables[0].Rows[n]["RM_Permission"] != null && ds.Tables[0].Rows[n]["RM_Permission"].ToString() != "")
                    {
                        rmPermission = ds.Tables[0].Rows[n]["RM_Permission"].ToString();
                    }
                    // A row is kept only when its permission is non-empty and does not start with
                    // "0". For example, "1010" is kept under its MI_Flag key, while "0111" and ""
                    // are skipped.
                    if (rmPermission.Length > 0 && rmPermission.Substring(0, 1) != "0")
                    {                       
                        // Dictionary.Add throws ArgumentException if two kept rows have the same
                        // MI_Flag, and that includes two rows whose flag is empty.
                        ms.Add(miFlag, rmPermission);
                    }
                }
            }
            return ms;
        }

        /// <summary>
        ///  分页获取数据列表
        /// </summary>
        public List<Ixtalix.Model.Person> GetModelListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Works like GetModelList, except the rows come from the DAL's paged query.
            DataSet ds = dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得个人详细信息数据列表（分页）
        /// </summary>
        public DataSet GetPersonDetailListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Returns the DAL's DataSet as it is. Detail rows are not turned into models, so
            // callers read the columns themselves.
            return dal.GetPersonDetailListByPage(strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>
        /// 获得个人详细信息数据列表（不分页）
        /// </summary>
        public DataSet GetPersonDetailList(string strWhere)
        {
            // The unpaged form of the detail query, with strWhere passed through.
            return dal.GetPersonDetailList(strWhere);
        }

        /// <summary>
        /// 获得部门人员树型列表数据
        /// </summary>
        public DataSet GetDeptEmployeeTreeList(string strUser)
        {
            // The DAL builds the department and employee rows for strUser. Nothing is shaped into
            // a tree here.
            return dal.GetDeptEmployeeTreeList(strUser);
        }
        /// <summary>
        /// 得到人员数量
        /// </summary>
        /// <returns></returns>
        public int GetValidUserCount()
        {
            // Subtracts 1 and then 100 from the DAL's count; a count of 150 becomes 149 and then
            // 49. Any count below 101 gives a negative result.
            int num = dal.GetValidUserCount() - 1;
            num = (num - 100);
            return num;
        }

        /// <summary>
        /// 得到指派的人
        /// </summary>
        /// <returns></returns>
        public DataSet GetPersonDetailByID(string strWhere, string  orderby, int startIndex, int endIndex, string strDeptID)
        {
            // Like the other paged calls, but strDeptID is also passed to the DAL as given.
            return dal.GetPersonDetailByID(strWhere, orderby, startIndex, endIndex, strDeptID);
        }

        /// <summary>
        /// 得到业务员列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetListByCondition(string strWhere)
        {
            // The DAL receives strWhere as given and returns its DataSet unchanged.
            return dal.GetListByCondition(strWhere);
        }
        #endregion
    }
}
