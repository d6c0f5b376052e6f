using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:关注
    /// </summary>
    public interface Ifollow
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.follow o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.follow o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.follow getById(int Id);
        /// <summary>
        /// 根据会员UserId得到对象
        /// </summary>
        Model.follow getByUserId(int Id);
        /// <summary>
        /// 获得列表
        /// </summary>
        IList<Model.follow> getAll();
    }
}
