namespace Model
{
    /// <summary>
    /// 实体类:siteInfo，网站信息表
    /// </summary>
    public class siteInfo
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public siteInfo()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public siteInfo(int Id, string siteName, string siteTitle, string siteUrl, string siteKeywords, string siteDesption, string siteCopyRight)
        {
            // Each parameter shadows the property of the same name, so the this. prefix is
            // required; without it the line would assign the parameter to itself and leave the
            // property at its default, 0 or null.
            this.Id = Id;
            this.siteName = siteName;
            this.siteTitle = siteTitle;
            this.siteUrl = siteUrl;
            this.siteKeywords = siteKeywords;
            this.siteDesption = siteDesption;
            this.siteCopyRight = siteCopyRight;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 网站名称
        /// </summary>
        public string siteName { get; set; }
        /// <summary>
        /// 网站标题
        /// </summary>
        public string siteTitle { get; set; }
        /// <summary>
        /// 网站地址
        /// </summary>
        public string siteUrl { get; set; }
        /// <summary>
        /// 网站关键字
        /// </summary>
        public string siteKeywords { get; set; }
        /// <summary>
        /// 网站描述
        /// </summary>
        public string siteDesption { get; set; }
        /// <summary>
        /// 版权信息
        /// </summary>
        public string siteCopyRight { get; set; }
    }
}
