/*
 * Reads and writes rows of the siteInfo table through parameterized SQL text passed to sqlHelper
 * on its shared conn. The three write methods build a statement, bind each model property to a
 * named parameter and return the affected-row count from ExecuteNonQuery. The two read methods
 * append a clause to the shared column list and turn each reader row into a Model.siteInfo through
 * its seven-argument constructor. No state is kept between calls, so the methods can be called in
 * any order.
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
    ///网站信息表
    ///</summary>
    public class siteInfoDAL:IService.IsiteInfo
    {
        /// <summary>
        /// Shared column list for both readers; its trailing space lets getById append "where" with
        /// no separator, and the readers look columns up by name, so these names must match the
        /// ones read below.
        /// </summary>
        private const string sql_select = "select Id,siteName,siteTitle,siteUrl,siteKeywords,siteDesption,siteCopyRight from siteInfo ";
		#region 添加 修改 删除
		/// <summary>
		/// 添加
		/// </summary>
		/// <returns>返回影响行数</returns>
		public int insert(Model.siteInfo o)
		{
			/*准备添加sql语句*/
			StringBuilder sqlStr=new StringBuilder();
			// Id is left out of the column list, so its value comes from the database; the column
			// list and the value list must stay in the same order.
			sqlStr.Append("insert into siteInfo(");
			sqlStr.Append("siteName,");
			sqlStr.Append("siteTitle,");
			sqlStr.Append("siteUrl,");
			sqlStr.Append("siteKeywords,");
			sqlStr.Append("siteDesption,");
			sqlStr.Append("siteCopyRight");
			sqlStr.Append(")values(");
			sqlStr.Append("@siteName,");
			sqlStr.Append("@siteTitle,");
			sqlStr.Append("@siteUrl,");
			sqlStr.Append("@siteKeywords,");
			sqlStr.Append("@siteDesption,");
			sqlStr.Append("@siteCopyRight");
			sqlStr.Append(")");
			/*准备参数*/
			SqlParameter[] sqlParams ={
				new SqlParameter("@siteName",SqlDbType.VarChar),
				new SqlParameter("@siteTitle",SqlDbType.VarChar),
				new SqlParameter("@siteUrl",SqlDbType.VarChar),
				new SqlParameter("@siteKeywords",SqlDbType.VarChar),
				new SqlParameter("@siteDesption",SqlDbType.VarChar),
				new SqlParameter("@siteCopyRight",SqlDbType.Text)
			};
			// Each index pairs with the parameter name at that position in the array above, so
			// swapping two of these lines would write one property into another column of the same
			// type.
			sqlParams[0].Value = o.siteName;
			sqlParams[1].Value = o.siteTitle;
			sqlParams[2].Value = o.siteUrl;
			sqlParams[3].Value = o.siteKeywords;
			sqlParams[4].Value = o.siteDesption;
			sqlParams[5].Value = o.siteCopyRight;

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
			// Returns the number of rows whose Id matches, 0 when none does.
			sqlStr.Append("delete from siteInfo where Id=@Id");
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
		public int update(Model.siteInfo o)
		{
			/*准备修改的Sql脚本*/
			StringBuilder sqlStr = new StringBuilder();
			// Every column except Id is overwritten, so properties left unset on o are written as
			// well; callers should pass a fully loaded object.
			sqlStr.Append("update siteInfo set ");
			sqlStr.Append("siteName=@siteName,");
			sqlStr.Append("siteTitle=@siteTitle,");
			sqlStr.Append("siteUrl=@siteUrl,");
			sqlStr.Append("siteKeywords=@siteKeywords,");
			sqlStr.Append("siteDesption=@siteDesption,");
			sqlStr.Append("siteCopyRight=@siteCopyRight");
			sqlStr.Append(" where Id=@Id");
			SqlParameter[] sqlParams ={
				new SqlParameter("@siteName",SqlDbType.VarChar),
				new SqlParameter("@siteTitle",SqlDbType.VarChar),
				new SqlParameter("@siteUrl",SqlDbType.VarChar),
				new SqlParameter("@siteKeywords",SqlDbType.VarChar),
				new SqlParameter("@siteDesption",SqlDbType.VarChar),
				new SqlParameter("@siteCopyRight",SqlDbType.Text),
				new SqlParameter("@Id",SqlDbType.Int)
			};
			sqlParams[0].Value = o.siteName;
			sqlParams[1].Value = o.siteTitle;
			sqlParams[2].Value = o.siteUrl;
			sqlParams[3].Value = o.siteKeywords;
			sqlParams[4].Value = o.siteDesption;
			sqlParams[5].Value = o.siteCopyRight;
			// Id only selects the row; an Id with no matching row makes the method return 0
			// without error.
			sqlParams[6].Value = o.Id;
			return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, sqlStr.ToString(), sqlParams);
		}
		#endregion

		#region 查询

		/// <summary>
		/// 通过ID获取
		/// </summary>
		public Model.siteInfo getById(int Id)
		{
			// When no row matches, this parameterless instance is returned instead of null, so
			// callers cannot test for null to detect a miss.
			Model.siteInfo info=new Model.siteInfo();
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
				// Only the first row is read; Convert.ToString turns a NULL text column into an
				// empty string, while a NULL Id would make Convert.ToInt32 throw because DBNull
				// cannot convert to int.
				if(sqldr.Read())
				{
					info = new Model.siteInfo(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["siteName"]),
Convert.ToString(sqldr["siteTitle"]),
Convert.ToString(sqldr["siteUrl"]),
Convert.ToString(sqldr["siteKeywords"]),
Convert.ToString(sqldr["siteDesption"]),
Convert.ToString(sqldr["siteCopyRight"]));
				}
			}
			return info;
		}

		/// <summary>
		/// 查询所有
		/// </summary>
		public IList<Model.siteInfo> getAll()
		{
			IList<Model.siteInfo> list = new List<Model.siteInfo>();
			StringBuilder sqlstr = new StringBuilder();
			sqlstr.Append(sql_select);
			// Newest Ids come first; the leading space keeps the clause apart even though
			// sql_select already ends in one.
			sqlstr.Append(" order by Id desc");
			using (SqlDataReader sqldr = sqlHelper.ExecuteReader(sqlHelper.conn,CommandType.Text,sqlstr.ToString()))
			{
				while (sqldr.Read())
				{
					list.Add(new Model.siteInfo(
Convert.ToInt32(sqldr["Id"]),
Convert.ToString(sqldr["siteName"]),
Convert.ToString(sqldr["siteTitle"]),
Convert.ToString(sqldr["siteUrl"]),
Convert.ToString(sqldr["siteKeywords"]),
Convert.ToString(sqldr["siteDesption"]),
Convert.ToString(sqldr["siteCopyRight"])));
				}
				// The list is returned from inside using, so the reader is disposed after the rows
				// are copied; an empty table yields an empty list, not null.
				return list;
			}
		}
		#endregion
    }
}
