/*
 * Pairs a task with a person under its own code, as three integers. The properties only read and
 * write their fields.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class AssignCooperator
 {
  public AssignCooperator(){}
  #region Model
  private int _tc_code;
  private int _tc_task;
  private int _tc_person;
  public int TC_Code
  {
   set{ _tc_code=value;}
   get{return _tc_code;}
  }
  public int TC_Task
  {
   set{ _tc_task=value;}
   get{return _tc_task;}
  }
  public int TC_Person
  {
   set{ _tc_person=value;}
   get{return _tc_person;}
  }
  #endregion Model

 }
}
