/*
 * Checks the article data layer through Iarticle, one scenario per test: each test inserts its own
 * articles with the add helper and asserts on the titles, Ids and counts that the back-office and
 * site queries return. The constructor adds two categories first, so category 1 has the English
 * name "news" and category 2 has "tech", and the list queries report that English name in
 * articleFrom. Paging is zero-based throughout: page 1 with size 2 returns the third and fourth
 * rows.
 */
using System;
using System.Linq;
using IService;
using Model;
using Xunit;

namespace sqlService.Tests
{
    /// <summary>
    /// Articles in the back office and on the site
    /// </summary>
    public class articleTests : dbTest
    {
        private readonly Iarticle dal = new articleDAL();

        public articleTests()
        {
            IarticleCategory categories = new articleCategoryDAL();
            categories.Insert(new articleCategory(0, "News", "新闻", "news", "", "", ""));
            categories.Insert(new articleCategory(0, "Tech", "技术", "tech", "", "", ""));
        }

        /// <summary>
        /// Inserts one article and returns its Id, read back as the first row of getAll's first
        /// page. This works because getAll lists newest first. states is the figure that
        /// getLikeCount totals per author.
        /// </summary>
        private int add(string title, int category, int author, int hits, int show, string tag = "", string createTime = "2026-12-01 10:00:00", int states = 0)
        {
            dal.insert(new article(0, title, category, title + ".png", author, createTime, "web", tag, "text " + title, show, 0, states, hits));
            return dal.getAll(0, 1, null)[0].Id;
        }

        private static string[] titles(System.Collections.Generic.IEnumerable<article> list)
        {
            return list.Select(o => o.articleTitle).ToArray();
        }

        /// <summary>
        /// a1..a5: news and tech, authors 1 and 2, some hits, a4 not approved
        /// </summary>
        private void addSiteArticles()
        {
            // With 0 hits, a5 drops out of every site list below, because the hits filter keeps
            // only articles with more hits than its argument. a4 drops out wherever approval (sh
            // 1) is required.
            add("a1", 1, 1, 5, 1);
            add("a2", 1, 2, 50, 1);
            add("a3", 2, 1, 20, 1);
            add("a4", 1, 1, 30, 0);
            add("a5", 1, 1, 0, 1);
        }

        [Fact]
        public void backOffice_adds_edits_deletes_gets_pages_and_counts_by_title()
        {
            int first = add("Hello SQL", 1, 1, 0, 0);
            add("Hello C#", 2, 1, 0, 1);
            article a = dal.getById(first);
            Assert.Equal("Hello SQL", a.articleTitle);
            a.articleTitle = "Hello SQLite";
            a.Hits = 3;
            Assert.Equal(1, dal.update(a));
            Assert.Equal(3, dal.getById(first).Hits);
            // The back-office list runs in descending Id order, so the later "Hello C#" comes
            // first. The title filter is a substring match, so "SQL" finds "Hello SQLite".
            Assert.Equal(new[] { "Hello C#", "Hello SQLite" }, titles(dal.getAll(0, 10, null)));
            Assert.Equal(new[] { "Hello SQLite" }, titles(dal.getAll(0, 10, "SQL")));
            Assert.Equal(1, dal.getCount("SQL"));
            Assert.Equal(2, dal.getCount(null));
            Assert.Equal(1, dal.del(first));
            // A deleted Id gives back an empty article with Id 0 rather than null.
            Assert.Equal(0, dal.getById(first).Id);
        }

        [Fact]
        public void backOffice_pages_past_the_first_with_and_without_a_title_and_a_blank_title_is_no_filter()
        {
            foreach (string t in new[] { "sql 1", "c# 1", "sql 2", "sql 3" }) add(t, 1, 1, 0, 1);
            // In descending Id the four rows are sql 3, sql 2, c# 1 and sql 1, so page 1 of size 2
            // is the last two.
            Assert.Equal(new[] { "c# 1", "sql 1" }, titles(dal.getAll(1, 2, null)));
            Assert.Equal(new[] { "sql 1" }, titles(dal.getAll(1, 2, "sql")));
            // A title made only of spaces counts as no filter, for both paging and counting.
            Assert.Equal(new[] { "sql 3", "sql 2" }, titles(dal.getAll(0, 2, " ")));
            Assert.Equal(4, dal.getCount(" "));
        }

