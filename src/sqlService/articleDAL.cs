/*
 * Reads and writes rows of the article table in SQL Server for the Iarticle contract. Each method
 * builds its SQL text in a StringBuilder and passes it to sqlHelper with sqlHelper.conn:
 * ExecuteNonQuery for writes, ExecuteScalar for counts and sums, and ExecuteReader for reads,
 * whose readers are drained inside using blocks into article objects (or, in getTags, one string).
 * The four column-list constants fix the column order that the readers index by ordinal. List
 * queries add an inner join to articleCategory so each row can carry the category's English name.
 * Paged lists take the top pageSize rows whose Id is not among the first page*pageSize rows under
 * the same filter and order, and each has a count method that mirrors its filters. Caller strings
 * are either bound as SqlParameters or, for comma-separated Id lists, reduced by toIdList to
 * integers first, while integer arguments are often concatenated straight into the SQL text.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Data.SqlClient;
using System.Data;
using Model;
using IService;
using DBUtility;
namespace sqlService
{
    /// <summary>
    /// Holds no instance state beyond the constant SQL fragments, so every call builds a fresh
    /// command and separate instances behave the same.
    /// </summary>
    public class articleDAL:Iarticle
    {
        /// <summary>
        /// Inner join, so list queries that use it return only articles whose articleCategoryId
        /// matches an existing articleCategory row. It also supplies categoryEname to the readers.
        /// </summary>
        private const string join_select = " inner join articleCategory on article.articleCategoryId=articleCategory.Id ";
        /// <summary>
        /// Column order here is relied on by ordinal reads: Id is 0, articleCategoryId 2,
        /// articleAuthorId 4, isShow 9, isTop 10, states 11 and Hits 12. Reordering or inserting a
        /// column shifts those indexes in getById and getAll. The text ends with "from article " so
        /// callers append a where clause directly after it.
        /// </summary>
        private const string sql_select = "Id,articleTitle,articleCategoryId,articleThumbnails,articleAuthorId,createTime,articleFrom,articleSummary,articleText,isShow,isTop,states,Hits from article ";
        /// <summary>
        /// Narrow projection for title-only lists: Id at 0, articleTitle at 1, articleCategoryId at
        /// 2 and categoryEname at 3. The article. prefixes are required because the joined
        /// articleCategory table also has an Id column.
        /// </summary>
        private const string textList_select = "article.Id,article.articleTitle,article.articleCategoryId,articleCategory.categoryEname from article ";
        /// <summary>
        /// Projection for lists that show a picture and text, with Id at 0 and articleCategoryId at
        /// 2 read by ordinal and the other columns read by name, including Hits and categoryEname
        /// from the join.
        /// </summary>
        private const string picList_select = "article.Id,article.articleTitle,article.articleCategoryId,article.articleThumbnails,article.createTime,article.articleText,article.Hits,articleCategory.categoryEname from article ";

        #region  Method

        /// <summary>
        ///增加一条记录
        /// </summary>
        public int insert(article o) 
        {
            // Id is left out of the column list, so its value comes from the database and any o.Id
            // set by the caller is ignored.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into article(");
            strSql.Append("articleTitle,articleCategoryId,articleThumbnails,articleAuthorId,createTime,articleFrom,articleSummary,articleText,isShow,isTop,states,Hits)");
            strSql.Append("values(");
            strSql.Append("@articleTitle,");
            strSql.Append("@articleCategoryId,");
            strSql.Append("@articleThumbnails,");
            strSql.Append("@articleAuthorId,");
            strSql.Append("@createTime,");
            strSql.Append("@articleFrom,");
            strSql.Append("@articleSummary,");
            strSql.Append("@articleText,");
            strSql.Append("@isShow,");
            strSql.Append("@isTop,");
            strSql.Append("@states,");
            strSql.Append("@Hits");
            strSql.Append(")");
            // The array positions must line up with the assignments below: index 0 is the title
            // and index 11 is Hits. createTime is sent as VarChar, so whatever string o.createTime
            // holds is handed to SQL Server to store as it stands.
            SqlParameter[] parameters = {
					new SqlParameter("@articleTitle", SqlDbType.VarChar),
					new SqlParameter("@articleCategoryId", SqlDbType.Int),
					new SqlParameter("@articleThumbnails", SqlDbType.VarChar),
					new SqlParameter("@articleAuthorId", SqlDbType.Int),
					new SqlParameter("@createTime", SqlDbType.VarChar),
					new SqlParameter("@articleFrom", SqlDbType.VarChar),
					new SqlParameter("@articleSummary", SqlDbType.VarChar),
					new SqlParameter("@articleText", SqlDbType.Text),
					new SqlParameter("@isShow", SqlDbType.Int),
					new SqlParameter("@isTop", SqlDbType.Int),
                    new SqlParameter("@states", SqlDbType.Int),
                    new SqlParameter("@Hits", SqlDbType.Int)
					};
            parameters[0].Value = o.articleTitle;
            parameters[1].Value = o.articleCategoryId;
            parameters[2].Value = o.articleThumbnails;
            parameters[3].Value = o.articleAuthorId;
            parameters[4].Value = o.createTime;
            parameters[5].Value = o.articleFrom;
            parameters[6].Value = o.articleSummary;
            parameters[7].Value = o.articleText;
            parameters[8].Value = o.isShow;
            parameters[9].Value = o.isTop;
            parameters[10].Value = o.states;
            parameters[11].Value = o.Hits;

            // Returns whatever sqlHelper.ExecuteNonQuery reports for the single insert statement.
            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);

        }
        /// <summary>
        ///删除一条数据
        /// </summary>
        public int del(int Id)
        {
            StringBuilder strSql = new StringBuilder();
            // Removes at most the row with this Id. No other table is touched here.
            strSql.Append("delete from article where Id=@Id");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)							};
            // Binding Id as an Int parameter means the statement text never changes between calls.
            parameters[0].Value = Id;
            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        ///更新一条记录
        /// </summary>
        public int update(article o) 
        {
            // Overwrites every column except Id, so a caller that wants to change one field must
            // first load the full record, for example through getById. Otherwise the remaining
            // fields are written with whatever the passed object holds.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update article set ");
            strSql.Append("articleTitle=@articleTitle,");
            strSql.Append("articleCategoryId=@articleCategoryId,");
            strSql.Append("articleThumbnails=@articleThumbnails,");
            strSql.Append("articleAuthorId=@articleAuthorId,");
            strSql.Append("createTime=@createTime,");
            strSql.Append("articleFrom=@articleFrom,");
            strSql.Append("articleSummary=@articleSummary,");
            strSql.Append("articleText=@articleText,");
            strSql.Append("isShow=@isShow,");
            strSql.Append("isTop=@isTop,");
            strSql.Append("states=@states,");
            strSql.Append("Hits=@Hits");
            // Without this where clause every row in the table would be overwritten.
            strSql.Append(" where Id=@Id");
            SqlParameter[] parameters = {
					new SqlParameter("@articleTitle", SqlDbType.VarChar),
					new SqlParameter("@articleCategoryId", SqlDbType.Int),
					new SqlParameter("@articleThumbnails", SqlDbType.VarChar),
					new SqlParameter("@articleAuthorId", SqlDbType.Int),
					new SqlParameter("@createTime", SqlDbType.VarChar),
					new SqlParameter("@articleFrom", SqlDbType.VarChar),
					new SqlParameter("@articleSummary", SqlDbType.VarChar),
					new SqlParameter("@articleText", SqlDbType.Text),
					new SqlParameter("@isShow", SqlDbType.Int),
					new SqlParameter("@isTop", SqlDbType.Int),
                    new SqlParameter("@states", SqlDbType.Int),
					new SqlParameter("@Hits", SqlDbType.Int),
					new SqlParameter("@Id", SqlDbType.Int)};
            // Id is the last entry, index 12, in the parameter array. The order of these
            // assignments does not matter, because each one targets an index.
            parameters[12].Value = o.Id;
            parameters[0].Value = o.articleTitle;
            parameters[1].Value = o.articleCategoryId;
            parameters[2].Value = o.articleThumbnails;
            parameters[3].Value = o.articleAuthorId;
            parameters[4].Value = o.createTime;
            parameters[5].Value = o.articleFrom;
            parameters[6].Value = o.articleSummary;
            parameters[7].Value = o.articleText;
            parameters[8].Value = o.isShow;
            parameters[9].Value = o.isTop;
            parameters[10].Value = o.states;
            parameters[11].Value = o.Hits;

            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        ///得到一个对象实体
        /// </summary>
        public article getById(int Id)
        {
            // Starts from a default article so the caller gets an object rather than null when no
            // row has this Id. Callers detect "not found" from that object's default values.
            article model = new article();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(sql_select);
            strSql.Append("where Id=@Id");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)			};
            parameters[0].Value = Id;
            // The reader is disposed by the using block below whether or not a row is found.
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            using (dr)
            {
                if (dr.Read())
                {
                    // Ordinal reads use the positions fixed by sql_select. GetInt32 needs those
                    // columns to be non-null int values, while the string columns go through
                    // ToString, which turns a database null into an empty string.
                    model = new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), dr.GetInt32(4), dr["createTime"].ToString(), dr["articleFrom"].ToString(), dr["articleSummary"].ToString(), dr["articleText"].ToString(), dr.GetInt32(9), dr.GetInt32(10), dr.GetInt32(11), dr.GetInt32(12));
                }
            }
            return model;
        }

        /// <summary>
        /// 获取后台的文章列表信息
        /// </summary>
        public IList<article> getAll(int page, int pageSize,string title)
        {
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            // pageSize is concatenated as an integer, so the page length becomes part of the SQL
            // text itself.
            strSql.Append("select top "+pageSize+" ");
            strSql.Append(sql_select);
            SqlDataReader dr;
            // Paging skips earlier pages with NOT IN. With page 2 and pageSize 10, the subquery
            // picks the 20 highest Ids and the outer query takes the next 10, rows 21 to 30 in
            // Id-descending order. Any page of zero or less returns the first pageSize rows.
            if (page > 0)
            {
                if (string.IsNullOrWhiteSpace(title))
                {
                    strSql.Append(" where Id not in(select top " + page * pageSize + " Id from article order by Id desc)");
                }
                else
                {
                    // The title filter appears in both the subquery and the outer query. The
                    // skipped Ids are the first rows of the filtered list, so the page boundaries
                    // follow the filtered results and not the whole table.
                    strSql.Append(" where Id not in(select top " + page * pageSize + " Id from article where articleTitle like '%'+@title+'%' order by Id desc) and articleTitle like '%'+@title+'%'");
                }
            }
            else {
                // On the first page there is only a where clause when a title is given. An empty
                // or whitespace-only title lists every article.
                if (!string.IsNullOrWhiteSpace(title)) strSql.Append(" where articleTitle like '%'+@title+'%'");
            }
            strSql.Append(" order by Id desc");
            SqlParameter[] parameters = {
					new SqlParameter("@title", SqlDbType.VarChar)};
            // The @title parameter is always attached, even when the SQL does not reference it. A
            // null title is sent as DBNull.
            parameters[0].Value = (object)title ?? DBNull.Value;
            dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            using (dr)
            {
                while (dr.Read())
                {
                    // Same ordinal mapping as getById, one article per row, in Id-descending
                    // order.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), dr.GetInt32(4), dr["createTime"].ToString(), dr["articleFrom"].ToString(), dr["articleSummary"].ToString(), dr["articleText"].ToString(), dr.GetInt32(9), dr.GetInt32(10), dr.GetInt32(11),dr.GetInt32(12)));
                }
               
                return list;
            }
        }
        /// <summary>
        /// 获取文章数量
        /// </summary>
        public int getCount(string title) 
        {
            StringBuilder strSql = new StringBuilder();
            // Counts with the same title filter that getAll applies, so callers can divide this
            // total by pageSize to get the page count.
            strSql.Append("select count(*) from article");
            if (!string.IsNullOrWhiteSpace(title)) strSql.Append(" where articleTitle like '%'+@title+'%'");
            SqlParameter[] parameters = {
					new SqlParameter("@title", SqlDbType.VarChar)};
            // Like getAll, the parameter is bound even when the where clause is not added.
            parameters[0].Value = (object)title ?? DBNull.Value;
            // The scalar is turned into a string and parsed, so count(*) comes back as a plain
            // int.
            return int.Parse(sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters).ToString());
        }
        /// <summary>
        /// 获取作者列表的信息
        /// </summary>
        public IList<article> getListInAuthor(int len,string Ids)
        {
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            // Takes the newest len articles by Id among all the listed authors combined, not len
            // per author.
            strSql.Append("select top " + len + " ");
            strSql.Append(sql_select);
            // Ids is reduced by toIdList to integers before being concatenated, so only digits,
            // signs and commas reach the in list. Callers need at least one valid integer in Ids
            // for the in list to have content.
            strSql.Append(" where articleAuthorId in("+toIdList(Ids)+") order by Id desc ");
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString());
            using (dr)
            {
                while (dr.Read())
                {
                    // The author Id, summary, isShow, isTop and states are filled with 0 or ""
                    // rather than read. Hits is read by name and cast, so it must be a non-null
                    // int.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(),0, dr["createTime"].ToString(), dr["articleFrom"].ToString(),"", dr["articleText"].ToString(), 0, 0, 0, (int)dr["Hits"]));
                }
            }
            return list;
        }

       /// <summary>
        /// 获取文字列表
       /// </summary>
       /// <param name="page">第几页，为0时取 top pagesize</param>
       /// <param name="pageSize">页大小</param>
       /// <param name="categoryId">栏目分类Id，为0是所有</param>
       /// <param name="hits">点击量大于此参数的文章</param>
       /// <param name="sh">是否审核通过的，1审核通过，0所有</param>
       /// <param name="Author">为0时忽略</param>
       /// <param name="by">排序方式，id:按Id降序排 其余按点击量降序</param>
        public IList<article> getTextList(int page, int pageSize, int categoryId, int hits, int sh, int Author,string by)
        {
            // The doc comment's values for page, sh, Author and by describe the filters, all of
            // which are applied twice when paging. Keep the subquery and the outer clause in step.
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + pageSize + " ");
            strSql.Append(textList_select);
            strSql.Append(join_select);
            if (page > 0)
            {
                // The subquery repeats the join and all the filters so that the skipped Ids are
                // exactly the rows shown on the earlier pages.
                strSql.Append(" where article.Id not in(select top " + pageSize * page + " article.Id from article ");
                strSql.Append(join_select);
                if (categoryId != 0)
                {
                    strSql.Append(" where  article.articleCategoryId=@articleCategoryId ");
                }
                else
                {
                    // With categoryId 0, every category is allowed except rows whose
                    // articleCategoryId is itself 0. This predicate also always opens the where
                    // clause, so the optional filters can begin with "and".
                    strSql.Append(" where  article.articleCategoryId<>0 ");
                }
                if (sh == 1) strSql.Append("and article.isShow=1 ");
                if (Author != 0) strSql.Append(" and article.articleAuthorId=@articleAuthorId ");
                // Strict greater-than: passing 0 drops articles with no hits, while passing -1
                // keeps every article whose Hits is 0 or more.
                strSql.Append(" and  article.Hits>" + hits + " ");
                // Only the exact, case-sensitive string "id" sorts by Id. Any other value, null
                // included, sorts by Hits with Id as the tie-breaker, and the subquery must use
                // the same order as the outer query.
                if (by == "id")
                {
                    strSql.Append("order by article.Id desc) ");
                }
                else {
                    strSql.Append("order by article.Hits desc,article.Id desc) ");
                }
                // Joins the NOT IN clause to the outer filters that follow.
                strSql.Append(" and ");
            }
            else
            {
                // No trailing space is needed after "where", because the category predicate that
                // follows starts with spaces.
                strSql.Append("where");
            }
            if (categoryId != 0)
            {
                strSql.Append("  article.articleCategoryId=@articleCategoryId ");
            }
            else
            {
                strSql.Append("  article.articleCategoryId<>0 ");
            }
            if (sh == 1) strSql.Append("and article.isShow=1 ");
            if (Author != 0) strSql.Append(" and article.articleAuthorId=@articleAuthorId ");
            strSql.Append(" and  article.Hits>" + hits + " ");
            if (by == "id")
            {
                strSql.Append("order by article.Id desc");
            }
            else {
                strSql.Append("order by article.Hits desc,article.Id desc ");
            }
            // Both parameters are always bound. When categoryId or Author is 0 the SQL does not
            // reference them, and the unused values are ignored.
            SqlParameter[] parameters = { 
					new SqlParameter("@articleCategoryId", SqlDbType.Int),
                    new SqlParameter("@articleAuthorId", SqlDbType.Int)
					};
            parameters[0].Value = categoryId;
            parameters[1].Value = Author;
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            using (dr)
            {
                while (dr.Read())
                {
                    // Only the Id, title, category Id and categoryEname are filled. categoryEname
                    // goes into the constructor slot that getById fills from articleFrom, so
                    // callers of this list read the category name from that field.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), "", 0, "", dr["categoryEname"].ToString(), "", "", 0, 0, 0, 0));
                }
            }
            return list;

        }

      /// <summary>
        /// 获取图文列表
      /// </summary>
      /// <param name="page">第几页，为-1时取 top pagesize</param>
      /// <param name="pageSize">页大小</param>
      /// <param name="categoryId">栏目分类Id，为0是所有</param>
      /// <param name="hits">点击量大于此参数的文章</param>
      /// <param name="sh">是否审核通过的，1审核通过，0所有</param>
      /// <param name="Author">为0时忽略</param>
      /// <param name="by">排序方式，id:按Id降序排 其余按点击量降序</param>
        public IList<article> getPicList(int page, int pageSize, int categoryId, int hits, int sh, int Author,string by)
        {
            // Same query shape and filters as getTextList, but uses picList_select, so each row
            // also carries the thumbnail, createTime, text and Hits.
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + pageSize + " ");
            strSql.Append(picList_select);
            strSql.Append(join_select);
            // Any page of zero or less takes the first pageSize rows; with page 3 and pageSize 8,
            // the 24 leading rows under the chosen order are skipped.
            if (page > 0)
            {
                strSql.Append(" where article.Id not in(select top " + pageSize * page + " article.Id from article ");
                strSql.Append(join_select);
                if (categoryId != 0)
                {
                    strSql.Append(" where  article.articleCategoryId=@articleCategoryId ");
                }
                else
                {
                    strSql.Append(" where  article.articleCategoryId<>0 ");
                }
                if (sh == 1) strSql.Append("and article.isShow=1 ");
                if (Author != 0) strSql.Append(" and article.articleAuthorId=@articleAuthorId ");
                // Filters are kept identical to the outer clause below; any change must be made in
                // both places, and in getqCount, for the totals to stay consistent.
                strSql.Append(" and  article.Hits>" + hits + " ");
                if (by == "id")
                {
                    strSql.Append("order by article.Id desc) ");
                }
                else {
                    strSql.Append("order by article.Hits desc,article.Id desc) ");
                }
                strSql.Append(" and ");
            }
            else {
                // The category predicate that follows begins with a space, which separates it from
                // "where".
                strSql.Append("where");
            }
            if (categoryId != 0)
            {
                strSql.Append(" article.articleCategoryId=@articleCategoryId ");
            }
            else {
                strSql.Append(" article.articleCategoryId<>0 ");
            }
            if (sh == 1) strSql.Append("and article.isShow=1 ");
            if (Author != 0) strSql.Append(" and article.articleAuthorId=@articleAuthorId ");
            strSql.Append(" and  article.Hits>" + hits + " ");
            if (by == "id")
            {
                strSql.Append("order by article.Id desc ");
            }
            else {
                strSql.Append("order by article.Hits desc,article.Id desc ");
            }
            
            SqlParameter[] parameters = { 
					new SqlParameter("@articleCategoryId", SqlDbType.Int),
                    new SqlParameter("@articleAuthorId", SqlDbType.Int)
					};
            parameters[0].Value = categoryId;
            parameters[1].Value = Author;
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            using (dr)
            {
                while (dr.Read())
                {
                    // categoryEname again goes into the slot getById fills from articleFrom. The
                    // author, summary and flag slots are set to 0 or "", and Hits is cast directly
                    // from the reader.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), 0, dr["createTime"].ToString(), dr["categoryEname"].ToString(),"", dr["articleText"].ToString(), 0, 0, 0, (int)dr["Hits"]));
                }
            }
            return list;
        }
          /// <summary>
        /// 获取近期热签文章
          /// </summary>
          /// <param name="len">文章数量</param>
          /// <param name="pubDate">某个时间之后如 2012-01-01 00:00:00</param>
          /// <param name="categoryId">栏目分类Id，为0是所有</param>
        public IList<article> getHotListByDate(int len, string pubDate, int categoryId)
        {
            // Returns the len most-hit articles whose createTime text contains pubDate, in either
            // its hyphen form or its slash form. The match is on text, not on a date comparison.
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + len + " ");
            strSql.Append(picList_select); 
            strSql.Append(join_select);
            // Both LIKE patterns declare '/' as the escape character. This lets the second pattern
            // match literal slashes in createTime.
            strSql.Append(" where (createTime like'%'+@createTime+'%'escape'/' or createTime like'%'+@createTime2+'%'escape'/') ");
            // With categoryId 0 no category filter is added, so every category, including
            // articleCategoryId 0, can appear here.
            if (categoryId != 0) strSql.Append(" and article.articleCategoryId=@articleCategoryId ");
            strSql.Append("order by article.Hits desc,article.Id desc ");
            SqlParameter[] parameters = {
					new SqlParameter("@createTime", SqlDbType.VarChar),
                    new SqlParameter("@createTime2", SqlDbType.VarChar),
					new SqlParameter("@articleCategoryId", SqlDbType.Int)
					};
            // pubDate must not be null, because Replace is called on it on the next line.
            parameters[0].Value = pubDate;
            // Each hyphen becomes a doubled slash, which under ESCAPE '/' matches one literal
            // slash. So a value such as "a-b" also matches stored text "a/b", covering createTime
            // values written with either separator.
            parameters[1].Value = pubDate.Replace("-", "//");
            parameters[2].Value = categoryId;
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            using (dr)
            {
                while (dr.Read())
                {
                    // createTime is not copied into the result (an empty string is passed), even
                    // though the projection selects it.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(),0,"", dr["categoryEname"].ToString(),"", dr["articleText"].ToString(), 0, 0, 0, (int)dr["Hits"]));
                }

            }
            return list;
        }
          /// <summary>
        /// 获近段时间内的热门文章
          /// </summary>
          /// <param name="len">文章数量</param>
          /// <param name="df">天数差小于此参数</param>
          /// <param name="ds">天数差大于此参数，防止新文章没点击率</param>
        public IList<article> getHotListOnDays(int len, int df, int ds, int categoryId)
        {
            // DATEDIFF counts day boundaries between createTime and now. The two strict bounds
            // keep an open window: with df 30 and ds 2, articles 3 to 29 days old qualify, ranked
            // by Hits and then by Id.
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + len + " ");
            strSql.Append(picList_select);
            strSql.Append(join_select);
            // createTime must be convertible to a date by SQL Server for DATEDIFF to run. df and
            // ds are concatenated as integers.
            strSql.Append(" where DATEDIFF(day,createTime,getDate())<" + df + " and DATEDIFF(day,createTime,getDate())>"+ds+"  ");
            // The category filter is concatenated as an integer rather than bound as a parameter.
            // Category 0 means no filter.
            if (categoryId != 0) strSql.Append(" and article.articleCategoryId=" + categoryId + " ");
            strSql.Append("order by article.Hits desc,article.Id desc ");

            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString());
            using (dr)
            {
                while (dr.Read())
                {
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), 0, "", dr["categoryEname"].ToString(), "", dr["articleText"].ToString(), 0, 0, 0, (int)dr["Hits"]));
                }

            }
            return list;
        }
        /// <summary>
        /// 获取任务发布时传来的所有文章ID
        /// </summary>
        /// <param name="ids">文章的ID字符串，sql时过滤sql敏感符号</param>
        public IList<article> getqList(string ids)
        {
            // Returns every article whose Id is in the list, with no top limit, newest Id first.
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(picList_select);
            strSql.Append(join_select);
            // toIdList keeps only the entries that parse as integers, so " 4, x,9" becomes "4,9".
            // At least one valid Id must remain for the in list to have content.
            strSql.Append(" where article.Id in(" + toIdList(ids) + ") order by article.Id desc ");
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString());
            using (dr)
            {
                while (dr.Read()) 
                {
                    // Hits and createTime are not carried over (0 and "" are passed).
                    // categoryEname fills the slot getById uses for articleFrom.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), 0, "", dr["categoryEname"].ToString(), "", dr["articleText"].ToString(), 0, 0, 0, 0));
                }
            }
            return list;
        }
        /// <summary>
        /// 获取上一篇下一篇
        /// </summary>
        /// <param name="Id">文章ID</param>
        /// <param name="categoryId">所属栏目</param>
        /// <param name="vType">0下一篇，1上一篇</param>
        public article getMaxMin(int Id, int categoryId, int vType) 
        {
            // Finds the neighbouring article by Id within the same category. There is no top
            // clause; only the first row of the ordered result is read.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(picList_select);
            strSql.Append(join_select);
            strSql.Append(" where article.articleCategoryId=" + categoryId + " ");
            // vType 1 looks for the largest smaller Id, using descending order. Any other value
            // looks for the smallest larger Id, using ascending order. For Id 50 with Ids 40, 48,
            // 53 and 60 in the category, vType 1 gives 48 and vType 0 gives 53.
            if (vType == 1)
            {
                strSql.Append(" and article.Id<" + Id + " order by article.Id desc");
            }
            else {
                strSql.Append(" and article.Id>"+Id+" order by article.Id asc");
            }
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString());
            using (dr)
            {
                if (dr.Read())
                {
                    return new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), 0, "", dr["categoryEname"].ToString(), "", dr["articleText"].ToString(), 0, 0, 0, 0);
                }
                // When no neighbour exists, a default article is returned instead of null, just as
                // getById does when nothing is found.
                return new article();
            }
        }

        /// <summary>
        /// 获取相关信息的文章
        /// </summary>
        /// <param name="kw1">关键字1</param>
        /// <param name="kw2">关键字2</param>
        /// <param name="kw3">关键字3</param>
        /// <param name="len">文章数量</param>
        /// <param name="categoryId">栏目分类Id</param>
        /// <param name="Id">文章ID小于此ID的文章</param>
        public IList<article> getxList(string kw1, string kw2, string kw3, int len, int categoryId, int Id)
        {
            // Returns up to len articles in one category with an Id below the given Id, newest
            // first. When any keyword is given, the title must contain at least one of them.
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top "+len+" ");
            strSql.Append(picList_select);
            strSql.Append(join_select);
            strSql.Append("where ");
            // When all three keywords are blank, only the category and Id filters apply, so the
            // result is simply the preceding articles in that category.
            if (string.IsNullOrWhiteSpace(kw1) && string.IsNullOrWhiteSpace(kw2) && string.IsNullOrWhiteSpace(kw3))
            {
                strSql.Append(" article.articleCategoryId=@articleCategoryId ");
            }
            else {
                // Blank keywords are bound as DBNull. Under SQL Server's default null
                // concatenation, '%'+NULL+'%' is NULL and its LIKE never matches, so only the
                // keywords actually given take part in the OR. Binding a whitespace keyword as-is
                // would instead match any title containing a space.
                strSql.Append(" (article.articleTitle like '%'+@kw1+'%' ");
                strSql.Append(" or article.articleTitle like '%'+@kw2+'%' ");
                strSql.Append(" or article.articleTitle like  '%'+@kw3+'%') ");
                strSql.Append(" and article.articleCategoryId=@articleCategoryId ");
            }
            // The Id bound makes this suited to "related articles": for Id 120, only articles with
            // Id 119 or lower can appear.
            strSql.Append("  and article.Id<@Id ");
            strSql.Append(" order by article.Id desc ");
            SqlParameter[] parameters = {
					new SqlParameter("@kw1", SqlDbType.VarChar),
                    new SqlParameter("@kw2", SqlDbType.VarChar),
					new SqlParameter("@kw3", SqlDbType.VarChar),
					new SqlParameter("@articleCategoryId", SqlDbType.Int),
					new SqlParameter("@Id", SqlDbType.Int)
					};
            parameters[0].Value = string.IsNullOrWhiteSpace(kw1) ? (object)DBNull.Value : kw1;
            parameters[1].Value = string.IsNullOrWhiteSpace(kw2) ? (object)DBNull.Value : kw2;
            parameters[2].Value = string.IsNullOrWhiteSpace(kw3) ? (object)DBNull.Value : kw3;
            parameters[3].Value = categoryId;
            parameters[4].Value = Id;
            
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            using (dr)
            {
                while (dr.Read())
                {
                    // Only the Id, title, category Id, thumbnail and categoryEname are filled. The
                    // text and Hits slots stay empty or zero.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), 0, "", dr["categoryEname"].ToString(), "", "", 0, 0, 0, 0));
                }

            }
            return list;
        }
        /// <summary>
        /// 增加点击量
        /// </summary>
        public void updateHits(int Id) 
        {
            // The increment happens inside the UPDATE itself, so Hits is never read into the
            // application first. An Id with no row changes nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update article set ");
            strSql.Append("Hits=(Hits+1)");
            strSql.Append(" where Id=@Id");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int)};

            parameters[0].Value = Id;
            // The result from ExecuteNonQuery is discarded, so callers cannot tell whether a row
            // was updated.
            sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 读取前台的文章分页列表数量
        /// </summary>
        public int getqCount(int categoryId, int sh, int Author, int hits) 
        {
            // Counts with the same category, hit threshold, isShow and author filters as
            // getTextList and getPicList, so its total matches their paging.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from article");
            if (categoryId != 0)
            {
                // Both branches open a where clause, which lets the conditions below always begin
                // with "and". categoryId 0 still excludes rows whose category is 0.
                strSql.Append(" where articleCategoryId=" + categoryId);
            }
            else {
                strSql.Append(" where articleCategoryId<>0");
            }
            // The article. prefix resolves against the single table in the from clause, since no
            // join is used here.
            strSql.Append(" and  article.Hits>" + hits + " ");
            if (sh == 1) strSql.Append("and isShow=1 ");
            if (Author != 0) strSql.Append(" and articleAuthorId="+Author+" ");
            return int.Parse(sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, strSql.ToString()).ToString());
        }
        /// <summary>
        /// 获取某作者的文章点击量总数
        /// </summary>
        public int getHitCount(int userId) 
        {
            // sum over no matching rows gives NULL, which is why the result is checked for empty
            // below.
            string strSql="select sum(Hits) from article where articleAuthorId="+userId;
            string res=sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, strSql).ToString();
            // A database null arrives as DBNull, whose ToString is an empty string. Without this
            // line int.Parse would throw for an author with no articles.
            if (string.IsNullOrWhiteSpace(res)) res="0";
            return int.Parse(res);
        }
        /// <summary>
        /// 获取所有已存在的tags
        /// </summary>
        public string getTags() 
        {
            string tags = "";
            StringBuilder strSql = new StringBuilder();
            // The articleSummary column holds the tag text here. Each distinct non-empty summary
            // appears once, ordered by the highest Hits among the articles sharing it.
            strSql.Append("select articleSummary,max(Hits) as Hits from article where articleSummary<>'' group by articleSummary order by Hits desc");
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString());
            using (dr)
            {
                while (dr.Read())
                {
                    // Each value gets a trailing comma, so the summaries "a" and "b" produce
                    // "a,b,". No rows produce an empty string.
                    tags += dr[0] + ",";
                }
            }
            return tags;
        }
        /// <summary>
        /// 删除自定义标签
        /// </summary>
        public int delTags(string tag)
        {
            StringBuilder strSql = new StringBuilder();
            // Removes every occurrence of the tag text from matching summaries, then collapses one
            // doubled comma. "x,t,y" with tag "t" becomes "x,,y" and then "x,y". Matching is by
            // substring, not by whole comma-separated entry.
            strSql.Append("update article set articleSummary=REPLACE(REPLACE(articleSummary,''+@tag+'',''),',,',',') where articleSummary like '%'+@tag+'%'");
            SqlParameter[] parameters = {
					new SqlParameter("@tag", SqlDbType.VarChar)};

            parameters[0].Value = tag;
            // Returns what ExecuteNonQuery reports for the update, covering every row whose
            // summary contained the tag.
            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 根据标签获取文章
        /// </summary>
        /// <param name="page">第几页，为-1时取 top pagesize</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="hits">点击量大于此参数的文章</param>
        /// <param name="sh">是否审核通过的，1审核通过，0所有</param>
        /// <param name="by">排序方式，id:按Id降序排 其余按点击量降序</param>
        public IList<article> getBytag(string tag, int page, int pageSize, int hits, int sh, string by) 
        {
            // Same NOT IN paging as getPicList, but filtered by tag text in articleSummary instead
            // of category and author. Any page of zero or less gives the first page.
            IList<article> list = new List<article>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + pageSize + " ");
            strSql.Append(picList_select);
            strSql.Append(join_select);
            if (page > 0)
            {
                strSql.Append(" where article.Id not in(select top " + pageSize * page + " article.Id from article ");
                strSql.Append(join_select);
                // The tag filter, isShow check, hit threshold and order must match the outer
                // clause below so the skipped Ids line up with the earlier pages.
                strSql.Append(" where article.articleSummary like '%'+@tag+'%' ");
               
                if (sh == 1) strSql.Append("and article.isShow=1 ");
                strSql.Append(" and  article.Hits>" + hits + " ");
                if (by == "id")
                {
                    strSql.Append("order by article.Id desc) ");
                }
                else {
                    strSql.Append("order by article.Hits desc,article.Id desc) ");
                }
                strSql.Append(" and ");
            }
            else
            {
                // The following tag predicate starts with a space, which separates it from
                // "where".
                strSql.Append("where");
            }
            strSql.Append(" article.articleSummary like '%'+@tag+'%' ");
            if (sh == 1) strSql.Append("and article.isShow=1 ");
            strSql.Append(" and  article.Hits>" + hits + " ");
            if (by == "id")
            {
                strSql.Append("order by article.Id desc ");
            }
            else {
                strSql.Append("order by article.Hits desc,article.Id desc ");
            }
           
            SqlParameter[] parameters = { 
					new SqlParameter("@tag", SqlDbType.VarChar)	};
            parameters[0].Value = tag;
            SqlDataReader dr = sqlHelper.ExecuteReader(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            using (dr)
            {
                while (dr.Read())
                {
                    // createTime and Hits are kept so tag listings can show them. categoryEname
                    // goes into the articleFrom slot as in the other joined lists.
                    list.Add(new article(dr.GetInt32(0), dr["articleTitle"].ToString(), dr.GetInt32(2), dr["articleThumbnails"].ToString(), 0, dr["createTime"].ToString(), dr["categoryEname"].ToString(), "", dr["articleText"].ToString(), 0, 0, 0, (int)dr["Hits"]));
                }
            }
            return list;
        }
        /// <summary>
        /// 获取某个Tag的文章数量
        /// </summary>
        public int getCountByTag(string tag, int hits) 
        {
            StringBuilder strSql = new StringBuilder();
            // Counts by hit threshold and tag substring only. It does not apply the isShow filter
            // that getBytag adds when sh is 1, and it does not need the category join.
            strSql.Append("select count(Id) from  article where hits>" + hits + " and articleSummary like '%'+@tag+'%'");
            SqlParameter[] parameters = { 
					new SqlParameter("@tag", SqlDbType.VarChar)	};
            parameters[0].Value = tag;
            return int.Parse(sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters).ToString());
        }

        /// <summary>
        /// 获取推荐数量
        /// </summary>
        public int getLikeCount(int articleAuthorId)
        {
            StringBuilder strSql = new StringBuilder();
            // Adds up the states column across all of one author's articles. The author Id is
            // concatenated as an integer.
            strSql.Append("select sum(states) from article where articleAuthorId=" + articleAuthorId);
            string res = sqlHelper.ExecuteScalar(sqlHelper.conn, CommandType.Text, strSql.ToString()).ToString();
            // An author with no rows yields DBNull, whose ToString is empty, so the result is
            // mapped to 0 before parsing.
            if (string.IsNullOrWhiteSpace(res)) res = "0";
            return int.Parse(res);
        }

        /// <summary>
        /// 只保留逗号分隔的整数Id
        /// </summary>
        private static string toIdList(string ids)
        {
            // Produces an in-list body from a comma-separated string. Each entry is trimmed and
            // kept only if int.TryParse accepts it, and is then rewritten from the parsed number,
            // so " 7, a,007 ,-2" becomes "7,7,-2".
            List<string> list = new List<string>();
            // A null input yields an empty string. Duplicates are kept as they are.
            if (ids != null)
            {
                foreach (string s in ids.Split(','))
                {
                    int n;
                    if (int.TryParse(s.Trim(), out n)) list.Add(n.ToString());
                }
            }
            // Joins the surviving integers with commas. An empty list gives an empty string, so
            // callers need at least one valid Id.
            return string.Join(",", list);
        }
        #endregion
    }
}
