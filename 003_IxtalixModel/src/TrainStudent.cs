/*
 * Links a lesson to a student under its own code, as three integers. Properties only read and
 * write their fields.
 */
using System;

namespace Ixtalix.Model
{
 [Serializable]
 public class TrainStudent
 {
  public TrainStudent(){}
  #region Model
  private int _ts_code;
  private int _ts_lesson;
  private int _ts_student;
  public int TS_Code
  {
   set{ _ts_code=value;}
   get{return _ts_code;}
  }
  public int TS_Lesson
  {
   set{ _ts_lesson=value;}
   get{return _ts_lesson;}
  }
  public int TS_Student
  {
   set{ _ts_student=value;}
   get{return _ts_student;}
  }
  #endregion Model

 }
}
