/*
 * Records one logged operation: a numeric code, an optional time and user, the object and parent
 * object names, an event text and a SQL text, each held as given.
 */
using System;
namespace Ixtalix.Model
{
	/// <summary>
	/// 实体类OperateLog 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class OperateLog
	{
		public OperateLog()
		{}
		#region Model
		private int _ol_code;
		/// <summary>
		/// Time and user are nullable, so a log entry can exist with neither set; readers must test
		/// HasValue before using them.
		/// </summary>
		private DateTime? _ol_date;
		private int? _ol_user;
		private string _ol_objectname;
		private string _ol_parentobjectname;
		private string _ol_event;
		private string _ol_sql;
		public int OL_Code
		{
			set{ _ol_code=value;}
			get{return _ol_code;}
		}
		public DateTime? OL_Date
		{
			set{ _ol_date=value;}
			get{return _ol_date;}
		}
		public int? OL_User
		{
			set{ _ol_user=value;}
			get{return _ol_user;}
		}
		public string OL_ObjectName
		{
			set{ _ol_objectname=value;}
			get{return _ol_objectname;}
		}
		public string OL_ParentObjectName
		{
			set{ _ol_parentobjectname=value;}
			get{return _ol_parentobjectname;}
		}
		public string OL_Event
		{
			set{ _ol_event=value;}
			get{return _ol_event;}
		}
		public string OL_SQL
		{
			set{ _ol_sql=value;}
			get{return _ol_sql;}
		}
		#endregion Model

	}
}
