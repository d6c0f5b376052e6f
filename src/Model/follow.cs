namespace Model
{
    /// <summary>
    /// 实体类:follow，关注
    /// </summary>
    public class follow
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public follow()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public follow(int Id, int userId, string myFollow, string followMe)
        {
            this.Id = Id;
            this.userId = userId;
            this.myFollow = myFollow;
            this.followMe = followMe;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 会员Id
        /// </summary>
        public int userId { get; set; }
        /// <summary>
        /// 我关注的
        /// </summary>
        public string myFollow { get; set; }
        /// <summary>
        /// 关注我的
        /// </summary>
        public string followMe { get; set; }
    }
}
