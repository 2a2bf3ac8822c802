/*
 * Describes one reminder for a task: the delivery mode (TR_Mode), when it fires, whether and how
 * often it repeats, the template codes for mail and mobile SMS, and the message text for mail, SMS
 * and internal messages. All properties are direct field accessors with no validation, so nothing
 * ties TR_Mode to which content field is filled. MeetingRemind has the same layout, with a meeting
 * code in place of TR_Task.
 */
using System;

namespace Ixtalix.Model
{
    /// <summary>
    /// 任务提醒管理表
    /// </summary>
    [Serializable]
    public class AssignRemind
    {
        public AssignRemind()
        { }
        #region Model
        private int _tr_code;
        private int _tr_task;
        private int _tr_mode;
        /// <summary>
        /// TR_Time is not nullable, so an unset reminder time reads as DateTime.MinValue.
        /// </summary>
        private DateTime _tr_time;
        /// <summary>
        /// The repeat flag is an int, not a bool; only 1 and 0 are listed, and any other value is
        /// stored as given.
        /// </summary>
        private int _tr_isrepeat;
        /// <summary>
        /// The period is a bare int with no unit stated here.
        /// </summary>
        private int _tr_frequency;
        /// <summary>
        /// The template code and the content are separate fields: the code names a template, the
        /// content holds the text itself, and either may be null on its own.
        /// </summary>
        private string _tr_mailcode;
        private string _tr_mobilcode;
        private string _tr_mailcontent;
        private string _tr_smscontent;
        private string _tr_msgcontent;
        /// <summary>
        /// 编码
        /// </summary>
        public int TR_Code
        {
            set { _tr_code = value; }
            get { return _tr_code; }
        }
        /// <summary>
        /// 任务编码
        /// </summary>
        public int TR_Task
        {
            set { _tr_task = value; }
            get { return _tr_task; }
        }
        /// <summary>
        /// 类别（1：邮件提醒 2：内部短信提醒 3：手机短信提醒 4：新事件产生桌面提醒）
        /// </summary>
        public int TR_Mode
        {
            set { _tr_mode = value; }
            get { return _tr_mode; }
        }
        /// <summary>
        /// 提醒时间
        /// </summary>
        public DateTime TR_Time
        {
            set { _tr_time = value; }
            get { return _tr_time; }
        }
        /// <summary>
        /// 是否重复（1：重复 0：不重复）
        /// </summary>
        public int TR_IsRepeat
        {
            set { _tr_isrepeat = value; }
            get { return _tr_isrepeat; }
        }
        /// <summary>
        /// 重复周期
        /// </summary>
        public int TR_Frequency
        {
            set { _tr_frequency = value; }
            get { return _tr_frequency; }
        }
        /// <summary>
        /// 邮件模板
        /// </summary>
        public string TR_MailCode
        {
            set { _tr_mailcode = value; }
            get { return _tr_mailcode; }
        }
        /// <summary>
        /// 手机短信模板
        /// </summary>
        public string TR_MobilCode
        {
            set { _tr_mobilcode = value; }
            get { return _tr_mobilcode; }
        }
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string TR_MailContent
        {
            set { _tr_mailcontent = value; }
            get { return _tr_mailcontent; }
        }
        /// <summary>
        /// 手机短信内容
        /// </summary>
        public string TR_SMSContent
        {
            set { _tr_smscontent = value; }
            get { return _tr_smscontent; }
        }
        /// <summary>
        /// 短消息内容
        /// </summary>
        public string TR_MsgContent
        {
            set { _tr_msgcontent = value; }
            get { return _tr_msgcontent; }
        }
        #endregion Model

    }
}
