/*
 * Maps rows of the flink table (Id, linkTitle, linkUrl) to and from Model.flink through sqlHelper
 * and its shared sqlHelper.conn. Inserts, updates and deletes are parameterised statements whose
 * int result is passed back from sqlHelper.ExecuteNonQuery. getById reads one row, and getAll
 * reads the whole table newest-first by Id, each through a reader closed by a using block.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using IService;
using DBUtility;//Please add references
namespace sqlService
{
	/// <summary>
	/// 数据访问类:flinkDAL
	/// </summary>
	public class flinkDAL:Iflink
	{
		public flinkDAL()
		{}
		#region  BasicMethod

		/// <summary>
		/// The trailing space lets where and order by clauses follow directly, and Id sitting first
		/// is what dr.GetInt32(0) relies on.
		/// </summary>
		private const string sql_select = "select Id,linkTitle,linkUrl from flink ";
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int insert(Model.flink o)
		{
			// Id is not in the column list, so the database assigns it and o.Id is ignored.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into flink(");
			strSql.Append("linkTitle,linkUrl)");
			strSql.Append(" values (");
			strSql.Append("@linkTitle,@linkUrl)");
			SqlParameter[] parameters = {
					new SqlParameter("@linkTitle", SqlDbType.VarChar),
					new SqlParameter("@linkUrl", SqlDbType.VarChar)};
			parameters[0].Value = o.linkTitle;
			parameters[1].Value = o.linkUrl;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int del(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from flink where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
			parameters[0].Value = Id;


            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int update(Model.flink o)
		{
			// Rewrites both link columns of the row whose Id equals o.Id; an Id with no row
			// updates nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update flink set ");
			strSql.Append("linkTitle=@linkTitle,");
			strSql.Append("linkUrl=@linkUrl");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@linkTitle", SqlDbType.VarChar),
					new SqlParameter("@linkUrl", SqlDbType.VarChar),
					new SqlParameter("@Id", SqlDbType.Int)};
			parameters[0].Value = o.linkTitle;
			parameters[1].Value = o.linkUrl;
			parameters[2].Value = o.Id;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 根据编号ID得到对象
		/// </summary>
		public Model.flink getById(int Id)
		{
			// Returned unchanged when no row matches, so a missing Id comes back as a default
			// Model.flink rather than null.
			Model.flink model = new Model.flink();

			StringBuilder strSql = new StringBuilder();
			strSql.Append(sql_select);
			strSql.Append("where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
			parameters[0].Value = Id;


            using (SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    model = new Model.flink(dr.GetInt32(0), dr["linkTitle"].ToString(), dr["linkUrl"].ToString());
                }
            }
            return model;
		}

		
		/// <summary>
		/// 获得列表
		/// </summary>
		public IList<Model.flink> getAll()
		{
            // There is no paging or filter, so every row is loaded, and a NULL title or URL
            // becomes an empty string through ToString.
            IList<Model.flink> list = new List<Model.flink>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append(sql_select);
			strSql.Append(" order by Id desc");
            using (SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString()))
            {
                while (dr.Read())
                {
                    list.Add(new Model.flink(dr.GetInt32(0), dr["linkTitle"].ToString(), dr["linkUrl"].ToString()));
                }
            }
            return list;
		}

		#endregion

        
	}
}
