/*
 * Describes one file attached to the record named by AA_Article, through name, path, type, size
 * and description strings, each stored exactly as assigned.
 */
using System;

namespace Ixtalix.Model
{
	/// <summary>
	/// ArticleAttach:实体类
	/// </summary>
	[Serializable]
	public class ArticleAttach
	{
		public ArticleAttach()
		{}
		#region Model
		private int _aa_code;
		private int _aa_article;
		private string _aa_filename;
		private string _aa_filepath;
		private string _aa_filetype;
		/// <summary>
		/// The size is a string, not a number, so nothing here parses it or guarantees it is
		/// numeric; callers doing arithmetic on it must convert it themselves.
		/// </summary>
		private string _aa_filesize;
		private string _aa_filedesc;
		public int AA_Code
		{
			set{ _aa_code=value;}
			get{return _aa_code;}
		}
		public int AA_Article
		{
			set{ _aa_article=value;}
			get{return _aa_article;}
		}
		public string AA_FileName
		{
			set{ _aa_filename=value;}
			get{return _aa_filename;}
		}
		public string AA_FilePath
		{
			set{ _aa_filepath=value;}
			get{return _aa_filepath;}
		}
		public string AA_FileType
		{
			set{ _aa_filetype=value;}
			get{return _aa_filetype;}
		}
		public string AA_FileSize
		{
			set{ _aa_filesize=value;}
			get{return _aa_filesize;}
		}
		public string AA_FileDesc
		{
			set{ _aa_filedesc=value;}
			get{return _aa_filedesc;}
		}
		#endregion Model

	}
}