        [Fact]
        public void siteLists_filter_by_category_hits_approval_and_author_in_id_or_hits_order_and_count()
        {
            addSiteArticles();
            Assert.Equal(new[] { "a2", "a1" }, titles(dal.getTextList(0, 10, 1, 0, 1, 0, "id")));
            Assert.Equal("news", dal.getTextList(0, 10, 1, 0, 1, 0, "id")[0].articleFrom);
            // Category 0 means every category. The order is by hits: a2 has 50, a3 has 20 and a1
            // has 5.
            Assert.Equal(new[] { "a2", "a3", "a1" }, titles(dal.getTextList(0, 10, 0, 0, 1, 0, "hits")));
            // sh 0 drops the approval filter, so the unapproved a4 comes back, while author 1
            // excludes a2.
            Assert.Equal(new[] { "a4", "a3", "a1" }, titles(dal.getTextList(0, 10, 0, 0, 0, 1, "id")));
            article pic = dal.getPicList(0, 10, 1, 10, 1, 0, "hits").Single();
            Assert.Equal(new object[] { "a2", "a2.png", 50, "news" }, new object[] { pic.articleTitle, pic.articleThumbnails, pic.Hits, pic.articleFrom });
            // Counts apply the same filters: 2 approved news articles with more than 0 hits, 3
            // articles by author 1 of any approval, and 1 approved article with more than 20 hits,
            // since a3's 20 is not more than 20.
            Assert.Equal(2, dal.getqCount(1, 1, 0, 0));
            Assert.Equal(3, dal.getqCount(0, 0, 1, 0));
            Assert.Equal(1, dal.getqCount(0, 1, 0, 20));
        }

        [Fact]
        public void siteLists_page_past_the_first_with_each_filter_and_order()
        {
            addSiteArticles();
            Assert.Equal(new[] { "a3" }, titles(dal.getTextList(1, 1, 0, 0, 1, 0, "hits")));
            Assert.Equal(new[] { "a1" }, titles(dal.getTextList(1, 1, 1, 0, 0, 1, "id")));
            Assert.Equal(new[] { "a1" }, titles(dal.getPicList(1, 1, 1, 0, 1, 0, "id")));
            Assert.Equal(new[] { "a3" }, titles(dal.getPicList(1, 1, 0, 0, 0, 1, "hits")));
            // Only a2 passes hits over 10, approval and author 2, so page 1 is empty.
            Assert.Empty(dal.getPicList(1, 1, 0, 10, 1, 2, "id"));
        }

        [Fact]
        public void articles_of_authors_and_of_an_id_list_and_an_authors_hits_and_likes()
        {
            add("a1", 1, 1, 5, 1, states: 2);
            add("a2", 1, 2, 50, 1, states: 1);
            add("a3", 2, 1, 20, 1, states: 3);
            // Non-numeric entries in the Id list are skipped. Results are newest first and capped
            // at len, so "2,1" with len 2 gives a3 and then a2.
            Assert.Equal(new[] { "a3", "a1" }, titles(dal.getListInAuthor(5, "1,x")));
            Assert.Equal(new[] { "a3", "a2" }, titles(dal.getListInAuthor(2, "2,1")));
            // Spaces around the Ids are tolerated.
            Assert.Equal(new[] { "a3", "a1" }, titles(dal.getqList("3, x,1")));
            Assert.Equal("tech", dal.getqList("3")[0].articleFrom);
            // Author 1's hit total is 5 + 20 = 25, and the like total sums states, 2 + 3 = 5. An
            // unknown author gives 0 for both.
            Assert.Equal(25, dal.getHitCount(1));
            Assert.Equal(5, dal.getLikeCount(1));
            Assert.Equal(0, dal.getHitCount(9));
            Assert.Equal(0, dal.getLikeCount(9));
        }

