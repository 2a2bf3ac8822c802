/*
 * Holds one product-range entry as four integers: code, user, org and product. Each property is a
 * plain get/set with no checks.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class OrgProductRange
 {
  public OrgProductRange(){}
  #region Model
  private int _orp_code;
  private int _orp_user;
  private int _orp_org;
  private int _orp_product;
  public int ORP_Code
  {
   set{ _orp_code=value;}
   get{return _orp_code;}
  }
  public int ORP_User
  {
   set{ _orp_user=value;}
   get{return _orp_user;}
  }
  public int ORP_Org
  {
   set{ _orp_org=value;}
   get{return _orp_org;}
  }
  public int ORP_Product
  {
   set{ _orp_product=value;}
   get{return _orp_product;}
  }
  #endregion Model

 }
}
