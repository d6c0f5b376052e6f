using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:友情链接
    /// </summary>
    public interface Iflink
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.flink o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.flink o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.flink getById(int Id);
        /// <summary>
        /// 获得列表
        /// </summary>
        IList<Model.flink> getAll();
    }
}
