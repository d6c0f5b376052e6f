/*
 * Stores and loads navigation entries in the siteNav table, each with text, a URL and an integer
 * sequence. insert, update and del send parameterized statements through sqlHelper.ExecuteNonQuery
 * and return the affected-row count. getById and getAll share one column list and build a
 * Model.siteNav from each reader row, with getAll ordering entries by their sequence value.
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
    ///首页菜单
    ///</summary>
    public class siteNavDAL:IService.IsiteNav
    {
        /// <summary>
        /// The trailing space lets getById append its where clause with no separator.
        /// </summary>
        private const string sql_select = "select Id,navText,navUrl,navSequence from siteNav ";
		#region 添加 修改 删除
		/// <summary>
		/// 添加
		/// </summary>
		/// <returns>返回影响行数</returns>
		public int insert(Model.siteNav o)
		{
			/*准备添加sql语句*/
			StringBuilder sqlStr=new StringBuilder();
			// Id is not supplied, so the database provides it; navSequence is bound as Int rather
			// than text.
			sqlStr.Append("insert into siteNav(");
			sqlStr.Append("navText,");
			sqlStr.Append("navUrl,");
			sqlStr.Append("navSequence");
			sqlStr.Append(")values(");
			sqlStr.Append("@navText,");
			sqlStr.Append("@navUrl,");
			sqlStr.Append("@navSequence");
			sqlStr.Append(")");
			/*准备参数*/
			SqlParameter[] sqlParams ={
				new SqlParameter("@navText",SqlDbType.VarChar),
				new SqlParameter("@navUrl",SqlDbType.VarChar),
				new SqlParameter("@navSequence",SqlDbType.Int)
			};
			sqlParams[0].Value = o.navText;
			sqlParams[1].Value = o.navUrl;
			sqlParams[2].Value = o.navSequence;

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
			sqlStr.Append("delete from siteNav where Id=@Id");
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
		public int update(Model.siteNav o)
		{
			/*准备修改的Sql脚本*/
			StringBuilder sqlStr = new StringBuilder();
			sqlStr.Append("update siteNav set ");
			sqlStr.Append("navText=@navText,");
			sqlStr.Append("navUrl=@navUrl,");
			sqlStr.Append("navSequence=@navSequence");
			sqlStr.Append(" where Id=@Id");
			SqlParameter[] sqlParams ={
				new SqlParameter("@navText",SqlDbType.VarChar),
				new SqlParameter("@navUrl",SqlDbType.VarChar),
				new SqlParameter("@navSequence",SqlDbType.Int),
				new SqlParameter("@Id",SqlDbType.Int)
			};
			// Assignment order does not matter because each parameter is bound by its name in the
			// SQL, not by its array position; Id only chooses the row to change.
			sqlParams[3].Value = o.Id;
			sqlParams[0].Value = o.navText;
			sqlParams[1].Value = o.navUrl;
			sqlParams[2].Value = o.navSequence;
			return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, sqlStr.ToString(), sqlParams);
		}
		#endregion

		#region 查询

		/// <summary>
		/// 通过ID获取
		/// </summary>
		public Model.siteNav getById(int Id)
		{
			// Returned unchanged, rather than null, when no row has the given Id.
			Model.siteNav info=new Model.siteNav();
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
					// Unlike the text columns, a NULL navSequence would make Convert.ToInt32
					// throw, since DBNull cannot convert to int.
					info = new Model.siteNav(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["navText"]),
Convert.ToString(sqldr["navUrl"]),
Convert.ToInt32(sqldr["navSequence"]));
				}
			}
			return info;
		}
		
		/// <summary>
		/// 查询所有
		/// </summary>
		public IList<Model.siteNav> getAll()
		{
			IList<Model.siteNav> list = new List<Model.siteNav>();
			StringBuilder sqlstr = new StringBuilder();
			sqlstr.Append(sql_select);
			// Entries sort by ascending sequence, and entries with equal sequence put the newest
			// Id first: sequences 1,1,2 on Ids 4,7,3 come back in the order 7,4,3.
			sqlstr.Append(" order by navSequence asc,Id desc");
			using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString()))
			{
				while (sqldr.Read())
				{
					list.Add( new Model.siteNav(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["navText"]),
Convert.ToString(sqldr["navUrl"]),
Convert.ToInt32(sqldr["navSequence"])));
				}
				// An empty table gives an empty list; the reader is disposed once this return
				// leaves the using block.
				return list;
			}
		}
		#endregion
    }
}
