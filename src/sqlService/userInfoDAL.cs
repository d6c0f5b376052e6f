/*
 * Persists user accounts in the userInfo table and offers several lookups: by Id, name, open id,
 * mail plus password, a list of Ids, a paged name search, a filtered count and a duplicate check.
 * Every statement runs through sqlHelper on its shared conn with named parameters. Single-row
 * lookups return a default Model.userInfo when nothing matches, and list lookups return an empty
 * list. getAll and getCount apply the same name filter, so a pager can ask getCount for the total
 * and getAll for one page at a time.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using IService;
using Model;
using DBUtility;
using System.Collections.Generic;

namespace sqlService
{
    /// <summary>
    ///用户信息
    ///</summary>
    public class userInfoDAL:IService.IuserInfo
    {
		/// <summary>
		/// These eleven names must match those read by the userInfo constructor calls below; the
		/// trailing space lets callers append "where" directly, and getAll rewrites the leading
		/// select keyword to add a top clause.
		/// </summary>
		private const string sql_select = "select Id,userName,userMail,userQQ,userTX,userBrithday,userSex,userQM,userOpenId,userPassword,userType from userInfo ";
		#region 添加 修改 删除
		/// <summary>
		/// 添加
		/// </summary>
		/// <returns>返回影响行数</returns>
		public int insert(Model.userInfo o)
		{
			/*准备添加sql语句*/
			StringBuilder sqlStr=new StringBuilder();
			// Id is omitted, so the database assigns it; userSex and userType go in as Int and all
			// other columns as VarChar.
			sqlStr.Append("insert into userInfo(");
			sqlStr.Append("userName,");
			sqlStr.Append("userMail,");
			sqlStr.Append("userQQ,");
			sqlStr.Append("userTX,");
			sqlStr.Append("userBrithday,");
			sqlStr.Append("userSex,");
			sqlStr.Append("userQM,");
			sqlStr.Append("userOpenId,");
			sqlStr.Append("userPassword,");
			sqlStr.Append("userType");
			sqlStr.Append(")values(");
			sqlStr.Append("@userName,");
			sqlStr.Append("@userMail,");
			sqlStr.Append("@userQQ,");
			sqlStr.Append("@userTX,");
			sqlStr.Append("@userBrithday,");
			sqlStr.Append("@userSex,");
			sqlStr.Append("@userQM,");
			sqlStr.Append("@userOpenId,");
			sqlStr.Append("@userPassword,");
			sqlStr.Append("@userType");
			sqlStr.Append(")");
			/*准备参数*/
			SqlParameter[] sqlParams ={
				new SqlParameter("@userName",SqlDbType.VarChar),
				new SqlParameter("@userMail",SqlDbType.VarChar),
				new SqlParameter("@userQQ",SqlDbType.VarChar),
				new SqlParameter("@userTX",SqlDbType.VarChar),
				new SqlParameter("@userBrithday",SqlDbType.VarChar),
				new SqlParameter("@userSex",SqlDbType.Int),
				new SqlParameter("@userQM",SqlDbType.VarChar),
				new SqlParameter("@userOpenId",SqlDbType.VarChar),
				new SqlParameter("@userPassword",SqlDbType.VarChar),
				new SqlParameter("@userType",SqlDbType.Int)
			};
			// Each index pairs with the parameter name at that position in the array above, so
			// swapping two lines here would write one property into another column of the same
			// type.
			sqlParams[0].Value = o.userName;
			sqlParams[1].Value = o.userMail;
			sqlParams[2].Value = o.userQQ;
			sqlParams[3].Value = o.userTX;
			sqlParams[4].Value = o.userBrithday;
			sqlParams[5].Value = o.userSex;
			sqlParams[6].Value = o.userQM;
			sqlParams[7].Value = o.userOpenId;
			sqlParams[8].Value = o.userPassword;
			sqlParams[9].Value = o.userType;

			/*执行添加操作*/
			return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, sqlStr.ToString(), sqlParams);
		}
		/// <summary>
		/// 删除
		/// </summary>
		/// <returns>返回影响行数</returns>
		public int del(int Id)
		{
			StringBuilder sqlStr = new StringBuilder();
			// Returns the count of deleted rows, 0 when the Id is unknown.
			sqlStr.Append("delete from userInfo where Id=@Id");
			SqlParameter[] sqlParams = {
				new SqlParameter("@Id",SqlDbType.Int)
			};
			sqlParams[0].Value = Id;
			return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, sqlStr.ToString(), sqlParams);
		}
		/// <summary>
		/// 修改
		/// </summary>
		/// <returns>返回影响行数</returns>
		public int update(Model.userInfo o)
		{
			/*准备修改的Sql脚本*/
			StringBuilder sqlStr = new StringBuilder();
			// All ten data columns are overwritten, userPassword included, so callers must load
			// the existing user first and change only the fields they mean to.
			sqlStr.Append("update userInfo set ");
			sqlStr.Append("userName=@userName,");
			sqlStr.Append("userMail=@userMail,");
			sqlStr.Append("userQQ=@userQQ,");
			sqlStr.Append("userTX=@userTX,");
			sqlStr.Append("userBrithday=@userBrithday,");
			sqlStr.Append("userSex=@userSex,");
			sqlStr.Append("userQM=@userQM,");
			sqlStr.Append("userOpenId=@userOpenId,");
			sqlStr.Append("userPassword=@userPassword,");
			sqlStr.Append("userType=@userType");
			sqlStr.Append(" where Id=@Id");
			SqlParameter[] sqlParams ={
				new SqlParameter("@userName",SqlDbType.VarChar),
				new SqlParameter("@userMail",SqlDbType.VarChar),
				new SqlParameter("@userQQ",SqlDbType.VarChar),
				new SqlParameter("@userTX",SqlDbType.VarChar),
				new SqlParameter("@userBrithday",SqlDbType.VarChar),
				new SqlParameter("@userSex",SqlDbType.Int),
				new SqlParameter("@userQM",SqlDbType.VarChar),
				new SqlParameter("@userOpenId",SqlDbType.VarChar),
				new SqlParameter("@userPassword",SqlDbType.VarChar),
				new SqlParameter("@userType",SqlDbType.Int),
				new SqlParameter("@Id",SqlDbType.Int)
			};
			sqlParams[0].Value = o.userName;
			sqlParams[1].Value = o.userMail;
			sqlParams[2].Value = o.userQQ;
			sqlParams[3].Value = o.userTX;
			sqlParams[4].Value = o.userBrithday;
			sqlParams[5].Value = o.userSex;
			sqlParams[6].Value = o.userQM;
			sqlParams[7].Value = o.userOpenId;
			sqlParams[8].Value = o.userPassword;
			sqlParams[9].Value = o.userType;
			// Id sits last in the array but is matched by name, and it only picks which row
			// changes.
			sqlParams[10].Value = o.Id;
			return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, sqlStr.ToString(), sqlParams);
		}
		#endregion

		#region 查询

		/// <summary>
		/// 通过邮箱和密码获取登录用户
		/// </summary>
		/// <param name="userMail">邮箱</param>
		/// <param name="userPwd">密码</param>
        public Model.userInfo getLoginUser(string userMail, string userPwd)
		{
			// Stays as the default object when the mail and password pair matches no row, so a
			// failed login shows up as an unfilled object rather than null.
			Model.userInfo info=new Model.userInfo();
			/*准备执行查询的sql*/
			StringBuilder sqlstr=new StringBuilder();
			sqlstr.Append(sql_select);
			// Both values must match in the same row by plain equality on the stored text, so the
			// password has to be passed in the same form insert saved it.
			sqlstr.Append("where userMail=@userMail and userPassword=@userPassword ");
			SqlParameter[] sqlpara={
				new SqlParameter("@userMail",SqlDbType.VarChar),
                                new SqlParameter("@userPassword",SqlDbType.VarChar)
			};
			sqlpara[0].Value=userMail;
            sqlpara[1].Value = userPwd;
			using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString(),sqlpara))
			{
				// If several rows share the pair, only the first row the server returns is used.
				if(sqldr.Read())
				{
                    info = new Model.userInfo(
                        Convert.ToInt32(sqldr["Id"]),
                        Convert.ToString(sqldr["userName"]),
                        Convert.ToString(sqldr["userMail"]),
                        Convert.ToString(sqldr["userQQ"]),
                        Convert.ToString(sqldr["userTX"]),
                        Convert.ToString(sqldr["userBrithday"]),
                        Convert.ToInt32(sqldr["userSex"]),
                        Convert.ToString(sqldr["userQM"]),
                        Convert.ToString(sqldr["userOpenId"]),
                        Convert.ToString(sqldr["userPassword"]),
                        Convert.ToInt32(sqldr["userType"])
                    );
				}
			}
			return info;
		}

		/// <summary>
		/// 通过ID获取
		/// </summary>
        public Model.userInfo getById(int Id)
		{
			// Returned unchanged when no row has that Id.
			Model.userInfo info=new Model.userInfo();
			/*准备执行查询的sql*/
			StringBuilder sqlstr=new StringBuilder();
			sqlstr.Append(sql_select);
			sqlstr.Append("where Id=@Id");
			SqlParameter[] sqlpara={
				new SqlParameter("@Id",SqlDbType.Int)
			};
			sqlpara[0].Value=Id;
			using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString(),sqlpara))
			{
				if(sqldr.Read())
				{
					info = new Model.userInfo(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["userName"]),
Convert.ToString(sqldr["userMail"]),
Convert.ToString(sqldr["userQQ"]),
Convert.ToString(sqldr["userTX"]),
Convert.ToString(sqldr["userBrithday"]),
Convert.ToInt32(sqldr["userSex"]),
Convert.ToString(sqldr["userQM"]),
Convert.ToString(sqldr["userOpenId"]),
Convert.ToString(sqldr["userPassword"]),
Convert.ToInt32(sqldr["userType"]));
				}
			}
			return info;
		}

		/// <summary>
		/// 通过openId获取
		/// </summary>
		public Model.userInfo getByOpenId(string userOpenId)
		{
			// getByOpenId, like getByName below, differs from getById only in its where clause; a
			// miss again returns this default object.
			Model.userInfo info=new Model.userInfo();
			/*准备执行查询的sql*/
			StringBuilder sqlstr=new StringBuilder();
			sqlstr.Append(sql_select);
			sqlstr.Append("where userOpenId=@userOpenId");
			SqlParameter[] sqlpara={
				new SqlParameter("@userOpenId",SqlDbType.VarChar)
			};
			// Equality never matches NULL in SQL, so rows without an open id are not found by this
			// lookup.
			sqlpara[0].Value=userOpenId;
			using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString(),sqlpara))
			{
				if(sqldr.Read())
				{
					info = new Model.userInfo(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["userName"]),
Convert.ToString(sqldr["userMail"]),
Convert.ToString(sqldr["userQQ"]),
Convert.ToString(sqldr["userTX"]),
Convert.ToString(sqldr["userBrithday"]),
Convert.ToInt32(sqldr["userSex"]),
Convert.ToString(sqldr["userQM"]),
Convert.ToString(sqldr["userOpenId"]),
Convert.ToString(sqldr["userPassword"]),
Convert.ToInt32(sqldr["userType"]));
				}
			}
			return info;
		}

		/// <summary>
		/// 通过用户名获取
		/// </summary>
		public Model.userInfo getByName(string userName)
		{
			Model.userInfo info=new Model.userInfo();
			/*准备执行查询的sql*/
			StringBuilder sqlstr=new StringBuilder();
			sqlstr.Append(sql_select);
			sqlstr.Append("where userName=@userName");
			SqlParameter[] sqlpara={
				new SqlParameter("@userName",SqlDbType.VarChar)
			};
			// Exact match: unlike getAll and getCount this uses = rather than LIKE, so "ab" does
			// not find "abc".
			sqlpara[0].Value=userName;
			using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString(),sqlpara))
			{
				if(sqldr.Read())
				{
					info = new Model.userInfo(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["userName"]),
Convert.ToString(sqldr["userMail"]),
Convert.ToString(sqldr["userQQ"]),
Convert.ToString(sqldr["userTX"]),
Convert.ToString(sqldr["userBrithday"]),
Convert.ToInt32(sqldr["userSex"]),
Convert.ToString(sqldr["userQM"]),
Convert.ToString(sqldr["userOpenId"]),
Convert.ToString(sqldr["userPassword"]),
Convert.ToInt32(sqldr["userType"]));
				}
			}
			return info;
		}


  /// <summary>
  /// 通过ID列表获取
  /// </summary>
  /// <param name="IdList">格式为1,3,5,6</param>
		public IList<Model.userInfo> getInId(string IdList)
		{
			IList<Model.userInfo> list = new List<Model.userInfo>();
			/*准备执行查询的sql*/
			StringBuilder sqlstr=new StringBuilder();
			sqlstr.Append(sql_select);
			// idNames holds the placeholder names and sqlpara the matching parameters, kept in
			// step so the IN list and the bound values line up.
			List<string> idNames = new List<string>();
			List<SqlParameter> sqlpara = new List<SqlParameter>();
			if (!string.IsNullOrEmpty(IdList))
			{
				foreach (string part in IdList.Split(','))
				{
					int id;
					// Parts that do not parse as int, such as blanks or text, are skipped without
					// error: "1, x,5" gives @Id0=1 and @Id1=5.
					if (int.TryParse(part.Trim(), out id))
					{
						// Naming by the current count gives each accepted value its own
						// placeholder, @Id0, @Id1 and so on, whatever its position in the input.
						string name = "@Id" + sqlpara.Count;
						SqlParameter p = new SqlParameter(name, SqlDbType.Int);
						p.Value = id;
						idNames.Add(name);
						sqlpara.Add(p);
					}
				}
			}
			// An empty or fully unparsable list returns early, since "in()" with nothing inside is
			// not valid SQL.
			if (idNames.Count == 0)
			{
				return list;
			}
			// Only the generated placeholder names are joined into the text, never the input
			// itself; a duplicate such as "3,3" just repeats a value and still returns that row
			// once.
			sqlstr.Append(" where Id in(" + string.Join(",", idNames) + ") order by Id desc ");
            using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString(),sqlpara.ToArray()))
            {
                while (sqldr.Read())
                {
                    list.Add(new Model.userInfo(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["userName"]),
Convert.ToString(sqldr["userMail"]),
Convert.ToString(sqldr["userQQ"]),
Convert.ToString(sqldr["userTX"]),
Convert.ToString(sqldr["userBrithday"]),
Convert.ToInt32(sqldr["userSex"]),
Convert.ToString(sqldr["userQM"]),
Convert.ToString(sqldr["userOpenId"]),
Convert.ToString(sqldr["userPassword"]),
Convert.ToInt32(sqldr["userType"])));
                }
            }
			return list;
		}

		/// <summary>
		/// 查询分页
		/// </summary>
		public IList<Model.userInfo> getAll(int page, int pageSize, string userName)
		{
			IList<Model.userInfo> list = new List<Model.userInfo>();
			StringBuilder sqlstr = new StringBuilder();
			string str_where = "";
			// Turns "select Id,..." into "select top N  Id,..."; pageSize 10 gives "select top
			// 10". Replace changes every "select" in the string, and sql_select contains only one.
			string str_top = sql_select.Replace("select", "select top " + pageSize + " ");
			sqlstr.Append(str_top);
			if (string.IsNullOrWhiteSpace(userName))
			{
				// Pages count from 0: page 0, or any negative value, takes the newest rows with no
				// skip clause.
				if (page > 0)
				{
					// Skips the newest page*pageSize Ids, so page 2 with pageSize 10 excludes the
					// 20 highest Ids and the outer top returns the next 10.
					str_where = "where Id not in(select top " + (page * pageSize) + " Id from userInfo order by Id desc) ";
				}
				
			}
			else
			{
				if (page > 0)
				{
					// The filter appears both in the subquery and outside it so that skipping and
					// taking count only matching users: page 1, pageSize 10, name "ab" skips the
					// first 10 matches and returns matches 11 to 20.
					str_where = " where Id not in(select top " + (page * pageSize) + " Id from userInfo where userName like '%'+@userName+'%' order by Id desc) and userName like '%'+@userName+'%'";
				}
				else
				{
					str_where = " where userName like '%'+@userName+'%' ";
				}
			}
			sqlstr.Append(str_where);
			sqlstr.Append(" order by Id desc");
			SqlParameter[] sqlpara={
				new SqlParameter("@userName",SqlDbType.VarChar)
			};
			// DBNull replaces a C# null so the parameter still carries a value; when userName is
			// blank the SQL contains no @userName and the value is ignored.
			sqlpara[0].Value = (object)userName ?? DBNull.Value;
			using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString(),sqlpara))
			{
				while (sqldr.Read())
				{
					list.Add(new Model.userInfo(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["userName"]),
Convert.ToString(sqldr["userMail"]),
Convert.ToString(sqldr["userQQ"]),
Convert.ToString(sqldr["userTX"]),
Convert.ToString(sqldr["userBrithday"]),
Convert.ToInt32(sqldr["userSex"]),
Convert.ToString(sqldr["userQM"]),
Convert.ToString(sqldr["userOpenId"]),
Convert.ToString(sqldr["userPassword"]),
Convert.ToInt32(sqldr["userType"])));
				}
				// A page past the last user, or a name with no match, returns an empty list.
				return list;
			}
		}

		/// <summary>
		/// 获取数量
		/// </summary>
		/// <param name="userName">用户名关键字</param>
        public int getCount(string userName)
        {
            StringBuilder sqlStr = new StringBuilder();
            // Counts all users when userName is blank, otherwise those whose name contains it, the
            // same filter getAll applies.
            sqlStr.Append("select count(*) from userInfo");
            if (!string.IsNullOrWhiteSpace(userName))
            {
                sqlStr.Append(" where userName like '%'+@userName+'%'");
            }
            SqlParameter[] sqlParams ={
				new SqlParameter("@userName",SqlDbType.VarChar)
			};
            // The parameter is always bound; when the where clause is absent the server ignores
            // it.
            sqlParams[0].Value = (object)userName ?? DBNull.Value;
            // count(*) comes back as an int, which is why the direct cast holds.
            return (int)sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, sqlStr.ToString(), sqlParams);
        }

        /// <summary>
        /// 验证是否存在用户名或邮箱
        /// </summary>
        /// <param name="str">用户名或邮箱</param>
        /// <param name="ct">0用户名，其他邮箱</param>
        /// <returns>匹配的数量</returns>
        public int checkFit(string str,int ct)
        {
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("select count(*) from userInfo");
            // ct 0 checks userName; any other value, negative included, checks userMail.
            if (ct == 0)
            {
                sqlStr.Append(" where userName =@str");
            }
            else
            {
                sqlStr.Append(" where userMail =@str");
            }
            SqlParameter[] sqlParams ={
				new SqlParameter("@str",SqlDbType.VarChar)
			};
            sqlParams[0].Value = str;
            // Returns how many rows match exactly, so 0 means the name or mail is free and
            // anything above 0 means it is taken.
            return (int)sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, sqlStr.ToString(),sqlParams);
        }


		#endregion
    }
}
