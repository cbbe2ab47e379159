using System;
using System.Linq;
using System.Windows.Forms;
using CyleDor.EntityManagers;
using CyleDor.Model;
using Xunit;

namespace CyleDor.Tests
{
    public class ExchangeDialogTests
    {
        static readonly CjUsers Alice = new CjUsers { UserName = "alice", PassWord = "alice123" };
        static readonly CjUsers Bob = new CjUsers { UserName = "bob", PassWord = "bob123" };

        public ExchangeDialogTests()
        {
            // xUnit builds a new instance for each test, so every test gets its own client.
            MainForm.socketclient = new SocketLib.SocketClient("127.0.0.1", 6000);
        }

        static Web NewSite(CjUsers u)
        {
            // A random host makes each site new, so the Single lookups find exactly one.
            string host = "www.x" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".com";
            Assert.Equal("0", EntityManager.AddWeb(new Web { Name = host, Url = host, TrueUrl = host, WebTypeId = 1, WebLink = new WebLink(), LanmLink = new LanmLink() }, u));
            return EntityManager.GetWebListByUserId(u.UserName).Single(w => w.Url == host);
        }

        static WebApplication Apply(Web mine, Web theirs)
        {
            // With theirs newly created, this is the only application against it.
            Assert.Equal("true", EntityManager.AddWebApplication(new WebApplication { ZWebId = mine.Id, BWebId = theirs.Id, Zkeyword = "书" }, Alice));
            return EntityManager.GetWebApplicationByPage("bob", 0, 1, 100, 1, theirs.Id).Single();
        }

        static T Find<T>(Form f, string name) where T : Control
        {
            // Searches nested controls too. Throws if no control has that name.
            return (T)f.Controls.Find(name, true)[0];
        }

        ApplyForm ShowApply(Web mine, Web theirs)
        {
            MainForm.user = Alice;
            // mine has to be in this list for SelectedValue to pick it.
            MainForm.mywebList = EntityManager.GetWebListByUserId("alice");
            ApplyForm form = new ApplyForm { web = theirs, typelist = EntityManager.GetWebTypeList() };
            form.Show();
            Find<ComboBox>(form, "cmbMyWeb").SelectedValue = mine.Id;
            // This keyword differs from the "书" that Apply uses, so the assertion below shows the
            // form's value was saved.
            Find<TextBox>(form, "txtKeyword").Text = "书店";
            return form;
        }

        [Fact]
        public void ApplyCreatesApplicationThePartnerSees()
        {
            Web mine = NewSite(Alice), theirs = NewSite(Bob);
            using (ApplyForm form = ShowApply(mine, theirs))
            {
                Find<Button>(form, "btnApply").PerformClick();
            }
            WebApplication app = EntityManager.GetWebApplicationByPage("bob", 0, 1, 100, 1, theirs.Id).Single();
            Assert.Equal(mine.Id, app.ZWebId);
            Assert.Equal("书店", app.Zkeyword);
            Assert.Contains(EntityManager.GetWebMessageList("bob", 0), m => m.MessageType == 0 && m.Content.Contains(mine.Url));
        }

        [Fact]
        public void PunishedSiteIsRefused()
        {
            Web mine = NewSite(Alice), theirs = NewSite(Bob);
            // The punished application stays. The closer timer dismisses the refusal boxes, and
            // the count stays at that one.
            EntityManager.AddPunish(Apply(mine, theirs).Id);
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    f.Close();
                }
            };
            closer.Start();
            using (ApplyForm form = ShowApply(mine, theirs))
            {
                Find<Button>(form, "btnApply").PerformClick();
            }
            closer.Stop();
            Assert.Single(EntityManager.GetWebApplicationByPage("bob", 0, 1, 100, 1, theirs.Id));
        }

        [Fact]
        public void AgreeMovesItToStatu1ForBoth()
        {
            Web mine = NewSite(Alice), theirs = NewSite(Bob);
            WebApplication app = Apply(mine, theirs);
            // An old time lets the last assertion show that agreeing rewrote AppTime to now.
            app.AppTime = "2000-01-01 00:00:00";
            bool rebound = false;
            MainForm.user = Bob;
            AgreeForm form = new AgreeForm { webapp = app, web = theirs, BdWebAppHandler = () => rebound = true };
            form.Show();
            Find<TextBox>(form, "txtKeyword").Text = "旅游";
            Find<Button>(form, "btnAgree").PerformClick();
            Assert.True(rebound);
            // Both alice's view and bob's view must show Statu 1.
            Assert.Equal(1, EntityManager.GetWebApplicationByPage("alice", 1, 1, 100, 0, mine.Id).Single().Statu);
            WebApplication b = EntityManager.GetWebApplicationByPage("bob", 1, 1, 100, 0, theirs.Id).Single();
            Assert.Equal("旅游", b.Bkeyword);
            Assert.True(DateTime.Now - Convert.ToDateTime(b.AppTime) < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void UnlinkLeavesStatu5WithTheReason()
        {
            Web mine = NewSite(Alice), theirs = NewSite(Bob);
            WebApplication app = Apply(mine, theirs);
            // Unlinking starts from an exchange at Statu 2 and leaves it at 5.
            app.Statu = 2;
            Assert.True(EntityManager.UpWebApp(app, Alice));
            bool rebound = false;
            WebApplication told = null;
            MainForm.user = Alice;
            DownLinkForm form = new DownLinkForm { webapp = app, BdPassInvokeHandler = () => rebound = true, DownLinkMessaeInvokeHendler = w => told = w };
            form.Show();
            Find<TextBox>(form, "txtReasion").Text = "改版";
            Find<Button>(form, "btnDownLink").PerformClick();
            Assert.True(rebound);
            Assert.Equal(app.Id, told.Id);
            Assert.Equal(5, EntityManager.GetWebApplicationByPage("bob", 2, 1, 100, 0, theirs.Id).Single().Statu);
            DownLink d = EntityManager.GetDownLinkByAppId(app.Id);
            Assert.Equal("改版", d.Reasion);
            Assert.Equal("alice", d.UserName);
        }
    }
}
