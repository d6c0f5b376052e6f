namespace Model
{
    /// <summary>
    /// 实体类:article，文章
    /// </summary>
    public class article
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public article()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public article(int Id, string articleTitle, int articleCategoryId, string articleThumbnails, int articleAuthorId, string createTime, string articleFrom, string articleSummary, string articleText, int isShow, int isTop, int states, int Hits)
        {
            this.Id = Id;
            this.articleTitle = articleTitle;
            this.articleCategoryId = articleCategoryId;
            this.articleThumbnails = articleThumbnails;
            this.articleAuthorId = articleAuthorId;
            this.createTime = createTime;
            this.articleFrom = articleFrom;
            this.articleSummary = articleSummary;
            this.articleText = articleText;
            this.isShow = isShow;
            this.isTop = isTop;
            this.states = states;
            this.Hits = Hits;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string articleTitle { get; set; }
        /// <summary>
        /// 分类Id
        /// </summary>
        public int articleCategoryId { get; set; }
        /// <summary>
        /// 缩略图
        /// </summary>
        public string articleThumbnails { get; set; }
        /// <summary>
        /// 作者Id
        /// </summary>
        public int articleAuthorId { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 来源，列表中为分类英文名
        /// </summary>
        public string articleFrom { get; set; }
        /// <summary>
        /// 标签，逗号分隔
        /// </summary>
        public string articleSummary { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string articleText { get; set; }
        /// <summary>
        /// 是否审核通过，1通过
        /// </summary>
        public int isShow { get; set; }
        /// <summary>
        /// 是否置顶
        /// </summary>
        public int isTop { get; set; }
        /// <summary>
        /// 推荐数
        /// </summary>
        public int states { get; set; }
        /// <summary>
        /// 点击量
        /// </summary>
        public int Hits { get; set; }
    }
}
