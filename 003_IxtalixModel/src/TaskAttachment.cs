/*
 * Holds one file attached to a task: code, task, and file name, path, description, type and size.
 * Properties store values as given.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class TaskAttachment
 {
  public TaskAttachment(){}
  #region Model
  private int _ta_code;
  private int _ta_task;
  private string _ta_filename;
  private string _ta_filepath;
  private string _ta_filedesc;
  private string _ta_filetype;
  /// <summary>
  /// The size is a string, so no unit or numeric format is enforced here.
  /// </summary>
  private string _ta_filesize;
  public int TA_Code
  {
   set{ _ta_code=value;}
   get{return _ta_code;}
  }
  public int TA_Task
  {
   set{ _ta_task=value;}
   get{return _ta_task;}
  }
  public string TA_FileName
  {
   set{ _ta_filename=value;}
   get{return _ta_filename;}
  }
  public string TA_FilePath
  {
   set{ _ta_filepath=value;}
   get{return _ta_filepath;}
  }
  public string TA_FileDesc
  {
   set{ _ta_filedesc=value;}
   get{return _ta_filedesc;}
  }
  public string TA_FileType
  {
   set{ _ta_filetype=value;}
   get{return _ta_filetype;}
  }
  public string TA_FileSize
  {
   set{ _ta_filesize=value;}
   get{return _ta_filesize;}
  }
  #endregion Model

 }
}
