using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:文章分类
    /// </summary>
    public interface IarticleCategory
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.articleCategory o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.articleCategory o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.articleCategory getById(int Id);
        /// <summary>
        /// 根据英文名categoryEname得到对象
        /// </summary>
        Model.articleCategory getByName(string sName);
        /// <summary>
        /// 获得列表
        /// </summary>
        IList<Model.articleCategory> getAll();
    }
}
