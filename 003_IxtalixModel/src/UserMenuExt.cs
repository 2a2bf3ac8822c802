/*
 * Holds one per-user menu entry: code, user, menu, a permission string and an optional exclude
 * value. Properties store values as given.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class UserMenuExt
 {
  public UserMenuExt() { }
  #region Model
  private int _ume_code;
  private int _ume_user;
  private int _ume_menu;
  private string _ume_permission;
  /// <summary>
  /// Nullable, so null is kept distinct from 0. Any interpretation of the value happens outside
  /// this class.
  /// </summary>
  private int? _ume_exclude;
  public int UME_Code
  {
   set { _ume_code = value; }
   get { return _ume_code; }
  }
  public int UME_User
  {
   set { _ume_user = value; }
   get { return _ume_user; }
  }
  public int UME_Menu
  {
   set { _ume_menu = value; }
   get { return _ume_menu; }
  }
  public string UME_Permission
  {
   set { _ume_permission = value; }
   get { return _ume_permission; }
  }
  public int? UME_Exclude
  {
   set { _ume_exclude = value; }
   get { return _ume_exclude; }
  }
  #endregion Model

 }
}