        [Fact]
        public void reading_gets_previous_next_and_related_articles_and_counts_a_hit()
        {
            int a1 = add("learn sql", 1, 1, 0, 1);
            add("other", 2, 1, 0, 1);
            int a3 = add("go basics", 1, 1, 0, 1);
            int a4 = add("news today", 1, 1, 0, 1);
            int a5 = add("more sql", 1, 1, 0, 1);
            // vType 1 gets the previous article in the same category and 0 gets the next. At
            // either end the result is an empty article with Id 0.
            Assert.Equal(a3, dal.getMaxMin(a4, 1, 1).Id);
            Assert.Equal(a5, dal.getMaxMin(a4, 1, 0).Id);
            Assert.Equal("news", dal.getMaxMin(a4, 1, 0).articleFrom);
            Assert.Equal(0, dal.getMaxMin(a1, 1, 1).Id);
            Assert.Equal(0, dal.getMaxMin(a5, 1, 0).Id);
            // Related articles share the category, exclude the given Id, match any keyword in the
            // title and come newest first.
            Assert.Equal(new[] { "go basics", "learn sql" }, titles(dal.getxList("sql", "go", "rust", 10, 1, a5)));
            // When every keyword is blank, the keyword filter is dropped and only len, the
            // category and the excluded Id apply.
            Assert.Equal(new[] { "news today", "go basics" }, titles(dal.getxList("", " ", "", 2, 1, a5)));
            // A blank or null keyword next to a real one is ignored rather than matching every
            // title.
            Assert.Equal(new[] { "learn sql" }, titles(dal.getxList("sql", "", null, 10, 1, a5)));
            dal.updateHits(a1);
            dal.updateHits(a1);
            Assert.Equal(2, dal.getById(a1).Hits);
        }

        [Fact]
        public void hotLists_by_date_in_either_format_and_by_days_ago()
        {
            add("dash", 1, 1, 5, 1, createTime: "2026-12-01 09:00:00");
            add("slash", 2, 1, 9, 1, createTime: "2026/12/01 10:00:00");
            add("next day", 1, 1, 50, 1, createTime: "2026-12-02 10:00:00");
            // The date match accepts stored times in both dash and slash formats. Results run from
            // most hits down, and the category argument narrows them.
            Assert.Equal(new[] { "slash", "dash" }, titles(dal.getHotListByDate(10, "2026-12-01", 0)));
            Assert.Equal(new[] { "dash" }, titles(dal.getHotListByDate(10, "2026-12-01", 1)));
            add("3 days", 1, 1, 1, 1, createTime: DateTime.Now.AddDays(-3).ToString("yyyy/M/d HH:mm:ss"));
            add("4 days", 2, 1, 2, 1, createTime: DateTime.Now.AddDays(-4).ToString("yyyy-MM-dd HH:mm:ss"));
            add("today", 1, 1, 100, 1, createTime: DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // df and ds bound the window in days ago. Articles 3 and 4 days old fall within 7 to 1
            // days ago, but today's article does not.
            Assert.Equal(new[] { "4 days", "3 days" }, titles(dal.getHotListOnDays(10, 7, 1, 0)));
            Assert.Equal(new[] { "3 days" }, titles(dal.getHotListOnDays(10, 7, 1, 1)));
        }

        [Fact]
        public void tags_are_listed_most_hit_first_paged_counted_and_deleted()
        {
            add("c1", 1, 1, 5, 1, "csharp");
            add("s1", 1, 1, 30, 1, "sql");
            add("c2", 2, 1, 10, 1, "csharp");
            add("c3", 1, 1, 1, 0, "csharp");
            add("none", 1, 1, 100, 1);
            add("g1", 2, 1, 2, 1, "go,sql,web");
            // Each distinct tag value appears once with a trailing comma, in descending hit order:
            // sql at 30, then csharp, then go,sql,web at 2. "sql" repeats because it sits inside a
            // multi-tag value, and untagged articles add nothing.
            Assert.Equal("sql,csharp,go,sql,web,", dal.getTags());
            Assert.Equal(new[] { "c2", "c1" }, titles(dal.getBytag("csharp", 0, 10, 0, 1, "hits")));
            Assert.Equal(new[] { "c3", "c2" }, titles(dal.getBytag("csharp", 0, 2, 0, 0, "id")));
            Assert.Equal(new[] { "c1" }, titles(dal.getBytag("csharp", 1, 2, 0, 0, "id")));
            Assert.Equal(new[] { "c1" }, titles(dal.getBytag("csharp", 1, 1, 0, 1, "hits")));
            // c1 and c2 have more than 1 hit, but c3 does not.
            Assert.Equal(2, dal.getCountByTag("csharp", 1));
            // Deleting a tag changes both articles that carry it. s1 is left untagged and g1 is
            // left with "go,web".
            Assert.Equal(2, dal.delTags("sql"));
            Assert.Equal("csharp,go,web,", dal.getTags());
            Assert.Equal(0, dal.getCountByTag("sql", 0));
        }
    }
}
