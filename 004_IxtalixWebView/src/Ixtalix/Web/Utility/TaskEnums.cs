namespace Ixtalix.Web.Utility
{
    /// <summary>
    /// 任务状态 (TK_Status / TA_Status)
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// These numbers are stored in TK_Status / TA_Status, so existing values must not change.
        /// </summary>
        TASK_NEW = 0,
        TASK_ACCEPTED = 1,
        TASK_VERIFY = 2,
        TASK_FINISH = 3,
        TASK_MARKED = 4,
        TASK_TIMEOUT = 5,
        TASK_STOP = 6
    }

    /// <summary>
    /// 任务优先级 (TK_Priority)
    /// </summary>
    public enum TaskPrority
    {
        /// <summary>
        /// TaskView turns 1 to 4 into labels, and TaskCreate falls back to TASK_NORMAL (2).
        /// </summary>
        TASK_LOW = 1,
        TASK_NORMAL = 2,
        TASK_IMPORT = 3,
        TASK_URGENT = 4
    }

    /// <summary>
    /// 日程颜色 (CP_ColorID)
    /// </summary>
    public enum ScheduleColor
    {
        COLOR_FINISHED = 1,
        COLOR_UNFINISH = 2,
        COLOR_WHITE = 3,
        COLOR_BLUE = 4,
        COLOR_YELLOW = 5,
        /// <summary>
        /// There is no 6; stored colour ids keep these exact numbers.
        /// </summary>
        COLOR_RED = 7
    }
}
