/*
 * Reads and writes rows of the comments table through the static sqlHelper and its shared
 * sqlHelper.conn, mapping each row to and from Model.comments. Every statement is parameterised
 * text. The write methods hand back the int from sqlHelper.ExecuteNonQuery, and the reads fill
 * models from a SqlDataReader closed by a using block. getAll pages newest-first by Id, optionally
 * filtered by commentAId and commentShow, and commentSH sets the commentShow value that getAll's
 * sh filter tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using IService;
using DBUtility;//Please add references
namespace sqlService
{
	/// <summary>
	/// 数据访问类:commentsDAL
	/// </summary>
	public class commentsDAL:Icomments
	{
		public commentsDAL()
		{}
		#region  BasicMethod

		/// <summary>
		/// This column order fixes the reader ordinals used below (Id 0, commentType 1, commentAId
		/// 2, commentShow 7), and the trailing space lets a where clause be appended directly.
		/// </summary>
		private const string sql_select = "select Id,commentType,commentAId,commentIP,commentFrom,commentText,commentTime,commentShow from comments ";
	

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int insert(Model.comments o)
		{
			// Id is left out of the column list, so the database supplies it and o.Id is not used.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into comments(");
			strSql.Append("commentType,commentAId,commentIP,commentFrom,commentText,commentTime,commentShow)");
			strSql.Append(" values (");
			strSql.Append("@commentType,@commentAId,@commentIP,@commentFrom,@commentText,@commentTime,@commentShow)");
			SqlParameter[] parameters = {
					new SqlParameter("@commentType", SqlDbType.Int),
					new SqlParameter("@commentAId", SqlDbType.Int),
					new SqlParameter("@commentIP", SqlDbType.VarChar),
					new SqlParameter("@commentFrom", SqlDbType.VarChar),
					new SqlParameter("@commentText", SqlDbType.Text),
					new SqlParameter("@commentTime", SqlDbType.VarChar),
					new SqlParameter("@commentShow", SqlDbType.Int)};
			parameters[0].Value = o.commentType;
			parameters[1].Value = o.commentAId;
			parameters[2].Value = o.commentIP;
			parameters[3].Value = o.commentFrom;
			parameters[4].Value = o.commentText;
			parameters[5].Value = o.commentTime;
            parameters[6].Value = o.commentShow;

			return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int del(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from comments where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
			parameters[0].Value = Id;


            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int update(Model.comments o)
		{
			// Overwrites all seven data columns of the row whose Id equals o.Id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update comments set ");
			strSql.Append("commentType=@commentType,");
			strSql.Append("commentAId=@commentAId,");
			strSql.Append("commentIP=@commentIP,");
			strSql.Append("commentFrom=@commentFrom,");
			strSql.Append("commentText=@commentText,");
			strSql.Append("commentTime=@commentTime,");
			strSql.Append("commentShow=@commentShow");
			strSql.Append(" where Id=@Id");
			SqlParameter[] parameters = {
					new SqlParameter("@commentType", SqlDbType.Int),
					new SqlParameter("@commentAId", SqlDbType.Int),
					new SqlParameter("@commentIP", SqlDbType.VarChar),
					new SqlParameter("@commentFrom", SqlDbType.VarChar),
					new SqlParameter("@commentText", SqlDbType.Text),
					new SqlParameter("@commentTime", SqlDbType.VarChar),
					new SqlParameter("@commentShow", SqlDbType.Int),
					new SqlParameter("@Id", SqlDbType.Int)};
			parameters[0].Value = o.commentType;
			parameters[1].Value = o.commentAId;
			parameters[2].Value = o.commentIP;
			parameters[3].Value = o.commentFrom;
			parameters[4].Value = o.commentText;
			parameters[5].Value = o.commentTime;
			parameters[6].Value = o.commentShow;
			parameters[7].Value = o.Id;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);


		}

		/// <summary>
		/// 根据编号ID得到对象
		/// </summary>
		public Model.comments getById(int Id)
		{
			// This default object is what comes back when no row matches, so a missing Id yields
			// an empty model, not null.
			Model.comments model = new Model.comments();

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
                    // Int columns are read by ordinal with GetInt32, which throws on NULL; string
                    // columns are read by name, and ToString turns a DBNull into an empty string.
                    model = new Model.comments(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr["commentIP"].ToString(), dr["commentFrom"].ToString(), dr["commentText"].ToString(), dr["commentTime"].ToString(),dr.GetInt32(7));
                }
            }
            return model;
		}

		
		/// <summary>
		/// 获得列表
		/// </summary>
        public IList<Model.comments> getAll(int page, int pageSize, int AId,int sh)
        {
            IList<Model.comments> list = new List<Model.comments>();
            StringBuilder strSql = new StringBuilder();
            String wheresql = "";
            // Puts top N after the select keyword, so pageSize 10 gives "select top 10  Id,...";
            // pageSize is concatenated as a number rather than passed as a parameter.
            String tempsel = sql_select.Replace("select", "select top " + pageSize + " ");
            strSql.Append(tempsel);
            // page is zero-based: the subquery takes the first page*pageSize Ids under the same
            // filters and the outer query excludes them. For page 2, pageSize 10, AId 5 and sh 1,
            // the result is rows 21 to 30 of the filtered newest-first list.
            if (page > 0)
            {
                wheresql = "where Id not in(select top " + (page * pageSize) + " Id from comments ";
                if (AId > 0)
                {
                    wheresql += "where commentAId=@AId ";
                    if (sh == 1)
                        wheresql += " and  commentShow=1 ";
                }
                else
                {
                    if (sh == 1)
                        wheresql += " where  commentShow=1 ";
                }
                wheresql += "order by Id desc)";
                // The outer query repeats the filters so the page comes from the same set the
                // subquery skipped through.
                if (AId > 0)
                    wheresql += " and commentAId=@AId ";
                if (sh == 1)
                    wheresql += " and commentShow=1 ";
            }
            else
            {
                // A page of 0 or below needs no subquery. An AId of 0 or below means no article
                // filter, and any sh other than 1 includes every commentShow value.
                if (AId > 0)
                {
                    wheresql += " where commentAId=@AId ";
                    if (sh == 1)
                        wheresql += " and  commentShow=1 ";
                }
                else
                {
                    if (sh == 1)
                        wheresql += " where commentShow=1 ";
                }
            }
            
            strSql.Append(wheresql);
            strSql.Append(" order by Id desc");
            // @AId is always supplied, though the text refers to it only when AId is greater than
            // 0.
            SqlParameter[] parameters = {
					new SqlParameter("@AId", SqlDbType.Int)			};
            parameters[0].Value = AId;
            using (SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Model.comments(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr["commentIP"].ToString(), dr["commentFrom"].ToString(), dr["commentText"].ToString(), dr["commentTime"].ToString(), dr.GetInt32(7)));
                }
            }
            return list;
        }

        public int getCount()
        {

            string sql = "select count(*) from comments";
            // Counts every row, ignoring commentAId and commentShow, so it can differ from the
            // filtered set that getAll pages through.
            return (int)sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, sql);

        }
        #endregion


        public int commentSH(int Id)
        {
         
            // Sets commentShow to 1 for one row, the value that getAll selects when sh is 1.
            string sql = "update comments set commentShow=1 where Id=@Id";
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
            parameters[0].Value = Id;
            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, sql, parameters);
        }
	}
}
