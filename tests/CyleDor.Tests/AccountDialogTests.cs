using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyleDor.EntityManagers;
using CyleDor.HelpersManager;
using CyleDor.Model;
using Xunit;

namespace CyleDor.Tests
{
    public class AccountDialogTests
    {
        /// <summary>
        /// These tests need the account carol/carol123 in the database, with QQ 10003.
        /// </summary>
        static readonly CjUsers Carol = new CjUsers { UserName = "carol", PassWord = "carol123" };

        static T Find<T>(Form f, string name) where T : Control
        {
            // Searches nested controls too; a missing name throws because the result array is
            // empty.
            return (T)f.Controls.Find(name, true)[0];
        }

        // Answers every modal box (MessageBox) shown while the returned timer runs.
        static Timer Answer(DialogResult result)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Copied with ToList first, since answering a dialog closes it and changes
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    f.DialogResult = result;
                }
            };
            timer.Start();
            return timer;
        }

        static int Partners(string key)
        {
            // Counts carol's partner sites whose host matches key.
            return EntityManager.GetWebCount("carol", "0", "0", "2", "", "", key, "", "", "", "", "", "", "0", "0", "2");
        }

        [Fact]
        public void BlacklistedSiteIsListedAndDeletedInBlackForm()
        {
            MainForm.user = Carol;
            // A random host keeps reruns from colliding with sites left by earlier runs.
            string host = "www.b" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".com";
            // The site belongs to bob, so carol sees it as a partner until she blacklists it.
            Assert.Equal("0", EntityManager.AddWeb(new Web { Name = host, Url = host, TrueUrl = host, WebTypeId = 1, WebLink = new WebLink(), LanmLink = new LanmLink(), UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }, new CjUsers { UserName = "bob", PassWord = "bob123" }));
            Web web = EntityManager.GetWebListPage(1, 10, "carol", "0", "0", "2", "", "", host, "", "", "", "", "", "", "0", "0", "2").Single();
            Assert.True(EntityManager.AddBlack(new Black { BlackWeb = new Web { Id = web.Id }, UserName = "carol" }, MainForm.user));
            // Once blacklisted, the site drops out of carol's partner count.
            Assert.Equal(0, Partners(host));

            using (BlackForm form = new BlackForm())
            {
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "dgvBlackList");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Black)r.Tag).BlackWeb.Id == web.Id);
                Assert.Equal(host, row.Cells[1].Value);
                using (Answer(DialogResult.OK))
                {
                    // Calls the private handler as if cell 3 of that row were clicked; the OK
                    // answer confirms the delete prompt.
                    typeof(BlackForm).GetMethod("dgvBlackList_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(3, row.Index) });
                }
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => ((Black)r.Tag).BlackWeb.Id == web.Id);
            }
            // Deleting the blacklist entry brings the site back into the count.
            Assert.Equal(1, Partners(host));
        }

        [Fact]
        public void PasswordChangeNeedsCurrentPasswordAndTwoEqualEntries()
        {
            CjUsers cu = new CjUsers();
            Assert.Equal("1", UserManager.LoginResult("carol", "carol123", ref cu));
            Users u = EntityManager.GetUsersByIds("carol").Single();
            MainForm.user = cu;
            MainForm.nowuser = u;
            try
            {
                UserInfoForm form = new UserInfoForm { user = u, cjuser = cu };
                form.Show();
                Find<TextBox>(form, "txtQQ").Text = "20003";
                Find<TextBox>(form, "txtNewPwd").Text = "carol456";
                // The first click fails on unequal new passwords, the second on a wrong current
                // password; each shows a box answered here.
                using (Answer(DialogResult.OK))
                {
                    Find<TextBox>(form, "txtOldPwd").Text = "carol123";
                    Find<TextBox>(form, "txtNewPwd2").Text = "carol457";
                    Find<Button>(form, "button1").PerformClick();
                    Find<TextBox>(form, "txtOldPwd").Text = "wrong";
                    Find<TextBox>(form, "txtNewPwd2").Text = "carol456";
                    Find<Button>(form, "button1").PerformClick();
                }
                CjUsers check = new CjUsers();
                Assert.Equal("1", UserManager.LoginResult("carol", "carol123", ref check));
                // Neither failed attempt reached the server, so the QQ is still 10003.
                Assert.Equal("10003", check.QQ);
                Assert.Equal("carol123", cu.PassWord);

                // New passwords now match and the current one is right, so this click saves.
                Find<TextBox>(form, "txtOldPwd").Text = "carol123";
                Find<Button>(form, "button1").PerformClick();
                // Close on a modeless form disposes it.
                Assert.True(form.IsDisposed);
                // cu is MainForm.user, so the form updated it in place.
                Assert.Equal("carol456", MainForm.user.PassWord);
                Assert.Equal("20003", MainForm.nowuser.QQ);
                Assert.Equal("密码错误", UserManager.LoginResult("carol", "carol123", ref check));
                Assert.Equal("1", UserManager.LoginResult("carol", "carol456", ref check));
                Assert.Equal("20003", check.QQ);
            }
            finally
            {
                // Restores carol's password and QQ so the other tests and later runs can still log
                // in with carol123.
                EntityManager.UpUserInfo("carol", "carol123", "10003");
            }
        }

        [Fact]
        public void MonitorEntriesAreAddedEditedAndKept()
        {
            // Starts from an empty list so the counts below depend only on this test.
            SeraInfo.LinkWebList = new List<LinkWeb>();
            int bound = 0;
            AddLinkWeb add = new AddLinkWeb { BdLinkWeb = () => bound++ };
            add.Show();
            Find<TextBox>(add, "txtMyWebUrl").Text = "http://www.carol-tech.com";
            Find<TextBox>(add, "txtMyKeyWord").Text = "科技";
            using (Answer(DialogResult.OK))
            {
                // Only the own-site fields are filled, so the click is refused with a box and
                // nothing is added.
                Find<Button>(add, "button1").PerformClick();
            }
            Assert.Empty(SeraInfo.LinkWebList);
            Find<TextBox>(add, "txtOtherWebUrl").Text = "http://www.frank-blog.net";
            Find<TextBox>(add, "txtOtherKeyWord").Text = "博客";
            // With both sites filled, the entry is added and BdLinkWeb runs once.
            Find<Button>(add, "button1").PerformClick();
            LinkWeb added = SeraInfo.LinkWebList.Single();
            Assert.Equal(1, bound);
            Assert.Equal("http://www.frank-blog.net", added.OtherWebUrl);
            Assert.Equal(0, added.Biaos);
            Assert.Equal("", added.CheckTime);

            SeraInfo.LinkWebList.Add(new LinkWeb { MyWebUrl = "http://www.carol-tech.com", OtherWebUrl = "http://www.bob-travel.com", CheckTime = "", Statu = "正常", Biaos = 1 });
            int[] edited = null;
            // linkindex 1 is the entry added just above; rowindex comes back unchanged through
            // UpBdLinkWeb.
            AddLinkWeb edit = new AddLinkWeb { linkindex = 1, rowindex = 0, UpBdLinkWeb = (i, r) => edited = new[] { i, r } };
            edit.Show();
            Assert.Equal("http://www.bob-travel.com", Find<TextBox>(edit, "txtOtherWebUrl").Text);
            Find<TextBox>(edit, "txtOtherKeyWord").Text = "旅游";
            Find<Button>(edit, "button1").PerformClick();
            Assert.Equal(new[] { 1, 0 }, edited);
            // Saving an edit resets Biaos from 1 to 0.
            Assert.Equal(0, SeraInfo.LinkWebList[1].Biaos);

            // Save, clear and reload: the entries and their order survive the round trip.
            SerHelper.SaveAll();
            SeraInfo.LinkWebList = null;
            SerHelper.LoadAll();
            Assert.Equal(2, SeraInfo.LinkWebList.Count);
            Assert.Equal("旅游", SeraInfo.LinkWebList[1].OtherKeyWord);
            Assert.Equal("博客", SeraInfo.LinkWebList[0].OtherKeyWord);
        }
    }
}
