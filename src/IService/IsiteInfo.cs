using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:网站信息表
    /// </summary>
    public interface IsiteInfo
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.siteInfo o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.siteInfo o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.siteInfo getById(int Id);
        /// <summary>
        /// 获得列表
        /// </summary>
        IList<Model.siteInfo> getAll();
    }
}
