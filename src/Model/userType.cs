namespace Model
{
    /// <summary>
    /// 实体类:userType，用户类型
    /// </summary>
    public class userType
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public userType()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public userType(int Id, string TypeName)
        {
            this.Id = Id;
            this.TypeName = TypeName;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }
    }
}
