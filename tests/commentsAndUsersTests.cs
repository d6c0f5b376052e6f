/*
 * Exercises the comment and user data-access classes, each test against a fresh database supplied
 * by the dbTest base. addComment inserts a comment and reads its id back through the unfiltered
 * newest-first listing. newUser derives the open id and password from the name, so later lookups
 * can be checked against known values. Each test inserts rows in a known order, then checks
 * paging, filtering, counting, editing and deletion. Paging is zero-based and lists come back
 * newest first.
 */
using System.Linq;
using IService;
using Model;
using Xunit;

namespace sqlService.Tests
{
    /// <summary>
    /// Comments and users
    /// </summary>
    public class commentsAndUsersTests : dbTest
    {
        private static int addComment(Icomments dal, int AId, int show, string text)
        {
            dal.insert(new comments(0, 1, AId, "127.0.0.1", "guest", text, "2026-12-01 10:00:00", show));
            // This only works because the unfiltered listing is newest first: page 0 of size 1
            // holds the row just inserted. Zero for both article and approval means no filter.
            return dal.getAll(0, 1, 0, 0)[0].Id;
        }

        private static userInfo newUser(string name, string mail)
        {
            // The open id is "open-" plus the name and the password is "pw-" plus the name; the
            // open-id and login lookups below rely on this.
            return new userInfo(0, name, mail, "10001", "tx.png", "2000-01-01", 1, "hi", "open-" + name, "pw-" + name, 1);
        }

        [Fact]
        public void comments_page_newest_first_by_article_and_approval_count_and_approve()
        {
            Icomments dal = new commentsDAL();
            int a = addComment(dal, 5, 1, "a");
            int b = addComment(dal, 5, 0, "b");
            addComment(dal, 6, 1, "c");
            Assert.Equal(new[] { "c", "b", "a" }, dal.getAll(0, 10, 0, 0).Select(o => o.commentText));
            // Article 5 with approval 1 leaves out b, which is not yet approved, and c, which is
            // on article 6.
            Assert.Equal(new[] { "a" }, dal.getAll(0, 10, 5, 1).Select(o => o.commentText));
            Assert.Equal(3, dal.getCount());
            // commentSH approves b, so b joins the approved list for article 5.
            Assert.Equal(1, dal.commentSH(b));
            Assert.Equal(new[] { "b", "a" }, dal.getAll(0, 10, 5, 1).Select(o => o.commentText));
            Assert.Equal(1, dal.update(new comments(a, 1, 5, "::1", "admin", "a2", "2026-12-02 10:00:00", 1)));
            Assert.Equal("a2", dal.getById(a).commentText);
            Assert.Equal(1, dal.del(a));
            // A missing comment comes back as an object with Id 0, not null.
            Assert.Equal(0, dal.getById(a).Id);
        }

        [Fact]
        public void comments_pages_past_the_first_with_each_filter()
        {
            Icomments dal = new commentsDAL();
            addComment(dal, 5, 1, "a");
            addComment(dal, 6, 1, "b");
            addComment(dal, 5, 0, "c");
            addComment(dal, 5, 1, "d");
            addComment(dal, 6, 0, "e");
            // Newest first, the five are e, d, c, b, a; page 1 of size 2 skips e and d and gives c
            // and b.
            Assert.Equal(new[] { "c", "b" }, dal.getAll(1, 2, 0, 0).Select(o => o.commentText));
            // Article 5 lists d, c, a, and approved rows list d, b, a, so page 1 of size 2 is a in
            // both cases. Both filters together give d, a, so page 1 of size 1 is a, and page 2 of
            // size 2 lies past the end.
            Assert.Equal(new[] { "a" }, dal.getAll(1, 2, 5, 0).Select(o => o.commentText));
            Assert.Equal(new[] { "a" }, dal.getAll(1, 2, 0, 1).Select(o => o.commentText));
            Assert.Equal(new[] { "a" }, dal.getAll(1, 1, 5, 1).Select(o => o.commentText));
            Assert.Empty(dal.getAll(2, 2, 5, 1));
        }

        [Fact]
        public void users_add_find_log_in_list_count_check_edit_and_delete()
        {
            IuserInfo dal = new userInfoDAL();
            Assert.Equal(1, dal.insert(newUser("alice", "alice@example.com")));
            dal.insert(newUser("bob", "bob@example.com"));
            dal.insert(newUser("malice", "malice@example.com"));
            userInfo alice = dal.getByName("alice");
            Assert.Equal("alice@example.com", dal.getById(alice.Id).userMail);
            Assert.Equal("alice", dal.getByOpenId("open-alice").userName);
            Assert.Equal(alice.Id, dal.getLoginUser("alice@example.com", "pw-alice").Id);
            // A wrong password yields a user with Id 0 rather than null.
            Assert.Equal(0, dal.getLoginUser("alice@example.com", "wrong").Id);
            // The fresh database numbers users from 1 in insertion order, so ids 1 and 3 are alice
            // and malice. The non-numeric x is skipped, and the result is newest first.
            Assert.Equal(new[] { "malice", "alice" }, dal.getInId("1,x,3").Select(o => o.userName));
            Assert.Empty(dal.getInId("x, y"));
            Assert.Equal(new[] { "malice", "bob", "alice" }, dal.getAll(0, 10, null).Select(o => o.userName));
            // The name filter matches anywhere in the name: "lic" finds alice and malice but not
            // bob.
            Assert.Equal(new[] { "malice", "alice" }, dal.getAll(0, 10, "lic").Select(o => o.userName));
            Assert.Equal(2, dal.getCount("lic"));
            // The second argument picks the field, 0 checking names and 1 checking mails. The
            // result is 1 when the value is already taken.
            Assert.Equal(1, dal.checkFit("bob", 0));
            Assert.Equal(0, dal.checkFit("bob", 1));
            Assert.Equal(1, dal.checkFit("bob@example.com", 1));
            alice.userQM = "hello";
            Assert.Equal(1, dal.update(alice));
            Assert.Equal("hello", dal.getById(alice.Id).userQM);
            Assert.Equal(1, dal.del(alice.Id));
            Assert.Equal(0, dal.getByName("alice").Id);
        }

        [Fact]
        public void users_page_past_the_first_with_and_without_a_name_and_a_blank_name_is_no_filter()
        {
            IuserInfo dal = new userInfoDAL();
            foreach (string name in new[] { "ann", "bob", "anna", "joanne" }) dal.insert(newUser(name, name + "@example.com"));
            // Newest first the users are joanne, anna, bob, ann, so page 1 of size 2 is bob, ann.
            // "ann" matches ann, anna and joanne, so its page 1 holds only ann. A blank name
            // filters nothing, just like null.
            Assert.Equal(new[] { "bob", "ann" }, dal.getAll(1, 2, null).Select(o => o.userName));
            Assert.Equal(new[] { "ann" }, dal.getAll(1, 2, "ann").Select(o => o.userName));
            Assert.Equal(new[] { "joanne", "anna" }, dal.getAll(0, 2, " ").Select(o => o.userName));
            Assert.Equal(4, dal.getCount(" "));
            Assert.Equal(4, dal.getCount(null));
        }
    }
}
