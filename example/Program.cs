/*
 * Runs the data access layer through its interfaces. It adds a category, a user and two articles,
 * logs the user in, then prints that user's articles in the category and how many there are.
 */
using System;
using IService;
using Model;
using sqlService;

namespace example
{
    /// <summary>
    /// 示例:像网站那样通过IService接口使用数据访问层，连接字符串取自App.config
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 添加分类、用户和两篇文章，再列出、登录、计数
        /// </summary>
        public static void Main()
        {
            IarticleCategory categories = new articleCategoryDAL();
            IuserInfo users = new userInfoDAL();
            Iarticle articles = new articleDAL();

            categories.Insert(new articleCategory(0, "Notes", "笔记", "notes", "", "c#,sql", "Notes on code"));
            // The category's Id is read back by name here, because the object built above carries
            // 0.
            int categoryId = categories.getByName("notes").Id;
            users.insert(new userInfo(0, "alice", "alice@example.com", "", "", "", 0, "", "", "secret", 1));
            userInfo alice = users.getLoginUser("alice@example.com", "secret");
            // Stored as formatted text because article.createTime is a string.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            articles.insert(new article(0, "Hello, blog", categoryId, "", alice.Id, now, "", "", "First post", 1, 0, 0, 3));
            articles.insert(new article(0, "SQL notes", categoryId, "", alice.Id, now, "", "sql", "Second post", 1, 0, 0, 8));

            Console.WriteLine("logged in: " + alice.userName + " (Id " + alice.Id + ")");
            // Takes up to ten articles from this category by this author.
            foreach (article a in articles.getTextList(0, 10, categoryId, 0, 1, alice.Id, "hits"))
            {
                Console.WriteLine("article " + a.Id + ": " + a.articleTitle + " in " + a.articleFrom);
            }
            Console.WriteLine("articles: " + articles.getqCount(categoryId, 1, alice.Id, 0));
        }
    }
}
