/*
 * Describes one menu entry with a name, flag, resource, content and position, held as plain
 * get/set properties with no checks on any of them.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// MenuInfo:实体类
	/// </summary>
	[Serializable]
	public class MenuInfo
	{
		public MenuInfo()
		{}
		#region Model
		private int _mi_code;
		private string _mi_name;
		private string _mi_flag;
		/// <summary>
		/// Nullable, so null marks an entry with no parent value, while MI_Position is a
		/// non-nullable int that reads 0 when unset.
		/// </summary>
		private int? _mi_parent;
		private string _mi_resource;
		private int _mi_position;
		private string _mi_content;
		public int MI_Code
		{
			set{ _mi_code=value;}
			get{return _mi_code;}
		}
		public string MI_Name
		{
			set{ _mi_name=value;}
			get{return _mi_name;}
		}
		public string MI_Flag
		{
			set{ _mi_flag=value;}
			get{return _mi_flag;}
		}
		public int? MI_Parent
		{
			set{ _mi_parent=value;}
			get{return _mi_parent;}
		}
		public string MI_Resource
		{
			set{ _mi_resource=value;}
			get{return _mi_resource;}
		}
		public int MI_Position
		{
			set{ _mi_position=value;}
			get{return _mi_position;}
		}
		public string MI_Content
		{
			set{ _mi_content=value;}
			get{return _mi_content;}
		}
		#endregion Model

	}
}
