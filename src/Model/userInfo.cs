namespace Model
{
    /// <summary>
    /// 实体类:userInfo，用户信息
    /// </summary>
    public class userInfo
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public userInfo()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public userInfo(int Id, string userName, string userMail, string userQQ, string userTX, string userBrithday, int userSex, string userQM, string userOpenId, string userPassword, int userType)
        {
            // The parameters shadow the properties of the same name, so this. is what makes each
            // line reach the property. Without it the argument is assigned back to itself, and the
            // object keeps the defaults of the empty constructor: 0 for Id, userSex and userType,
            // null for the strings.
            this.Id = Id;
            this.userName = userName;
            this.userMail = userMail;
            this.userQQ = userQQ;
            this.userTX = userTX;
            this.userBrithday = userBrithday;
            this.userSex = userSex;
            this.userQM = userQM;
            this.userOpenId = userOpenId;
            this.userPassword = userPassword;
            // userType holds the numeric Id of a user type record, not a userType object.
            this.userType = userType;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string userName { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string userMail { get; set; }
        /// <summary>
        /// QQ
        /// </summary>
        public string userQQ { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string userTX { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public string userBrithday { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int userSex { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string userQM { get; set; }
        /// <summary>
        /// openId
        /// </summary>
        public string userOpenId { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string userPassword { get; set; }
        /// <summary>
        /// 用户类型Id
        /// </summary>
        public int userType { get; set; }
    }
}
