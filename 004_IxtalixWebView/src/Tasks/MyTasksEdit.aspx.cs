using System;

namespace Ixtalix.Web.View.Tasks
{
    /// <summary>
    /// 编辑我分配的任务 (MyTasksEdit.aspx[?id=]), 在已分配任务/任务管理的弹出窗口中打开
    /// </summary>
    public partial class MyTasksEdit : TaskCreate
    {
        /// <summary>
        /// The page runs in a popup, so save and return reload the parent page instead of
        /// navigating.
        /// </summary>
        protected override string ReturnUrl()
        {
            return "javascript:parent.location.reload();";
        }
    }
}
