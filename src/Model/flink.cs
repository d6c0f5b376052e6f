namespace Model
{
    /// <summary>
    /// 实体类:flink，友情链接
    /// </summary>
    public class flink
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public flink()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public flink(int Id, string linkTitle, string linkUrl)
        {
            this.Id = Id;
            this.linkTitle = linkTitle;
            this.linkUrl = linkUrl;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 链接标题
        /// </summary>
        public string linkTitle { get; set; }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string linkUrl { get; set; }
    }
}
