using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:信息页
    /// </summary>
    public interface IinfoPage
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.infoPage o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.infoPage o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.infoPage getById(int Id);
        /// <summary>
        /// 获得列表
        /// </summary>
        IList<Model.infoPage> getAll();
    }
}
