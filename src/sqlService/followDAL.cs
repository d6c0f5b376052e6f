/*
 * Maps rows of the follow table (Id, userId, myFollow, followMe) to and from Model.follow using
 * sqlHelper and the shared sqlHelper.conn. Writes are parameterised statements returning the int
 * from sqlHelper.ExecuteNonQuery, and reads fill models from a reader closed by a using block.
 * Besides lookup by row Id and a full newest-first listing, getByUserId finds a row by its userId
 * column. myFollow and followMe are stored and returned as plain strings.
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
	/// 数据访问类:followDAL
	/// </summary>
	public class followDAL:Ifollow
	{
		public followDAL()
		{}
		#region  BasicMethod

		/// <summary>
		/// The column order matches the ordinals read back (Id at 0, userId at 1), and the trailing
		/// space lets a where or order by clause follow directly.
		/// </summary>
		private const string sql_select = "select Id,userId,myFollow,followMe from follow ";
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int insert(Model.follow o)
		{
			// Id is omitted from the insert, so the database supplies it and o.Id is not used.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into follow(");
			strSql.Append("userId,myFollow,followMe)");
			strSql.Append(" values (");
			strSql.Append("@userId,@myFollow,@followMe)");
			SqlParameter[] parameters = {
					new SqlParameter("@userId", SqlDbType.Int),
					new SqlParameter("@myFollow", SqlDbType.VarChar),
					new SqlParameter("@followMe", SqlDbType.VarChar)};
			parameters[0].Value = o.userId;
			parameters[1].Value = o.myFollow;
			parameters[2].Value = o.followMe;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int del(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from follow where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
			parameters[0].Value = Id;


            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int update(Model.follow o)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update follow set ");
			strSql.Append("userId=@userId,");
			strSql.Append("myFollow=@myFollow,");
			strSql.Append("followMe=@followMe");
			strSql.Append(" where Id=@Id");
			// @Id is listed first here, while the SQL text has it last; SqlClient binds parameters
			// by name, so array order need not follow the text.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int),
					new SqlParameter("@userId", SqlDbType.Int),
					new SqlParameter("@myFollow", SqlDbType.VarChar),
					new SqlParameter("@followMe", SqlDbType.VarChar)};
			parameters[0].Value = o.Id;
			parameters[1].Value = o.userId;
			parameters[2].Value = o.myFollow;
			parameters[3].Value = o.followMe;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 根据编号ID得到对象
		/// </summary>
		public Model.follow getById(int Id)
		{
			// This default Model.follow is returned when no row has the given Id.
			Model.follow model = new Model.follow();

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
                    model = new Model.follow(dr.GetInt32(0), dr.GetInt32(1), dr["myFollow"].ToString(), dr["followMe"].ToString());
                }
            }
            return model;
		}

        /// <summary>
        /// 根据会员UserId得到对象
        /// </summary>
        public Model.follow getByUserId(int Id)
        {
            // The argument is matched against userId, not the row Id. If several rows share that
            // userId, only the first one the reader returns is used, and with no match a default
            // Model.follow comes back.
            Model.follow model = new Model.follow();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql_select);
            strSql.Append("where userId=@userId");
            SqlParameter[] parameters = {
					new SqlParameter("@userId", SqlDbType.Int)			};
            parameters[0].Value = Id;


            using (SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    model = new Model.follow(dr.GetInt32(0), dr.GetInt32(1), dr["myFollow"].ToString(), dr["followMe"].ToString());
                }
            }
            return model;
        }


		/// <summary>
		/// 获得列表
		/// </summary>
		public IList<Model.follow> getAll()
		{
            // Loads the whole table with no filter or paging, newest Id first.
            IList<Model.follow> list = new List<Model.follow>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append(sql_select);
			strSql.Append(" order by Id desc");
            using (SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString()))
            {
                while (dr.Read())
                {
                    // GetInt32 on Id and userId needs non-null values, and NULL string columns
                    // become empty strings through ToString.
                    list.Add(new Model.follow(dr.GetInt32(0), dr.GetInt32(1), dr["myFollow"].ToString(), dr["followMe"].ToString()));
                }
            }
            return list;
		}

		#endregion

        
	}
}
