using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:评论
    /// </summary>
    public interface Icomments
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.comments o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.comments o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.comments getById(int Id);
        /// <summary>
        /// 获得分页列表，page为0时取第一页，AId大于0时只取该文章的，sh为1时只取审核通过的
        /// </summary>
        IList<Model.comments> getAll(int page, int pageSize, int AId, int sh);
        /// <summary>
        /// 获取评论数量
        /// </summary>
        int getCount();
        /// <summary>
        /// 审核通过一条评论
        /// </summary>
        int commentSH(int Id);
    }
}
