using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:文章
    /// </summary>
    public interface Iarticle
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.article o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.article o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.article getById(int Id);
        /// <summary>
        /// 获取后台的文章列表信息
        /// </summary>
        IList<Model.article> getAll(int page, int pageSize, string title);
        /// <summary>
        /// 获取文章数量
        /// </summary>
        int getCount(string title);
        /// <summary>
        /// 获取作者列表的信息
        /// </summary>
        IList<Model.article> getListInAuthor(int len, string Ids);
        /// <summary>
        /// 获取文字列表
        /// </summary>
        IList<Model.article> getTextList(int page, int pageSize, int categoryId, int hits, int sh, int Author, string by);
        /// <summary>
        /// 获取图文列表
        /// </summary>
        IList<Model.article> getPicList(int page, int pageSize, int categoryId, int hits, int sh, int Author, string by);
        /// <summary>
        /// 获取近期热签文章
        /// </summary>
        IList<Model.article> getHotListByDate(int len, string pubDate, int categoryId);
        /// <summary>
        /// 获取近段时间内的热门文章
        /// </summary>
        IList<Model.article> getHotListOnDays(int len, int df, int ds, int categoryId);
        /// <summary>
        /// 获取任务发布时传来的所有文章ID
        /// </summary>
        IList<Model.article> getqList(string ids);
        /// <summary>
        /// 获取上一篇下一篇，vType为0下一篇，1上一篇
        /// </summary>
        Model.article getMaxMin(int Id, int categoryId, int vType);
        /// <summary>
        /// 获取相关信息的文章
        /// </summary>
        IList<Model.article> getxList(string kw1, string kw2, string kw3, int len, int categoryId, int Id);
        /// <summary>
        /// 增加点击量
        /// </summary>
        void updateHits(int Id);
        /// <summary>
        /// 读取前台的文章分页列表数量
        /// </summary>
        int getqCount(int categoryId, int sh, int Author, int hits);
        /// <summary>
        /// 获取某作者的文章点击量总数
        /// </summary>
        int getHitCount(int userId);
        /// <summary>
        /// 获取所有已存在的tags
        /// </summary>
        string getTags();
        /// <summary>
        /// 删除自定义标签
        /// </summary>
        int delTags(string tag);
        /// <summary>
        /// 根据标签获取文章
        /// </summary>
        IList<Model.article> getBytag(string tag, int page, int pageSize, int hits, int sh, string by);
        /// <summary>
        /// 获取某个Tag的文章数量
        /// </summary>
        int getCountByTag(string tag, int hits);
        /// <summary>
        /// 获取推荐数量
        /// </summary>
        int getLikeCount(int articleAuthorId);
    }
}
