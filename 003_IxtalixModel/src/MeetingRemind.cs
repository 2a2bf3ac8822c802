/*
 * Describes one reminder for the meeting identified by MR_Meeting: delivery mode, firing time,
 * repeat flag and period, template codes for mail and mobile SMS, and the text for mail, SMS and
 * internal messages. Its layout matches AssignRemind field for field, with the meeting code in
 * place of a task code. Every property reads or writes its private field with no checks.
 */
using System;

namespace Ixtalix.Model
{
    /// <summary>
    /// 提醒类
    /// </summary>
    [Serializable]
    public class MeetingRemind
    {
        public MeetingRemind()
        { }
        #region Model
        /// <summary>
        /// MR_Code here is the reminder's own key; MailRecvAddr also has an MR_Code, so the prefix
        /// alone does not tell the two classes apart.
        /// </summary>
        private int _mr_code;
        private int _mr_meeting;
        /// <summary>
        /// The mode is a plain int, so values other than the four listed in the summary are stored
        /// unchanged.
        /// </summary>
        private int _mr_mode;
        /// <summary>
        /// The time is not nullable, so an unset reminder time reads as DateTime.MinValue.
        /// </summary>
        private DateTime _mr_time;
        private int _mr_isrepeat;
        /// <summary>
        /// The frequency is a bare int with no unit given here.
        /// </summary>
        private int _mr_frequency;
        private string _mr_mailcode;
        private string _mr_mobilcode;
        /// <summary>
        /// The content fields hold the text to send and are independent of the template codes; any
        /// of them may be null.
        /// </summary>
        private string _mr_mailcontent;
        private string _mr_smscontent;
        private string _mr_msgcontent;
        /// <summary>
        /// 编码
        /// </summary>
        public int MR_Code
        {
            set { _mr_code = value; }
            get { return _mr_code; }
        }
        /// <summary>
        /// 日程编码
        /// </summary>
        public int MR_Meeting
        {
            set { _mr_meeting = value; }
            get { return _mr_meeting; }
        }
        /// <summary>
        /// 类别（1：邮件提醒 2：内部短信提醒 3：手机短信提醒 4：新事件产生桌面提醒）
        /// </summary>
        public int MR_Mode
        {
            set { _mr_mode = value; }
            get { return _mr_mode; }
        }
        /// <summary>
        /// 提醒时间
        /// </summary>
        public DateTime MR_Time
        {
            set { _mr_time = value; }
            get { return _mr_time; }
        }
        /// <summary>
        /// 是否重复（1：重复 0：不重复）
        /// </summary>
        public int MR_IsRepeat
        {
            set { _mr_isrepeat = value; }
            get { return _mr_isrepeat; }
        }
        /// <summary>
        /// 重复周期
        /// </summary>
        public int MR_Frequency
        {
            set { _mr_frequency = value; }
            get { return _mr_frequency; }
        }
        /// <summary>
        /// 邮件模板
        /// </summary>
        public string MR_MailCode
        {
            set { _mr_mailcode = value; }
            get { return _mr_mailcode; }
        }
        /// <summary>
        /// 手机短信模板
        /// </summary>
        public string MR_MobilCode
        {
            set { _mr_mobilcode = value; }
            get { return _mr_mobilcode; }
        }
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string MR_MailContent
        {
            set { _mr_mailcontent = value; }
            get { return _mr_mailcontent; }
        }
        /// <summary>
        /// 手机短信内容
        /// </summary>
        public string MR_SMSContent
        {
            set { _mr_smscontent = value; }
            get { return _mr_smscontent; }
        }
        /// <summary>
        /// 短消息内容
        /// </summary>
        public string MR_MsgContent
        {
            set { _mr_msgcontent = value; }
            get { return _mr_msgcontent; }
        } 
        #endregion
    }
}
