/*
 * Holds one department: id, name, optional chief and minor managers, owning company, optional
 * parent, description, layer, leaf flag and path. Properties store values as given.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class CustomerDept
 {
  public CustomerDept(){}
  #region Model
  private int _de_deptid;
  private string _de_deptname;
  private int? _de_chiefmanager;
  private int? _de_minormanager;
  private int _de_companyid;
  /// <summary>
  /// Parent, layer, leaf flag and path together describe tree position. This class never derives
  /// one from another, so callers must keep them consistent, for example layer against the depth
  /// implied by the parent chain.
  /// </summary>
  private int? _de_parentdept;
  private string _de_deptdesc;
  private int? _de_layer;
  private int? _de_isleaf;
  private string _de_path;
  public int DE_DeptID
  {
   set{ _de_deptid=value;}
   get{return _de_deptid;}
  }
  public string DE_DeptName
  {
   set{ _de_deptname=value;}
   get{return _de_deptname;}
  }
  public int? DE_ChiefManager
  {
   set{ _de_chiefmanager=value;}
   get{return _de_chiefmanager;}
  }
  public int? DE_MinorManager
  {
   set{ _de_minormanager=value;}
   get{return _de_minormanager;}
  }
  public int DE_CompanyID
  {
   set{ _de_companyid=value;}
   get{return _de_companyid;}
  }
  public int? DE_ParentDept
  {
   set{ _de_parentdept=value;}
   get{return _de_parentdept;}
  }
  public string DE_DeptDesc
  {
   set{ _de_deptdesc=value;}
   get{return _de_deptdesc;}
  }
  public int? DE_Layer
  {
   set{ _de_layer=value;}
   get{return _de_layer;}
  }
  public int? DE_IsLeaf
  {
   set{ _de_isleaf=value;}
   get{return _de_isleaf;}
  }
  public string DE_Path
  {
   set{ _de_path=value;}
   get{return _de_path;}
  }
  #endregion Model

 }
}
