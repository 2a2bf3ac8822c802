/*
 * Holds one staff member's record: identity and login name, personal and contact details,
 * employment dates and status, department, admin flag, and login tracking data such as last logon,
 * client IP, MAC, computer name and the failed-attempt count and time. Every property reads or
 * writes its private field, with no checks and no derived values, so any rule about locking,
 * on-job state or failure counts lives outside this class. Flags are ints rather than bools, and
 * optional values use nullable types so that "unknown" is null.
 */
using System;

namespace Ixtalix.Model
{
    /// <summary>
    /// 人员
    /// </summary>
    [Serializable]
    public class Person
    {
        /// <summary>
        /// The constructor sets nothing: PS_Code, PS_Sex, PS_IsOnJob, PS_Lock and PS_Dept start at
        /// 0, and every string and nullable field starts at null.
        /// </summary>
        public Person()
        { }
        #region Model
        /// <summary>
        /// PS_Code is the integer key; until it is set it reads 0.
        /// </summary>
        private int _ps_code;
        private string _ps_name;
        private string _ps_user;
        private string _ps_password;
        /// <summary>
        /// Sex is a required int with no codes listed here. Because 0 is both the default and a
        /// possible stored value, an unset object cannot be told apart from a stored 0.
        /// </summary>
        private int _ps_sex;
        private DateTime? _ps_birth;
        private string _ps_photo;
        /// <summary>
        /// Type is nullable, and no codes for it are listed here.
        /// </summary>
        private int? _ps_type;
        private string _ps_position;
        private string _ps_employeeno;
        /// <summary>
        /// The three office phones are separate fields rather than a list, so a fourth number has
        /// no place without a new field.
        /// </summary>
        private string _ps_telephone1;
        private string _ps_telephone2;
        private string _ps_telephone3;
        private string _ps_email;
        private string _ps_qq;
        private string _ps_msn;
        /// <summary>
        /// The area code and the address text are separate fields. The code is a string, the same
        /// type as AreaInfo.AI_Code, and nothing here keeps the text consistent with the code.
        /// </summary>
        private string _ps_areaaddresscode;
        private string _ps_areaaddress;
        private string _ps_regpermanentplace;
        private string _ps_birthplace;
        private string _ps_interest;
        /// <summary>
        /// Entry and resign dates are both nullable. Nothing checks that the resign date comes
        /// after the entry date, or that PS_IsOnJob agrees with either date.
        /// </summary>
        private DateTime? _ps_entrydate;
        private DateTime? _ps_resigndate;
        /// <summary>
        /// The on-job and lock flags are non-nullable ints with no codes listed, so an object that
        /// was never filled reads 0 for both.
        /// </summary>
        private int _ps_isonjob;
        private int _ps_lock;
        /// <summary>
        /// The department is a required int code that reads 0 until it is set.
        /// </summary>
        private int _ps_dept;
        /// <summary>
        /// The admin flag is nullable, so null, 0 and any other value are three distinct states for
        /// a caller to handle.
        /// </summary>
        private int? _ps_isadmin;
        private string _ps_certbind;
        /// <summary>
        /// Last-logon time and place hold one value each, so this record can keep only one logon.
        /// LoginHistory, by contrast, has one object per session.
        /// </summary>
        private DateTime? _ps_lastlogontime;
        private string _ps_lastlogonaddr;
        /// <summary>
        /// Client IP, MAC and computer name parallel LoginHistory's US_ fields under the PS_
        /// prefix.
        /// </summary>
        private string _ps_ipaddress;
        private string _ps_mac;
        private string _ps_computername;
        private string _ps_mobilecode;
        /// <summary>
        /// The failed-attempt count and the failure time are both nullable and set independently.
        /// This class never increments, resets or compares them, so any lock-out rule built on them
        /// belongs to callers.
        /// </summary>
        private int? _ps_tryfails;
        private DateTime? _ps_failtime;
        /// <summary>
        /// The memo is free text with no length or format rule here.
        /// </summary>
        private string _ps_memo;
        /// <summary>
        /// 编码
        /// </summary>
        public int PS_Code
        {
            set { _ps_code = value; }
            get { return _ps_code; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string PS_Name
        {
            set { _ps_name = value; }
            get { return _ps_name; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string PS_User
        {
            set { _ps_user = value; }
            get { return _ps_user; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string PS_Password
        {
            set { _ps_password = value; }
            get { return _ps_password; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public int PS_Sex
        {
            set { _ps_sex = value; }
            get { return _ps_sex; }
        }
        /// <summary>
        /// 出生日期
        /// </summary>
        public DateTime? PS_Birth
        {
            set { _ps_birth = value; }
            get { return _ps_birth; }
        }
        /// <summary>
        /// 头像
        /// </summary>
        public string PS_Photo
        {
            set { _ps_photo = value; }
            get { return _ps_photo; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public int? PS_Type
        {
            set { _ps_type = value; }
            get { return _ps_type; }
        }
        /// <summary>
        /// 职位
        /// </summary>
        public string PS_Position
        {
            set { _ps_position = value; }
            get { return _ps_position; }
        }
        /// <summary>
        /// 员工号
        /// </summary>
        public string PS_EmployeeNo
        {
            set { _ps_employeeno = value; }
            get { return _ps_employeeno; }
        }
        /// <summary>
        /// 办公电话1
        /// </summary>
        public string PS_Telephone1
        {
            set { _ps_telephone1 = value; }
            get { return _ps_telephone1; }
        }
        /// <summary>
        /// 办公电话2
        /// </summary>
        public string PS_Telephone2
        {
            set { _ps_telephone2 = value; }
            get { return _ps_telephone2; }
        }
        /// <summary>
        /// 办公电话3
        /// </summary>
        public string PS_Telephone3
        {
            set { _ps_telephone3 = value; }
            get { return _ps_telephone3; }
        }
        /// <summary>
        /// email
        /// </summary>
        public string PS_EMail
        {
            set { _ps_email = value; }
            get { return _ps_email; }
        }
        /// <summary>
        /// qq
        /// </summary>
        public string PS_QQ
        {
            set { _ps_qq = value; }
            get { return _ps_qq; }
        }
        /// <summary>
        /// msn
        /// </summary>
        public string PS_MSN
        {
            set { _ps_msn = value; }
            get { return _ps_msn; }
        }
        /// <summary>
        /// 通讯地区代码
        /// </summary>
        public string PS_AreaAddressCode
        {
            set { _ps_areaaddresscode = value; }
            get { return _ps_areaaddresscode; }
        }
        /// <summary>
        /// 通讯地址
        /// </summary>
        public string PS_AreaAddress
        {
            set { _ps_areaaddress = value; }
            get { return _ps_areaaddress; }
        }
        /// <summary>
        /// 户口所在地
        /// </summary>
        public string PS_RegPermanentPlace
        {
            set { _ps_regpermanentplace = value; }
            get { return _ps_regpermanentplace; }
        }
        /// <summary>
        /// 籍贯
        /// </summary>
        public string PS_BirthPlace
        {
            set { _ps_birthplace = value; }
            get { return _ps_birthplace; }
        }
        /// <summary>
        /// 个人爱好
        /// </summary>
        public string PS_Interest
        {
            set { _ps_interest = value; }
            get { return _ps_interest; }
        }
        /// <summary>
        /// 入职日期
        /// </summary>
        public DateTime? PS_EntryDate
        {
            set { _ps_entrydate = value; }
            get { return _ps_entrydate; }
        }
        /// <summary>
        /// 离职日期
        /// </summary>
        public DateTime? PS_ResignDate
        {
            set { _ps_resigndate = value; }
            get { return _ps_resigndate; }
        }
        /// <summary>
        /// 是否在职
        /// </summary>
        public int PS_IsOnJob
        {
            set { _ps_isonjob = value; }
            get { return _ps_isonjob; }
        }
        /// <summary>
        /// 是否锁定
        /// </summary>
        public int PS_Lock
        {
            set { _ps_lock = value; }
            get { return _ps_lock; }
        }
        /// <summary>
        /// 所属部门
        /// </summary>
        public int PS_Dept
        {
            set { _ps_dept = value; }
            get { return _ps_dept; }
        }
        /// <summary>
        /// 是否管理员
        /// </summary>
        public int? PS_IsAdmin
        {
            set { _ps_isadmin = value; }
            get { return _ps_isadmin; }
        }
        /// <summary>
        /// 认证锁绑定
        /// </summary>
        public string PS_CertBind
        {
            set { _ps_certbind = value; }
            get { return _ps_certbind; }
        }
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public DateTime? PS_LastLogonTime
        {
            set { _ps_lastlogontime = value; }
            get { return _ps_lastlogontime; }
        }
        /// <summary>
        /// 最后登录位置
        /// </summary>
        public string PS_LastLogonAddr
        {
            set { _ps_lastlogonaddr = value; }
            get { return _ps_lastlogonaddr; }
        }
        /// <summary>
        /// 客户端IP
        /// </summary>
        public string PS_IPAddress
        {
            set { _ps_ipaddress = value; }
            get { return _ps_ipaddress; }
        }
        /// <summary>
        /// 系统MAC
        /// </summary>
        public string PS_MAC
        {
            set { _ps_mac = value; }
            get { return _ps_mac; }
        }
        /// <summary>
        /// 客户端计算机名
        /// </summary>
        public string PS_ComputerName
        {
            set { _ps_computername = value; }
            get { return _ps_computername; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string PS_MobileCode
        {
            set { _ps_mobilecode = value; }
            get { return _ps_mobilecode; }
        }
        /// <summary>
        /// 密码尝试错误次数
        /// </summary>
        public int? PS_TryFails
        {
            set { _ps_tryfails = value; }
            get { return _ps_tryfails; }
        }
        /// <summary>
        /// 错误登录时间
        /// </summary>
        public DateTime? PS_FailTime
        {
            set { _ps_failtime = value; }
            get { return _ps_failtime; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string PS_Memo
        {
            set { _ps_memo = value; }
            get { return _ps_memo; }
        }
        #endregion Model

    }
}
