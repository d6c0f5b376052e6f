using System.Collections.Generic;

namespace IService
{
    /// <summary>
    /// 接口层:用户信息
    /// </summary>
    public interface IuserInfo
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int insert(Model.userInfo o);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        int del(int Id);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        int update(Model.userInfo o);
        /// <summary>
        /// 根据编号ID得到对象
        /// </summary>
        Model.userInfo getById(int Id);
        /// <summary>
        /// 通过邮箱和密码获取登录用户
        /// </summary>
        Model.userInfo getLoginUser(string userMail, string userPwd);
        /// <summary>
        /// 通过openId获取
        /// </summary>
        Model.userInfo getByOpenId(string userOpenId);
        /// <summary>
        /// 通过用户名获取
        /// </summary>
        Model.userInfo getByName(string userName);
        /// <summary>
        /// 通过ID列表获取，格式为1,3,5,6
        /// </summary>
        IList<Model.userInfo> getInId(string IdList);
        /// <summary>
        /// 查询分页
        /// </summary>
        IList<Model.userInfo> getAll(int page, int pageSize, string userName);
        /// <summary>
        /// 获取数量
        /// </summary>
        int getCount(string userName);
        /// <summary>
        /// 验证是否存在用户名(ct为0)或邮箱
        /// </summary>
        int checkFit(string str, int ct);
    }
}
