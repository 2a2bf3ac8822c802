/*
 * Records how one person carried out one task in three stages: the person's own status, dates,
 * work time, percent done and notes; then a superior's view of the same measures with a quality
 * grade; then a final evaluation with grade, evaluator and date. Each property only reads or
 * writes its private field, so nothing checks the coded ranges in the summaries or keeps the
 * person's values and the leader's values consistent. Fields that are always filled use plain int
 * and DateTime. Anything that may come later, such as the leader and evaluation data, is nullable,
 * so "not given yet" is null rather than 0.
 */
using System;

namespace Ixtalix.Model
{
    /// <summary>
    /// 工作计划完成情况
    /// </summary>
    [Serializable]
    public class AssignAccomplish
    {
        /// <summary>
        /// The constructor sets nothing: every int starts at 0, both dates at DateTime.MinValue,
        /// and every nullable and string at null.
        /// </summary>
        public AssignAccomplish()
        { }
        #region Model
        private int _ta_code;
        private int _ta_task;
        private int _ta_person;
        /// <summary>
        /// TA_Status is a plain int, so a value outside the 1 to 3 listed in the summary is stored
        /// unchanged.
        /// </summary>
        private int _ta_status;
        private DateTime _ta_startdate;
        /// <summary>
        /// The end date is not nullable, so an unset end reads as DateTime.MinValue rather than
        /// null, and callers must treat that value as "not finished".
        /// </summary>
        private DateTime _ta_enddate;
        /// <summary>
        /// Work time and its unit are separate fields, so the number means nothing without its
        /// unit. For example, 2 with unit 2 is two hours, and 2 with unit 1 is two days; converting
        /// between units is left to callers.
        /// </summary>
        private decimal? _ta_worktime;
        private int? _ta_worktimeunit;
        /// <summary>
        /// Completion is a nullable decimal; no scale such as 0 to 1 or 0 to 100 is set here.
        /// </summary>
        private decimal? _ta_precent;
        private string _ta_content;
        private int? _ta_leaderstatus;
        private decimal? _ta_leaderworktime;
        private int? _ta_leaderworktimeunit;
        private decimal? _ta_leaderprecent;
        /// <summary>
        /// The listed quality codes start at 2, so 0 and 1 fall outside the scale, and null means
        /// no grade was given.
        /// </summary>
        private int? _ta_leaderquality;
        private string _ta_leaderqualitymemo;
        private string _ta_evaluation;
        /// <summary>
        /// Grade, evaluator and evaluation date are each nullable and set on their own; nothing
        /// here forces all three to be present together.
        /// </summary>
        private int? _ta_evaluationgrade;
        private int? _ta_evaluater;
        private DateTime? _ta_evaluatedate;
        /// <summary>
        /// 编码
        /// </summary>
        public int TA_Code
        {
            set { _ta_code = value; }
            get { return _ta_code; }
        }
        /// <summary>
        /// 任务
        /// </summary>
        public int TA_Task
        {
            set { _ta_task = value; }
            get { return _ta_task; }
        }
        /// <summary>
        /// 执行人
        /// </summary>
        public int TA_Person
        {
            set { _ta_person = value; }
            get { return _ta_person; }
        }
        /// <summary>
        /// 状态（1：未开始 2： 进行中 3：已完成）
        /// </summary>
        public int TA_Status
        {
            set { _ta_status = value; }
            get { return _ta_status; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime TA_StartDate
        {
            set { _ta_startdate = value; }
            get { return _ta_startdate; }
        }
        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime TA_EndDate
        {
            set { _ta_enddate = value; }
            get { return _ta_enddate; }
        }
        /// <summary>
        /// 实际工时
        /// </summary>
        public decimal? TA_WorkTime
        {
            set { _ta_worktime = value; }
            get { return _ta_worktime; }
        }
        /// <summary>
        /// 实际工时单位（1：天 2：小时 3：分钟)
        /// </summary>
        public int? TA_WorkTimeUnit
        {
            set { _ta_worktimeunit = value; }
            get { return _ta_worktimeunit; }
        }
        /// <summary>
        /// 完成度
        /// </summary>
        public decimal? TA_Precent
        {
            set { _ta_precent = value; }
            get { return _ta_precent; }
        }
        /// <summary>
        /// 完成情况
        /// </summary>
        public string TA_Content
        {
            set { _ta_content = value; }
            get { return _ta_content; }
        }
        /// <summary>
        /// 上级状态评价
        /// </summary>
        public int? TA_LeaderStatus
        {
            set { _ta_leaderstatus = value; }
            get { return _ta_leaderstatus; }
        }
        /// <summary>
        /// 上级评价工时
        /// </summary>
        public decimal? TA_LeaderWorkTime
        {
            set { _ta_leaderworktime = value; }
            get { return _ta_leaderworktime; }
        }
        /// <summary>
        /// 上级评价工时单位（1：天 2：小时 3：分钟）
        /// </summary>
        public int? TA_LeaderWorkTimeUnit
        {
            set { _ta_leaderworktimeunit = value; }
            get { return _ta_leaderworktimeunit; }
        }
        /// <summary>
        /// 上级评价完成度
        /// </summary>
        public decimal? TA_LeaderPrecent
        {
            set { _ta_leaderprecent = value; }
            get { return _ta_leaderprecent; }
        }
        /// <summary>
        /// 上级评价基本任务质量评价(2:：非常满意 3：满意 4：一般 5：不满意 6：非常不满意)
        /// </summary>
        public int? TA_LeaderQuality
        {
            set { _ta_leaderquality = value; }
            get { return _ta_leaderquality; }
        }
        /// <summary>
        /// 上级评价质量评价备注
        /// </summary>
        public string TA_LeaderQualityMemo
        {
            set { _ta_leaderqualitymemo = value; }
            get { return _ta_leaderqualitymemo; }
        }
        /// <summary>
        /// 计评价（备注）
        /// </summary>
        public string TA_Evaluation
        {
            set { _ta_evaluation = value; }
            get { return _ta_evaluation; }
        }
        /// <summary>
        /// 仲裁结果
        /// </summary>
        public int? TA_EvaluationGrade
        {
            set { _ta_evaluationgrade = value; }
            get { return _ta_evaluationgrade; }
        }
        /// <summary>
        /// 仲裁人（最高领导）
        /// </summary>
        public int? TA_Evaluater
        {
            set { _ta_evaluater = value; }
            get { return _ta_evaluater; }
        }
        /// <summary>
        /// 评价时间
        /// </summary>
        public DateTime? TA_EvaluateDate
        {
            set { _ta_evaluatedate = value; }
            get { return _ta_evaluatedate; }
        }
        #endregion Model

    }
}
