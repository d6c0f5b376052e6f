using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:首页菜单
    /// </summary>
    public interface IsiteNav
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.siteNav o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.siteNav o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.siteNav getById(int Id);
        /// <summary>
        /// 获得列表，按navSequence升序，再按Id降序
        /// </summary>
        IList<Model.siteNav> getAll();
    }
}
