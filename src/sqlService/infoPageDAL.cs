/*
 * Maps rows of the infoPage table (Id, PageName, PageUrl, PageContent) to and from Model.infoPage
 * through sqlHelper and its shared sqlHelper.conn. Each write is a parameterised statement
 * returning the int from sqlHelper.ExecuteNonQuery. Each read builds models from a reader closed
 * by a using block, and getAll returns every page ordered by descending Id.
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
	/// 数据访问类:infoPageDAL
	/// </summary>
	public class infoPageDAL:IinfoPage
	{
		public infoPageDAL()
		{}
		#region  BasicMethod

		/// <summary>
		/// Id sits at ordinal 0, which GetInt32(0) depends on, and the trailing space allows where
		/// and order by to be appended directly.
		/// </summary>
		private const string sql_select = "select Id,PageName,PageUrl,PageContent from infoPage ";
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int insert(Model.infoPage o)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into infoPage(");
			strSql.Append("PageName,PageUrl,PageContent)");
			strSql.Append(" values (");
			strSql.Append("@PageName,@PageUrl,@PageContent)");
			// PageContent is sent as SqlDbType.Text and the name and URL as VarChar; Id is left
			// out, so the database supplies it.
			SqlParameter[] parameters = {
					new SqlParameter("@PageName", SqlDbType.VarChar),
					new SqlParameter("@PageUrl", SqlDbType.VarChar),
					new SqlParameter("@PageContent", SqlDbType.Text)};
			parameters[0].Value = o.PageName;
			parameters[1].Value = o.PageUrl;
			parameters[2].Value = o.PageContent;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int del(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from infoPage where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
			parameters[0].Value = Id;


            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int update(Model.infoPage o)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update infoPage set ");
			strSql.Append("PageName=@PageName,");
			strSql.Append("PageUrl=@PageUrl,");
			strSql.Append("PageContent=@PageContent");
			strSql.Append(" where Id=@Id");
			// The parameter order follows the SET list with @Id last for the where clause, and
			// every column except Id is overwritten.
			SqlParameter[] parameters = {
					new SqlParameter("@PageName", SqlDbType.VarChar),
					new SqlParameter("@PageUrl", SqlDbType.VarChar),
					new SqlParameter("@PageContent", SqlDbType.Text),
					new SqlParameter("@Id", SqlDbType.Int)};
			parameters[0].Value = o.PageName;
			parameters[1].Value = o.PageUrl;
			parameters[2].Value = o.PageContent;
			parameters[3].Value = o.Id;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 根据编号ID得到对象
		/// </summary>
		public Model.infoPage getById(int Id)
		{
			// Stays the default Model.infoPage when no row has this Id, so callers get an empty
			// object instead of null.
			Model.infoPage model = new Model.infoPage();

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
                    // NULL text columns become empty strings through ToString, while GetInt32 on
                    // Id needs a non-null value.
                    model = new Model.infoPage(dr.GetInt32(0), dr["PageName"].ToString(), dr["PageUrl"].ToString(), dr["PageContent"].ToString());
                }
            }
            return model;
		}

		
		/// <summary>
		/// 获得列表
		/// </summary>
		public IList<Model.infoPage> getAll()
		{
            IList<Model.infoPage> list = new List<Model.infoPage>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append(sql_select);
			strSql.Append(" order by Id desc");
            // Reads every page, including its full PageContent text, with no paging.
            using (SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString()))
            {
                while (dr.Read())
                {
                    list.Add(new Model.infoPage(dr.GetInt32(0), dr["PageName"].ToString(), dr["PageUrl"].ToString(), dr["PageContent"].ToString()));
                }
            }
            return list;
		}

		#endregion

        
	}
}
