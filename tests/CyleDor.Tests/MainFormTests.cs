using System;
using System.Linq;
using System.Windows.Forms;
using CyleDor.Controls;
using CyleDor.EntityManagers;
using CyleDor.Model;
using Xunit;

namespace CyleDor.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void OpeningListsPartnerSitesButNotOwnOnes()
        {
            CjUsers cu = new CjUsers();
            Assert.Equal("1", UserManager.LoginResult("alice", "alice123", ref cu));
            MainForm.user = cu;
            MainForm.nowuser = EntityManager.GetUsersByIds("alice").Single();
            using (MainForm form = new MainForm())
            {
                form.Show();
                DataGridView grid = (DataGridView)form.Controls.Find("dgvWebList", true)[0];
                MyNetPage pager = (MyNetPage)form.Controls.Find("myNetPage1", true)[0];
                // Requires at least one partner site in the seed data.
                Assert.True(pager.RecordCount > 0);
                // Only the first page is bound, so rows are the smaller of page size and total.
                Assert.Equal(Math.Min(pager.PageSize, pager.RecordCount), grid.Rows.Count);
                foreach (DataGridViewRow row in grid.Rows)
                {
                    Web web = (Web)row.Tag;
                    Assert.NotEqual("alice", web.UserName);
                    Assert.Equal(web.Name, row.Cells[1].Value);
                    // Every partner row offers the apply action in column 12.
                    Assert.Equal("申请交换", row.Cells[12].Value);
                }
                Assert.Equal("alice", form.Controls.Find("lblName", true)[0].Text);
            }
        }
    }
}
