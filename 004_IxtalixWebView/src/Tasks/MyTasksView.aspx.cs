using System;

namespace Ixtalix.Web.View.Tasks
{
    /// <summary>
    /// 查看任务 (MyTasksView.aspx?id=), 在任务管理的弹出窗口中打开
    /// </summary>
    public partial class MyTasksView : TaskView
    {
    }
}
