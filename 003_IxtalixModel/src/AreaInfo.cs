using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// 地区
	/// </summary>
	[Serializable]
	public class AreaInfo
	{
		public AreaInfo()
		{}
		#region Model
		/// <summary>
		/// Every field is a string, including the codes and the layer, so comparing them orders
		/// text, not numbers.
		/// </summary>
		private string _ai_code;
		private string _ai_name;
		/// <summary>
		/// Regions form a tree through the parent code.
		/// </summary>
		private string _ai_parentcode;
		private string _ai_zip;
		/// <summary>
		/// Type codes count downward with depth: 4 is country, 3 province, 2 city and 1 district.
		/// </summary>
		private string _ai_tp;
		private string _ai_nationcode;
		private string _ai_layer;
		private string _ai_layerdesc;
		/// <summary>
		/// 行政区代码
		/// </summary>
		public string AI_Code
		{
			set{ _ai_code=value;}
			get{return _ai_code;}
		}
		/// <summary>
		/// 行政区名称
		/// </summary>
		public string AI_Name
		{
			set{ _ai_name=value;}
			get{return _ai_name;}
		}
		/// <summary>
		/// 上级行政区代码
		/// </summary>
		public string AI_ParentCode
		{
			set{ _ai_parentcode=value;}
			get{return _ai_parentcode;}
		}
		/// <summary>
		/// 邮政编码
		/// </summary>
		public string AI_Zip
		{
			set{ _ai_zip=value;}
			get{return _ai_zip;}
		}
		/// <summary>
		/// 区类型（4：国家 3：省/直辖市 2：市/自治州/地区 1：区县）
		/// </summary>
		public string AI_TP
		{
			set{ _ai_tp=value;}
			get{return _ai_tp;}
		}
		/// <summary>
		/// 国家码
		/// </summary>
		public string AI_NationCode
		{
			set{ _ai_nationcode=value;}
			get{return _ai_nationcode;}
		}
		/// <summary>
		/// 层
		/// </summary>
		public string AI_Layer
		{
			set{ _ai_layer=value;}
			get{return _ai_layer;}
		}
		/// <summary>
		/// 层级动态
		/// </summary>
		public string AI_LayerDesc
		{
			set{ _ai_layerdesc=value;}
			get{return _ai_layerdesc;}
		}
		#endregion Model

	}
}
