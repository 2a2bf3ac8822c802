using System;
using System.Data;
using System.Collections.Generic;
using Ixtalix.Model;
namespace Ixtalix.BLL
{
	/// <summary>
	/// HandPaperReceiver
	/// </summary>
	public class HandPaperReceiver
	{
		/// <summary>
		/// Each instance owns one DAL object; Add, Update and GetModel forward arguments unchanged.
		/// </summary>
		private readonly Ixtalix.DAL.HandPaperReceiver dal=new Ixtalix.DAL.HandPaperReceiver();
		public HandPaperReceiver()
		{}
		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Ixtalix.Model.HandPaperReceiver model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ixtalix.Model.HandPaperReceiver model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ixtalix.Model.HandPaperReceiver GetModel(int ID)
		{
			// ID is the only key this class accepts.
			return dal.GetModel(ID);
		}
		#endregion  BasicMethod
	}
}
