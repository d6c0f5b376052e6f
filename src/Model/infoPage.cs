namespace Model
{
    /// <summary>
    /// 实体类:infoPage，信息页
    /// </summary>
    public class infoPage
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public infoPage()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public infoPage(int Id, string PageName, string PageUrl, string PageContent)
        {
            this.Id = Id;
            this.PageName = PageName;
            this.PageUrl = PageUrl;
            this.PageContent = PageContent;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 页面名称
        /// </summary>
        public string PageName { get; set; }
        /// <summary>
        /// 页面地址
        /// </summary>
        public string PageUrl { get; set; }
        /// <summary>
        /// 页面内容
        /// </summary>
        public string PageContent { get; set; }
    }
}
