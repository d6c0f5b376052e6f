namespace Model
{
    /// <summary>
    /// 实体类:siteNav，首页菜单
    /// </summary>
    public class siteNav
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public siteNav()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public siteNav(int Id, string navText, string navUrl, int navSequence)
        {
            this.Id = Id;
            this.navText = navText;
            this.navUrl = navUrl;
            this.navSequence = navSequence;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 菜单文字
        /// </summary>
        public string navText { get; set; }
        /// <summary>
        /// 菜单地址
        /// </summary>
        public string navUrl { get; set; }
        /// <summary>
        /// 排序，小的在前
        /// </summary>
        public int navSequence { get; set; }
    }
}
