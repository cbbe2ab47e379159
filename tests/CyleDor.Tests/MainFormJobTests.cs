using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyleDor.Controls;
using CyleDor.EntityManagers;
using CyleDor.Model;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace CyleDor.Tests
{
    public class MainFormJobTests
    {
        static readonly CjUsers Alice = new CjUsers { UserName = "alice", PassWord = "alice123" };
        static readonly CjUsers Bob = new CjUsers { UserName = "bob", PassWord = "bob123" };

        static MainForm Open(CjUsers who)
        {
            CjUsers cu = new CjUsers();
            // The user LoginResult fills into cu, not who, becomes MainForm.user.
            Assert.Equal("1", UserManager.LoginResult(who.UserName, who.PassWord, ref cu));
            MainForm.user = cu;
            MainForm.nowuser = EntityManager.GetUsersByIds(who.UserName).Single();
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        static Web NewSite(CjUsers u, int urlType = 0, string key = "x")
        {
            string host = "www." + key + Guid.NewGuid().ToString("N").Substring(0, 10) + ".com";
            // Type 0 stores the bare host. Other types store a section address under it, while
            // TrueUrl stays the host.
            string url = urlType == 0 ? host : "http://" + host + "/news/";
            Assert.Equal("0", EntityManager.AddWeb(new Web { Name = host, Url = url, TrueUrl = host, WebTypeId = 1, WebUrlType = urlType, WebLink = new WebLink(), LanmLink = new LanmLink() }, u));
            return EntityManager.GetWebListByUserIdPage(1, 1000, u.UserName, urlType).Single(w => w.Url == url);
        }

        static WebApplication Apply(int zid, int bid, CjUsers zu, CjUsers bu, int statu)
        {
            Assert.Equal("true", EntityManager.AddWebApplication(new WebApplication { ZWebId = zid, BWebId = bid, Zkeyword = "书" }, zu));
            // Read back by the applicant, zu.
            WebApplication app = EntityManager.GetWebApplicationByPage(zu.UserName, 0, 1, 1, 0, zid).Single();
            // An exchange at Statu 5 gets its DownLink reason first, as DownLinkForm would record
            // it.
            if (statu == 5)
            {
                Assert.True(EntityManager.AddDownLink(new DownLink { WebAppId = app.Id, UserName = bu.UserName, Reasion = "改版" }));
            }
            app.Statu = statu;
            // The state is saved as bu, the other party.
            Assert.True(EntityManager.UpWebApp(app, bu));
            return app;
        }

        // Answers every modal box (MessageBox) shown while the returned timer runs.
        internal static Timer Answer(DialogResult result)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // ToList takes a copy first, because setting DialogResult closes a modal form and
                // changes OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    f.DialogResult = result;
                }
            };
            timer.Start();
            return timer;
        }

        static void Pump(Func<bool> done)
        {
            // Polls for up to 15 seconds, pumping messages so work sent back to the UI thread can
            // finish. The assert fails if it timed out.
            for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            Assert.True(done());
        }

        static void Call(MainForm f, string name, params object[] args)
        {
            // Runs private handlers directly. A renamed handler makes GetMethod return null, and
            // handler exceptions come back wrapped in TargetInvocationException.
            typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, args);
        }

        static void Click(MainForm f, DataGridViewRow row, int column)
        {
            // Relies on the grid-name-plus-"_CellContentClick" handler naming.
            Call(f, row.DataGridView.Name + "_CellContentClick", row.DataGridView, new DataGridViewCellEventArgs(column, row.Index));
        }

        static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        static DataGridView Page(MainForm f, int n, string grid)
        {
            f.ChangeShow(Find<PictureBox>(f, "pictureBox" + n));
            return Find<DataGridView>(f, grid);
        }

        static DataGridViewRow Row(DataGridView grid, int appId)
        {
            // Rows carry their WebApplication in Tag. Null means the row has left the grid.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => ((WebApplication)r.Tag).Id == appId);
            if (row != null)
            {
                // Menu handlers are called with no row, so setting CurrentCell is what points them
                // at this exchange.
                grid.CurrentCell = row.Cells[0];
            }
            return row;
        }

        // An exchange of new sites of alice and bob, in the given state, that alice ends from her page n.
        static void EndByAlice(bool aliceApplies, int statu, int n, string grid, Action<MainForm, DataGridViewRow> act, int code)
        {
            Web mine = NewSite(Alice), theirs = NewSite(Bob);
            WebApplication app = aliceApplies ? Apply(mine.Id, theirs.Id, Alice, Bob, statu) : Apply(theirs.Id, mine.Id, Bob, Alice, statu);
            using (MainForm form = Open(Alice))
            {
                DataGridView g = Page(form, n, grid);
                using (Answer(DialogResult.OK))
                {
                    act(form, Row(g, app.Id));
                }
                // The ended exchange must leave alice's grid at once.
                Assert.Null(Row(g, app.Id));
            }
            // Every way of ending leaves Statu 3.
            Assert.Equal(3, EntityManager.GetWebAppById(app.Id).Statu);
            // A negative code means bob gets no message, for example -1 expects 0. Otherwise
            // exactly one message of type code naming mine.Url is expected.
            Assert.Equal(code < 0 ? 0 : 1, EntityManager.GetWebMessageList("bob", 0).Count(m => m.MessageType == code && m.Content.Contains(mine.Url)));
        }

        [Fact]
        public void SectionsTabListsPartnerSectionsOnly()
        {
            string key = "s" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Web theirs = NewSite(Bob, 1, key);
            // Of these three sites, only bob's section may be listed: the home page is bob's own
            // site, and the other section is alice's.
            NewSite(Bob, 0, key);
            NewSite(Alice, 1, key);
            using (MainForm form = Open(Alice))
            {
                Find<TextBox>(form, "txtLanmKeyword").Text = key;
                Call(form, "button4_Click", null, EventArgs.Empty);
                DataGridViewRow row = Find<DataGridView>(form, "dgvLanmList").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(theirs.Id, ((Web)row.Tag).Id);
                // The second column shows Name, a hyphen and TrueUrl.
                Assert.Equal(theirs.Name + "-" + theirs.TrueUrl, row.Cells[1].Value);
                Assert.Equal(1, Find<MyNetPage>(form, "myNetPage2").RecordCount);
            }
        }

        [Fact]
        public void SectionMatchListsWhatItCountsUnderMySectionsConditions()
        {
            string host = "www.m" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".com";
            Web mine = new Web { Name = host, Url = "http://" + host + "/news/", TrueUrl = host, WebTypeId = 1, WebUrlType = 1, WebLink = new WebLink(),
                LanmLink = new LanmLink { TypeIdList = "8", AizBr = 9, BdSlIsNo = 2 } };
            Assert.Equal("0", EntityManager.AddWeb(mine, Alice));
            Web match = NewSite(Bob, 1, "m");
            // match is set to meet those conditions.
            match.WebTypeId = 8;
            match.AizBr = 9;
            Assert.True(EntityManager.UpWeb(match, Bob));
            using (MainForm form = Open(Alice))
            {
                ComboBox mySections = Find<ComboBox>(form, "CmbLanmSelectWebType");
                mySections.SelectedItem = mySections.Items.Cast<Web>().Single(w => w.Url == mine.Url);
                Call(form, "button3_Click", null, EventArgs.Empty);
                Web[] rows = Find<DataGridView>(form, "dgvLanmList").Rows.Cast<DataGridViewRow>().Select(r => (Web)r.Tag).ToArray();
                // A record count equal to the row count shows the whole result fits on one page.
                Assert.Equal(Find<MyNetPage>(form, "myNetPage2").RecordCount, rows.Length);
                Assert.Contains(rows, w => w.Id == match.Id);
                Assert.All(rows, w => Assert.True(w.WebTypeId == 8 && w.AizBr >= 9));
            }
        }

        [Fact]
        public void BlacklistFromSectionsTabAddsThatSectionOnly()
        {
            string key = "b" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Web section = NewSite(Bob, 1, key);
            int before = EntityManager.GetBlackCount("alice");
            using (MainForm form = Open(Alice))
            {
                // A site row is also selected, so blacklisting from tab 1 must take the section
                // row, not this one.
                Find<DataGridView>(form, "dgvWebList").Rows[0].Selected = true;
                Find<TabControl>(form, "tabc1").SelectedIndex = 1;
                Find<TextBox>(form, "txtLanmKeyword").Text = key;
                Call(form, "button4_Click", null, EventArgs.Empty);
                Find<DataGridView>(form, "dgvLanmList").Rows[0].Selected = true;
                using (Answer(DialogResult.OK))
                {
                    Call(form, "添加到黑名单ToolStripMenuItem_Click", null, EventArgs.Empty);
                }
            }
            Assert.Equal(before + 1, EntityManager.GetBlackCount("alice"));
            Assert.Contains(EntityManager.GetBlackListByPage(1, 1000, "alice"), b => b.BlackWeb.Id == section.Id);
        }

        [Fact]
        public void WithdrawEndsMyApplicationAndTellsThePartner()
        {
            EndByAlice(true, 0, 2, "dgvWebZAppList", (f, r) => Click(f, r, 6), 1);
        }

        [Fact]
        public void RefuseEndsTheApplicationToMeAndTellsTheApplicant()
        {
            EndByAlice(false, 0, 2, "dgvWebBAppList", (f, r) => Click(f, r, 6), 2);
        }

        [Fact]
        public void TerminateEndsThePendingLinkUpAndTellsThePartner()
        {
            EndByAlice(true, 1, 3, "dgvPassZList", (f, r) => Call(f, "终止链接交换ToolStripMenuItem_Click", null, EventArgs.Empty), 6);
        }

        [Fact]
        public void DeleteRecordEndsAnUnlinkedExchange()
        {
            EndByAlice(true, 5, 4, "dgvSucessList", (f, r) =>
            {
                // Statu 5 is shown in column 10 as "对方已下链".
                Assert.Equal("对方已下链", r.Cells[10].Value);
                Call(f, "删除记录ToolStripMenuItem_Click", null, EventArgs.Empty);
            }, -1);
        }

        [Fact]
        public void MySectionsPageThroughTheirOwnPager()
        {
            // More than 10 sections means a second page exists.
            while (EntityManager.GetWebCountByUserId("alice", 1) <= 10)
            {
                NewSite(Alice, 1);
            }
            int count = EntityManager.GetWebCountByUserId("alice", 1);
            using (MainForm form = Open(Alice))
            {
                DataGridView grid = Page(form, 5, "dgvMyLanmList");
                MyNetPage pager = Find<MyNetPage>(form, "myNetPage9");
                pager.CurrentPageIndex = 2;
                Call(form, "button11_Click", null, EventArgs.Empty);
                Assert.Equal(count, pager.RecordCount);
                // Page 2 holds the rest up to 10. For example, a count of 13 leaves 3 rows and 25
                // leaves 10.
                Assert.Equal(Math.Min(count - 10, 10), grid.Rows.Count);
            }
        }

        // CheckIsNoSL is called on the UI thread: the click runs it on a pool thread, where its
        // modal ShowChangeForm leaves later HTTP calls stalling under Mono (reported).
        static WebApplication Confirm(CjUsers who, WebApplication app)
        {
            using (MainForm form = Open(who))
            {
                DataGridView grid = Page(form, 3, "dgvPassZList");
                DataGridViewRow row = Row(grid, app.Id);
                Call(form, "dgvPassZList_CellContentClick", grid, new DataGridViewCellEventArgs(6, row.Index));
                // The confirmation has finished once the row leaves the grid.
                Pump(() => Row(grid, app.Id) == null);
            }
            return EntityManager.GetWebAppById(app.Id);
        }

        [Fact]
        public void ConfirmMarksMySideAndBothSidesMakeSuccess()
        {
            // alice-books and bob-travel (data.json webs 1 and 3) link to each other on their home pages.
            WebApplication app = Apply(1, 3, Alice, Bob, 1);
            app = Confirm(Alice, app);
            // One side's confirmation sets only its own flag, and Statu stays at 1.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { app.ZIsNoSL, app.BIsNoSL, app.Statu });
            app = Confirm(Bob, app);
            // Once both flags are 1, Statu becomes 2.
            Assert.Equal(new[] { 1, 1, 2 }, new[] { app.ZIsNoSL, app.BIsNoSL, app.Statu });
        }

        [Fact]
        public void RecheckShowsWhetherThePartnerStillLinksToMe()
        {
            WebApplication withAlice = Apply(3, 1, Bob, Alice, 2);
            // carol's web 5 is expected not to link back to bob, which yields the failure text.
            WebApplication withCarol = Apply(5, 3, new CjUsers { UserName = "carol", PassWord = "carol123" }, Bob, 2);
            using (MainForm form = Open(Bob))
            {
                DataGridView grid = Page(form, 4, "dgvSucessList");
                foreach (WebApplication app in new[] { withAlice, withCarol })
                {
                    DataGridViewRow row = Row(grid, app.Id);
                    Call(form, "重新检测ToolStripMenuItem_Click", null, EventArgs.Empty);
                    // Each check must finish before the next row is selected.
                    Pump(() => (string)row.Cells[10].Value != "检测中");
                }
                Assert.Equal("正常", Row(grid, withAlice.Id).Cells[10].Value);
                Assert.Equal("对方网站未检测到友情链接", Row(grid, withCarol.Id).Cells[10].Value);
            }
            // The failed check still records a CheckTime.
            Assert.NotEqual("", EntityManager.GetWebAppById(withCarol.Id).CheckTime);
        }

        [Fact]
        public void UpdateFetchesMySiteFiguresAtMostEverySixHours()
        {
            const string dan = "www.dan-food.com";
            // An old UpTime lets the first update through the six-hour limit.
            Assert.Equal("0", EntityManager.AddWeb(new Web { Name = dan, Url = dan, TrueUrl = dan, UpTime = "2020-01-01 00:00:00", WebLink = new WebLink(), LanmLink = new LanmLink() }, Alice));
            Web web = EntityManager.GetWebListByUserId("alice").Single(w => w.Url == dan);
            try
            {
                using (MainForm form = Open(Alice))
                {
                    DataGridView grid = Page(form, 5, "dgvMyWebList");
                    // This is the last page, rounding up. For example, 21 sites gives page
                    // (21+9)/10 = 3.
                    Find<MyNetPage>(form, "myNetPage8").CurrentPageIndex = (EntityManager.GetWebCountByUserId("alice", 0) + 9) / 10;
                    Call(form, "button10_Click", null, EventArgs.Empty);
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Web)r.Tag).Id == web.Id);
                    // Column 11 is the "更新" action.
                    Click(form, row, 11);
                    Pump(() => (string)row.Cells[10].Value == "刚刚" && (string)row.Cells[11].Value == "更新");
                    // dan-food in stubs/data.json: 2 pages, aizhan 4, chinaz 3, PR 5, linked from 2 hosts, 3 outbound links.
                    Assert.Equal(new[] { "2", "2", "4", "3", "5", "2", "3" }, Enumerable.Range(2, 7).Select(i => (string)row.Cells[i].Value));
                    string upTime = EntityManager.GetWebById(web.Id).UpTime;
                    // UpTime has one-second resolution, so a second save after this pause would
                    // change it.
                    Thread.Sleep(1100);
                    using (Answer(DialogResult.OK))
                    {
                        // The second click, inside six hours, is refused with a box that Answer
                        // dismisses.
                        Click(form, row, 11);
                    }
                    // This gives any background update time to land before checking that nothing
                    // changed.
                    Thread.Sleep(1500);
                    Application.DoEvents();
                    Assert.Equal("更新", row.Cells[11].Value);
                    Assert.Equal(upTime, EntityManager.GetWebById(web.Id).UpTime);
                }
            }
            finally
            {
                web.Statu = 2;
                EntityManager.UpWeb(web, Alice);
            }
        }

        [Fact]
        public void MonitorCheckSeesWhichSideDroppedTheLink()
        {
            using (MainForm form = Open(Alice))
            {
                // Set before page 6 opens so its check runs over exactly these two pairs.
                SeraInfo.LinkWebList = new[]
                {
                    new LinkWeb { MyWebUrl = "http://www.alice-books.com", OtherWebUrl = "http://www.bob-travel.com" },
                    new LinkWeb { MyWebUrl = "http://www.carol-tech.com", OtherWebUrl = "http://www.frank-blog.net" }
                }.ToList();
                DataGridView grid = Page(form, 6, "dgvLinkWebList");
                Pump(() => grid.Rows.Cast<DataGridViewRow>().All(r => (string)r.Cells[5].Value != "检测中..."));
                Assert.Equal(new[] { "正常", "对方已下链" }, SeraInfo.LinkWebList.Select(l => l.Statu));
                Assert.Equal("对方已下链", grid.Rows[0].Cells[5].Value);
            }
        }

        [Fact]
        public void MessageTypeLeadsToItsPageWithTheListLoaded()
        {
            Web mine = NewSite(Alice), theirs = NewSite(Bob);
            // Creates one exchange each at Statu 0, 1 and 2, matching the grids checked below.
            int[] ids = new[] { 0, 1, 2 }.Select(s => Apply(mine.Id, theirs.Id, Alice, Bob, s).Id).ToArray();
            string[] pages = { "tabc2", "tabc3", "panSucess", "tabc1", "tabc4" }, grids = { "dgvWebZAppList", "dgvPassZList", "dgvSucessList" };
            using (MainForm form = Open(Alice))
            {
                for (int i = 0; i < 3; i++)
                {
                    // Message types 0, 3 and 7 must lead to tabc2, tabc3 and panSucess in turn,
                    // with exactly one of the five containers visible.
                    form.DingWei(new[] { 0, 3, 7 }[i]);
                    Assert.Equal(pages[i], pages.Single(p => Find<Control>(form, p).Visible));
                    Assert.NotNull(Row(Find<DataGridView>(form, grids[i]), ids[i]));
                }
            }
        }
    }
}
