namespace Model
{
    /// <summary>
    /// 实体类:articleCategory，文章分类
    /// </summary>
    public class articleCategory
    {
        /// <summary>
        /// 空对象，未找到时返回
        /// </summary>
        public articleCategory()
        {}
        /// <summary>
        /// 按字段顺序构造
        /// </summary>
        public articleCategory(int Id, string categoryTitle, string categoryName, string categoryEname, string BZ, string categoryKeyowrds, string categoryDesption)
        {
            this.Id = Id;
            this.categoryTitle = categoryTitle;
            this.categoryName = categoryName;
            this.categoryEname = categoryEname;
            this.BZ = BZ;
            this.categoryKeyowrds = categoryKeyowrds;
            this.categoryDesption = categoryDesption;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 分类标题
        /// </summary>
        public string categoryTitle { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string categoryName { get; set; }
        /// <summary>
        /// 分类英文名
        /// </summary>
        public string categoryEname { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ { get; set; }
        /// <summary>
        /// 分类关键字
        /// </summary>
        public string categoryKeyowrds { get; set; }
        /// <summary>
        /// 分类描述
        /// </summary>
        public string categoryDesption { get; set; }
    }
}
