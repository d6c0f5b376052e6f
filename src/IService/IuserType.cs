using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:用户类型
    /// </summary>
    public interface IuserType
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.userType o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.userType o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.userType getById(int Id);
        /// <summary>
        /// 获得列表
        /// </summary>
        IList<Model.userType> getAll();
    }
}
