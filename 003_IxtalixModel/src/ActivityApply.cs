/*
 * Holds an apply record as three integers: a code, a project and a student. Each property stores
 * and returns its field as given, with no checks or conversion.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class ActivityApply
 {
  public ActivityApply(){}
  #region Model
  private int _aa_code;
  private int _aa_project;
  private int _aa_student;
  public int AA_Code
  {
   set{ _aa_code=value;}
   get{return _aa_code;}
  }
  public int AA_Project
  {
   set{ _aa_project=value;}
   get{return _aa_project;}
  }
  public int AA_Student
  {
   set{ _aa_student=value;}
   get{return _aa_student;}
  }
  #endregion Model

 }
}
