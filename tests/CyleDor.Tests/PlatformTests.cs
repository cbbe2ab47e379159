using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CyleDor.EntityManagers;
using CyleDor.Model;
using SocketLib;
using Xunit;

namespace CyleDor.Tests
{
    /// <summary>
    /// The platform's calls through EntityManager and UserManager against the stand-in. Each test makes its own sites.
    /// </summary>
    public class PlatformTests
    {
        /// <summary>
        /// These three accounts must already exist with these passwords; the tests sign in with
        /// them and SignInAnswersByAccountAndPassword puts bob's password back afterwards.
        /// </summary>
        private static readonly CjUsers alice = new CjUsers { UserName = "alice", PassWord = "alice123" };
        private static readonly CjUsers bob = new CjUsers { UserName = "bob", PassWord = "bob123" };
        private static readonly CjUsers carol = new CjUsers { UserName = "carol", PassWord = "carol123" };

        private static string Unique()
        {
            // 13 characters: "t" plus 12 hex digits. Sites stay in the data between runs, so each
            // test needs names and URLs no earlier run has used.
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static Web AddSite(CjUsers owner, string name, int type = 3, int aizBr = 2)
        {
            Web web = new Web { Name = name, Url = name + ".example.com", TrueUrl = name + ".example.com", WebTypeId = type, AizBr = aizBr, ExportLink = 20, KeyWords = "图书,书评", UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            // "0" means added. The returned object carries no Id, so the site is read back by its
            // URL, which is unique because the name is.
            Assert.Equal("0", EntityManager.AddWeb(web, owner));
            return EntityManager.GetWebListByUserId(owner.UserName).Single(w => w.Url == web.Url);
        }

        private static int Count(string user, string key, string types = "0", string urlType = "0", string linkType = "2", string maxAz = "", string export = "0", string online = "0")
        {
            // Positional filters. Each test changes one of them from these defaults, so a count
            // drop can be traced to that filter.
            return EntityManager.GetWebCount(user, types, urlType, linkType, "", "", key, "", "", "", maxAz, "", "", export, online, "2");
        }

        private static List<string> Names(string user, string key, int page, int size)
        {
            return EntityManager.GetWebListPage(page, size, user, "0", "0", "2", "", "", key, "", "", "", "", "", "", "0", "0", "2").Select(w => w.Name).ToList();
        }

        private static List<WebApplication> Apps(string user, int statu, int zbd, int webid)
        {
            // A page of 100 is large enough that one page always holds every record a single test
            // creates.
            return EntityManager.GetWebApplicationByPage(user, statu, 1, 100, zbd, webid);
        }

        private static WebApplication Apply(out Web z, out Web b)
        {
            // bob's site z applies to alice's site b; the new record is pending (status 0) under
            // z.
            z = AddSite(bob, Unique());
            b = AddSite(alice, Unique());
            Assert.Equal("true", EntityManager.AddWebApplication(new WebApplication { ZWebId = z.Id, BWebId = b.Id, Zkeyword = "旅游" }, bob));
            return Apps("bob", 0, 0, z.Id).Single();
        }

        private static void Wait(Func<bool> done)
        {
            // Polls up to 50 times at 100 ms, so about 5 seconds. The last check asserts, so a
            // timeout fails the test instead of passing silently.
            for (int i = 0; i < 50 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(done());
        }

        private static SocketClient Relay(string name, List<string> got)
        {
            SocketClient client = new SocketClient("127.0.0.1", 6000);
            // The handler and Wait both touch the list, so both lock it.
            client.OnMsgReceived += m => { lock (got) { got.Add(m); } };
            Assert.True(client.Connect());
            client.Send("login|" + name + "|登录");
            // The login has no reply of its own. Waiting for this "1" to come back means the login
            // has been handled before the test goes on.
            client.Send("1");
            Wait(() => { lock (got) { return got.Contains("1"); } });
            return client;
        }

        [Fact]
        public void SignInAnswersByAccountAndPassword()
        {
            CjUsers u = new CjUsers();
            Assert.Equal("1", UserManager.LoginResult("bob", "bob123", ref u));
            Assert.Equal("bob123", u.PassWord);
            Assert.Equal("密码错误", UserManager.LoginResult("bob", "wrong", ref u));
            Assert.Equal("用户不存在", UserManager.LoginResult("nobody", "x", ref u));
            // "+" and "&" would be altered if form encoding were skipped, so this password checks
            // that both survive the round trip.
            Assert.True(EntityManager.UpUserInfo("bob", "ab+12&x", "10002"));
            try
            {
                Assert.Equal("1", UserManager.LoginResult("bob", "ab+12&x", ref u));
                Assert.True(EntityManager.IsNoHaveAnd(new Users { UserName = "bob" }, u.PassWord));
            }
            finally
            {
                // The finally block restores bob's password even when an assert fails, because the
                // other tests sign in with "bob123".
                EntityManager.UpUserInfo("bob", "bob123", "10002");
            }
        }

        [Fact]
        public void StartUpSeesTheAccountOnlineOnlyWhileItsRelayConnectionStands()
        {
            Assert.True(EntityManager.IsNoHaveAnd(new Users { UserName = "carol" }, "carol123"));
            Assert.False(EntityManager.IsNoHaveAnd(new Users { UserName = "carol" }, "wrong"));
            SocketClient client = Relay("carol", new List<string>());
            Assert.Equal(1, EntityManager.GetUsersByIds("carol").Single().IsOnline);
            Assert.Equal("1", EntityManager.GetShowWebAppByIds("5").Single().UserIsOnline);
            Assert.Equal(1, Count("bob", "卡罗尔科技", online: "1"));
            Assert.Equal(0, Count("bob", "卡罗尔科技", online: "2"));
            client.Disconnect();
            // Going offline is seen only after the server notices the closed connection, so this
            // waits for it.
            Wait(() => EntityManager.GetUsersByIds("carol").Single().IsOnline == 0);
        }

        [Fact]
        public void RelayPassesNoticesToTheNamedAccount()
        {
            List<string> got = new List<string>();
            SocketClient client = Relay("carol", got);
            SocketClient other = Relay("bob", new List<string>());
            other.Send("yewu|carol");
            Wait(() => { lock (got) { return got.Contains("yewu"); } });
            client.Disconnect();
            other.Disconnect();
        }

        [Fact]
        public void AddedSiteIsListedForOthersAndCannotBeAddedTwice()
        {
            string name = Unique();
            Web web = AddSite(alice, name);
            // "2" is the answer for a URL that is already registered, whoever adds it. "1" is the
            // answer for a wrong password.
            Assert.Equal("2", EntityManager.AddWeb(web, bob));
            Assert.Equal("1", EntityManager.AddWeb(new Web { Url = Unique() }, new CjUsers { UserName = "alice", PassWord = "wrong" }));
            // Own sites are left out of the partner list, so alice sees 0 and bob sees 1.
            Assert.Equal(0, Count("alice", name));
            Assert.Equal(1, Count("bob", name));
            Assert.Equal("图书,书评", EntityManager.GetWebById(web.Id).KeyWords);
            Assert.Equal(1, web.Statu);
        }

        [Fact]
        public void FormCharactersInSiteTextAndSearchKeyArriveAsTyped()
        {
            // Space, &, +, = and % all carry meaning in form data. The name only matches as a
            // search key if none of them are rewritten.
            string name = Unique() + " 书&茶+咖啡=100%";
            Web web = AddSite(alice, name);
            web.KeyWords = "茶&咖啡";
            Assert.True(EntityManager.UpWeb(web, alice));
            Assert.Equal("茶&咖啡", EntityManager.GetWebById(web.Id).KeyWords);
            Assert.Equal(new[] { name }, Names("bob", name, 1, 10));
        }

        [Fact]
        public void PartnerListFiltersByTypeKindLinkTypeWeightAndExportLinks()
        {
            string name = Unique();
            AddSite(alice, name, 3, 2);
            Assert.Contains(EntityManager.GetWebTypeList(), t => t.Id == 3);
            // Types take a comma list. Weight 2 and export links 20 are inclusive limits, since
            // the site has exactly those values.
            Assert.Equal(1, Count("bob", name, types: "5,3", maxAz: "2", export: "20"));
            Assert.Equal(0, Count("bob", name, types: "5"));
            Assert.Equal(0, Count("bob", name, urlType: "1"));
            Assert.Equal(0, Count("bob", name, linkType: "1"));
            Assert.Equal(0, Count("bob", name, maxAz: "1"));
            Assert.Equal(0, Count("bob", name, export: "10"));
        }

        [Fact]
        public void PartnerListPagesNewestFirst()
        {
            string key = Unique();
            AddSite(alice, key + "a");
            AddSite(alice, key + "b");
            AddSite(alice, key + "c");
            Assert.Equal(3, Count("bob", key));
            // Newest first: c, then b on page 1, and a alone on page 2.
            Assert.Equal(new[] { key + "c", key + "b" }, Names("bob", key, 1, 2));
            Assert.Equal(new[] { key + "a" }, Names("bob", key, 2, 2));
        }

        [Fact]
        public void OnlyTheOwnerUpdatesOrDeletesHisSite()
        {
            string name = Unique();
            Web web = AddSite(carol, name);
            web.AizBr = 7;
            Assert.False(EntityManager.UpWeb(web, bob));
            Assert.True(EntityManager.UpWeb(web, carol));
            Assert.Equal(7, EntityManager.GetWebById(web.Id).AizBr);
            Assert.Contains(EntityManager.GetWebListByUserIdPage(1, 1000, "carol", 0), w => w.Id == web.Id);
            // Status 2 takes the site out of the owner's list and the partner list. Its URL can
            // then be added again.
            web.Statu = 2;
            Assert.True(EntityManager.UpWeb(web, carol));
            // The count and the list can disagree for a short time after the update, so the test
            // waits until they match before checking.
            Wait(() => EntityManager.GetWebCountByUserId("carol", 0) == EntityManager.GetWebListByUserIdPage(1, 1000, "carol", 0).Count);
            Assert.DoesNotContain(EntityManager.GetWebListByUserIdPage(1, 1000, "carol", 0), w => w.Id == web.Id);
            Assert.Equal(0, Count("bob", name));
            Assert.Equal("0", EntityManager.AddWeb(web, carol));
        }

        [Fact]
        public void ExchangeRunsFromApplicationThroughBothLinksToSuccess()
        {
            Web z, b;
            WebApplication app = Apply(out z, out b);
            // The pair already has an application, so the reverse one is refused.
            Assert.Equal("false", EntityManager.AddWebApplication(new WebApplication { ZWebId = b.Id, BWebId = z.Id }, bob));
            Assert.Equal(1, EntityManager.GetApplicationCount("alice", 0, 1, b.Id));
            Assert.Equal("旅游", Apps("alice", 0, 1, b.Id).Single().Zkeyword);
            app.Statu = 1;
            app.Bkeyword = "图书";
            // Only the two owners can change the record. carol owns neither site.
            Assert.False(EntityManager.UpWebApp(app, carol));
            Assert.True(EntityManager.UpWebApp(app, alice));
            Assert.Empty(Apps("alice", 0, 1, b.Id));
            Assert.Single(Apps("bob", 1, 0, z.Id));
            app = EntityManager.GetWebAppById(app.Id);
            app.ZIsNoSL = 1;
            Assert.True(EntityManager.UpWebApp(app, bob));
            Assert.Single(Apps("bob", 1, 1, z.Id));
            Assert.Single(Apps("alice", 1, 0, b.Id));
            app = EntityManager.GetWebAppById(app.Id);
            app.BIsNoSL = 1;
            app.Statu = 2;
            Assert.True(EntityManager.UpWebApp(app, alice));
            Assert.Single(Apps("alice", 2, 0, b.Id));
            Assert.Single(Apps("bob", 2, 0, 0), a => a.Id == app.Id);
            Assert.Equal("1", EntityManager.GetSucessNum(b.Id));
            // Each side's success count includes the finished exchange.
            Assert.Equal("1", EntityManager.GetShowWebAppByIds(z.Id + "," + b.Id).Single(s => s.web.Id == z.Id).SucessSum);
            Assert.Equal(1, EntityManager.GetWebAppSumGetDate(z.Id));
        }

        [Fact]
        public void UnlinkKeepsItsReasonUntilTheRecordIsDeleted()
        {
            Web z, b;
            WebApplication app = Apply(out z, out b);
            app.Statu = 2;
            Assert.True(EntityManager.UpWebApp(app, alice));
            Assert.True(EntityManager.AddDownLink(new DownLink { WebAppId = app.Id, UserName = "bob", Reasion = "网站改版" }));
            app.Statu = 5;
            Assert.True(EntityManager.UpWebApp(app, bob));
            // Status 5 is still listed under the status-2 filter. Status 3 removes it.
            Assert.Equal(5, Apps("alice", 2, 0, b.Id).Single().Statu);
            Assert.Equal("网站改版", EntityManager.GetDownLinkByAppId(app.Id).Reasion);
            app.Statu = 3;
            Assert.True(EntityManager.UpWebApp(app, alice));
            Assert.Empty(Apps("alice", 2, 0, b.Id));
        }

        [Fact]
        public void OverdueLinkUpPunishesOnlyTheSideThatHadNotConfirmed()
        {
            Web z, b;
            WebApplication app = Apply(out z, out b);
            app.Statu = 1;
            app.ZIsNoSL = 1;
            Assert.True(EntityManager.UpWebApp(app, alice));
            Assert.False(EntityManager.WebPunishIsNo(b.Id));
            // Only the Z side confirmed its link (ZIsNoSL = 1), so only site b is punished.
            EntityManager.AddPunish(app.Id);
            app.Statu = 3;
            Assert.True(EntityManager.UpWebApp(app, bob));
            Assert.True(EntityManager.WebPunishIsNo(b.Id));
            Assert.False(EntityManager.WebPunishIsNo(z.Id));
            Assert.Empty(Apps("alice", 1, 0, b.Id));
            Assert.Equal(0, EntityManager.GetWebAppSumGetDate(b.Id));
        }

        [Fact]
        public void BlacklistedSiteLeavesThePartnerListUntilRemoved()
        {
            string name = Unique();
            Web web = AddSite(bob, name);
            Assert.True(EntityManager.AddBlack(new Black { BlackWeb = new Web { Id = web.Id }, UserName = "carol" }, carol));
            Assert.Equal(0, Count("carol", name));
            Assert.Equal(1, Count("alice", name));
            Black black = EntityManager.GetBlackListByPage(1, 100, "carol").Single(x => x.BlackWeb.Id == web.Id);
            Assert.Equal(name, black.BlackWeb.Name);
            // carol may already have other entries, so the count is taken before the delete and
            // compared as one less.
            int count = EntityManager.GetBlackCount("carol");
            // Only the owner of the entry can delete it.
            Assert.False(EntityManager.DeleteBack(black.Id, bob));
            Assert.True(EntityManager.DeleteBack(black.Id, carol));
            Assert.Equal(count - 1, EntityManager.GetBlackCount("carol"));
            Assert.Equal(1, Count("carol", name));
        }

        [Fact]
        public void MessageGoesToTheSiteOwnerUnreadUntilOpened()
        {
            Web from = AddSite(bob, Unique());
            Web to = AddSite(carol, Unique());
            Assert.True(EntityManager.AddMessage(from.Id, to.Id, 3));
            // The message is found by the target site's name in its text. List 1 holds unread
            // messages and list 0 holds read ones.
            WebMessage msg = EntityManager.GetWebMessageList("carol", 1).Single(m => m.Content.Contains(to.Name));
            Assert.Equal(3, msg.MessageType);
            // Only the owner of the receiving site can mark it read.
            Assert.False(EntityManager.UpWebMessage("bob", msg.Id));
            Assert.True(EntityManager.UpWebMessage("carol", msg.Id));
            Assert.DoesNotContain(EntityManager.GetWebMessageList("carol", 1), m => m.Id == msg.Id);
            Assert.Contains(EntityManager.GetWebMessageList("carol", 0), m => m.Id == msg.Id);
            Assert.True(EntityManager.DeleteWebMessage(msg.Id.ToString()));
            Assert.DoesNotContain(EntityManager.GetWebMessageList("carol", 0), m => m.Id == msg.Id);
        }
    }
}
