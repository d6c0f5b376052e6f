/*
 * Runs add, edit, delete, get and list round trips for the site's smaller tables, each against a
 * fresh database from the dbTest base, so tables start empty and insertion order decides list
 * order. Most tests read a new row's id back from getAll before editing it. After a delete, either
 * the list shrinks or getById returns an object with Id 0 rather than null. Beyond this common
 * pattern, the tests check that Chinese text and long page content come back unchanged. They also
 * cover lookups by English category name and by user id, and navigation ordering by navSequence.
 */
using System.Linq;
using IService;
using Model;
using Xunit;

namespace sqlService.Tests
{
    /// <summary>
    /// The site's small tables
    /// </summary>
    public class siteTablesTests : dbTest
    {
        [Fact]
        public void userTypes_add_edit_delete_get_and_list_newest_first()
        {
            IuserType dal = new userTypeDAL();
            // A Chinese type name checks that non-ASCII text is stored and read back unchanged.
            Assert.Equal(1, dal.insert(new userType(0, "管理员")));
            dal.insert(new userType(0, "member"));
            // The list is newest first, so member comes before the earlier row and getAll()[0]
            // below is member.
            Assert.Equal(new[] { "member", "管理员" }, dal.getAll().Select(o => o.TypeName));
            int id = dal.getAll()[0].Id;
            Assert.Equal(1, dal.update(new userType(id, "vip")));
            Assert.Equal("vip", dal.getById(id).TypeName);
            Assert.Equal(1, dal.del(id));
            Assert.Equal(0, dal.getById(id).Id);
        }

        [Fact]
        public void articleCategories_are_found_by_id_and_english_name_but_not_by_a_null_name()
        {
            IarticleCategory dal = new articleCategoryDAL();
            // The fourth constructor argument is the English name that getByName searches and
            // categoryEname returns.
            Assert.Equal(1, dal.Insert(new articleCategory(0, "新闻", "news", "news", "", "k", "d")));
            dal.Insert(new articleCategory(0, "Tech", "tech", "tech", "bz", "k2", "d2"));
            articleCategory news = dal.getByName("news");
            Assert.Equal("新闻", news.categoryTitle);
            Assert.Equal("news", dal.getById(news.Id).categoryEname);
            // A null name matches no row and yields an object with Id 0.
            Assert.Equal(0, dal.getByName(null).Id);
            Assert.Equal(1, dal.update(new articleCategory(news.Id, "News", "news", "world", "", "k", "d")));
            // Changing the English name to world moves the lookup with it; the old name news no
            // longer finds this row.
            Assert.Equal("News", dal.getByName("world").categoryTitle);
            Assert.Equal(new[] { "tech", "world" }, dal.getAll().Select(o => o.categoryEname));
            Assert.Equal(1, dal.del(news.Id));
            Assert.Single(dal.getAll());
        }

        [Fact]
        public void friendLinks_add_edit_delete_get_and_list()
        {
            Iflink dal = new flinkDAL();
            Assert.Equal(1, dal.insert(new flink(0, "Blog", "http://blog.example")));
            // Single reads the id and also asserts that exactly one link exists.
            int id = dal.getAll().Single().Id;
            Assert.Equal(1, dal.update(new flink(id, "Blog 2", "http://two.example")));
            Assert.Equal("http://two.example", dal.getById(id).linkUrl);
            Assert.Equal(1, dal.del(id));
            Assert.Empty(dal.getAll());
        }

        [Fact]
        public void infoPages_add_edit_delete_get_and_list()
        {
            IinfoPage dal = new infoPageDAL();
            // 6000 characters is more than 4000, the longest fixed nvarchar length in SQL Server,
            // so the equality check below fails if the content is cut anywhere between write and
            // read.
            string content = new string('长', 6000);
            Assert.Equal(1, dal.insert(new infoPage(0, "About", "about.html", content)));
            infoPage page = dal.getAll().Single();
            Assert.Equal(content, dal.getById(page.Id).PageContent);
            Assert.Equal(1, dal.update(new infoPage(page.Id, "Contact", "contact.html", "mail us")));
            Assert.Equal("Contact", dal.getById(page.Id).PageName);
            Assert.Equal(1, dal.del(page.Id));
            Assert.Equal(0, dal.getById(page.Id).Id);
        }

        [Fact]
        public void siteInfo_add_edit_delete_get_and_list()
        {
            IsiteInfo dal = new siteInfoDAL();
            Assert.Equal(1, dal.insert(new siteInfo(0, "Blog", "My blog", "http://blog.example", "c#", "a blog", "(c) 2026")));
            int id = dal.getAll().Single().Id;
            Assert.Equal(1, dal.update(new siteInfo(id, "Blog", "Our blog", "http://blog.example", "c#,sql", "a blog", "(c) 2026")));
            Assert.Equal("c#,sql", dal.getById(id).siteKeywords);
            // The last constructor field is read back as well, so a column shifted or dropped by
            // the update would show here.
            Assert.Equal("(c) 2026", dal.getById(id).siteCopyRight);
            Assert.Equal(1, dal.del(id));
            Assert.Empty(dal.getAll());
        }

        [Fact]
        public void siteNav_lists_by_navSequence_then_newest_first()
        {
            IsiteNav dal = new siteNavDAL();
            dal.insert(new siteNav(0, "About", "about.html", 2));
            dal.insert(new siteNav(0, "Home", "/", 1));
            dal.insert(new siteNav(0, "News", "news.html", 1));
            // Entries are ordered by navSequence ascending, with ties newest first. Home and News
            // share 1 and News is newer, so it leads, and About with 2 comes last.
            Assert.Equal(new[] { "News", "Home", "About" }, dal.getAll().Select(o => o.navText));
            int id = dal.getAll()[2].Id;
            // Setting the sequence to 0 puts About us ahead of both entries with sequence 1.
            Assert.Equal(1, dal.update(new siteNav(id, "About us", "about.html", 0)));
            Assert.Equal("About us", dal.getAll()[0].navText);
            Assert.Equal(0, dal.getById(id).navSequence);
            Assert.Equal(1, dal.del(id));
            Assert.Equal(2, dal.getAll().Count);
        }

        [Fact]
        public void follows_add_edit_delete_get_and_get_by_user()
        {
            Ifollow dal = new followDAL();
            Assert.Equal(1, dal.insert(new follow(0, 7, "1,2", "3")));
            // User 8's row gives getAll a second entry, and getByUserId must pick user 7's row out
            // from it.
            dal.insert(new follow(0, 8, "", ""));
            follow mine = dal.getByUserId(7);
            Assert.Equal("1,2", mine.myFollow);
            Assert.Equal(1, dal.update(new follow(mine.Id, 7, "1,2,5", "3")));
            Assert.Equal("1,2,5", dal.getById(mine.Id).myFollow);
            // Newest first, so user 8's later row leads.
            Assert.Equal(new[] { 8, 7 }, dal.getAll().Select(o => o.userId));
            Assert.Equal(1, dal.del(mine.Id));
            // After the delete, a lookup by user id also yields Id 0 rather than null.
            Assert.Equal(0, dal.getByUserId(7).Id);
        }
    }
}
