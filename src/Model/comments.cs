namespace Model
{
    /// <summary>
    /// 实体类:comments，评论
    /// </summary>
    public class comments
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public comments()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public comments(int Id, int commentType, int commentAId, string commentIP, string commentFrom, string commentText, string commentTime, int commentShow)
        {
            this.Id = Id;
            this.commentType = commentType;
            this.commentAId = commentAId;
            this.commentIP = commentIP;
            this.commentFrom = commentFrom;
            this.commentText = commentText;
            this.commentTime = commentTime;
            this.commentShow = commentShow;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 评论类型
        /// </summary>
        public int commentType { get; set; }
        /// <summary>
        /// 所评文章Id
        /// </summary>
        public int commentAId { get; set; }
        /// <summary>
        /// 评论者IP
        /// </summary>
        public string commentIP { get; set; }
        /// <summary>
        /// 评论者
        /// </summary>
        public string commentFrom { get; set; }
        /// <summary>
        /// 评论内容
        /// </summary>
        public string commentText { get; set; }
        /// <summary>
        /// 评论时间
        /// </summary>
        public string commentTime { get; set; }
        /// <summary>
        /// 是否审核通过，1通过
        /// </summary>
        public int commentShow { get; set; }
    }
}
