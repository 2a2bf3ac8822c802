/*
 * Holds one document folder: code, optional parent, name, order, type, memo, global flag, creator
 * and creation date. Properties store values without checks.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class DocFolder
 {
  public DocFolder(){}
  #region Model
  private int _df_code;
  /// <summary>
  /// Nullable parent, so an instance may have no parent code.
  /// </summary>
  private int? _df_parent;
  private string _df_name;
  private int _df_order;
  private int _df_type;
  private string _df_memo;
  private int _df_global;
  private int _df_creator;
  /// <summary>
  /// Non-nullable, so an unset creation date reads DateTime.MinValue.
  /// </summary>
  private DateTime _df_createdate;
  public int DF_Code
  {
   set{ _df_code=value;}
   get{return _df_code;}
  }
  public int? DF_Parent
  {
   set{ _df_parent=value;}
   get{return _df_parent;}
  }
  public string DF_Name
  {
   set{ _df_name=value;}
   get{return _df_name;}
  }
  public int DF_Order
  {
   set{ _df_order=value;}
   get{return _df_order;}
  }
  public int DF_Type
  {
   set{ _df_type=value;}
   get{return _df_type;}
  }
  public string DF_Memo
  {
   set{ _df_memo=value;}
   get{return _df_memo;}
  }
  public int DF_Global
  {
   set{ _df_global=value;}
   get{return _df_global;}
  }
  public int DF_Creator
  {
   set{ _df_creator=value;}
   get{return _df_creator;}
  }
  public DateTime DF_CreateDate
  {
   set{ _df_createdate=value;}
   get{return _df_createdate;}
  }
  #endregion Model

 }
}
