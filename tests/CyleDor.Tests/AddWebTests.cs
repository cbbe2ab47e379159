using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyleDor.EntityManagers;
using CyleDor.Model;
using Xunit;

namespace CyleDor.Tests
{
    public class AddWebTests
    {
        /// <summary>
        /// Reads a private instance field by name. If the field is renamed, GetField returns null
        /// and this throws, so these names must match the form's fields.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Drives the modal WebTypeForm that "设置" opens: records which ids it shows checked, checks
        // exactly the given ids and confirms.
        static List<int> SetTypes(AddWebForm form, params int[] ids)
        {
            List<int> shown = new List<int>();
            // The click below opens a modal dialog that runs its own message loop. This WinForms
            // timer ticks inside that loop while PerformClick is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                WebTypeForm typeForm = Application.OpenForms.OfType<WebTypeForm>().FirstOrDefault();
                // Ticks that come before the dialog has opened do nothing and wait for the next
                // one.
                if (typeForm == null) return;
                // Stopped first so a later tick cannot drive the same dialog a second time.
                timer.Stop();
                CheckedListBox list = Field<CheckedListBox>(typeForm, "clbWebType");
                // The preloaded checks are captured before any are changed, so callers can assert
                // what an edit showed.
                shown.AddRange(list.CheckedItems.Cast<WebType>().Select(t => t.Id));
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, ids.Contains(((WebType)list.Items[i]).Id));
                Field<Button>(typeForm, "button1").PerformClick();
            };
            timer.Start();
            Field<Button>(form, "btnSetWebLinkType").PerformClick();
            timer.Dispose();
            return shown;
        }

        static Web Listed(string url)
        {
            return EntityManager.GetWebListByUserId(MainForm.user.UserName).FirstOrDefault(w => w.Url == url);
        }

        static void Delete(Web web)
        {
            // The lookup in finally yields null if the add never happened.
            if (web == null) return;
            // Deleting here means setting Statu to 2 and saving through UpWeb.
            web.Statu = 2;
            EntityManager.UpWeb(web, MainForm.user);
        }

        [Fact]
        public void AddedSiteCarriesCategoriesAndFetchedFigures()
        {
            MainForm.user = new CjUsers { UserName = "carol", PassWord = "carol123" };
            AddWebForm form = new AddWebForm { WebUrlType = 0, BdWebs = delegate { } };
            try
            {
                form.Show();
                Field<TextBox>(form, "txtWebName").Text = "丹的厨房";
                Field<TextBox>(form, "txtWebUrl").Text = "http://www.dan-food.com/";
                SetTypes(form, 5, 3);
                Field<Button>(form, "button3").PerformClick();

                Web web = Listed("www.dan-food.com");
                Assert.NotNull(web);
                // The ids were checked as 5, 3 but the stored list reads "3,5", not the order
                // passed to SetTypes.
                Assert.Equal("3,5", web.WebLink.TypeIdList);
                // dan-food in stubs/data.json: 2 pages, aizhan 4, chinaz 3, PR 5, 3 outbound links, linked from 2 hosts.
                Assert.Equal(new long[] { 2, 2, 4, 3, 5, 3, 1, 2 },
                    new long[] { web.BdSl, web.HsSl, web.AizBr, web.ZzBr, web.GooglePr, web.ExportLink, web.BdslIsNo, web.BackLink });
            }
            finally
            {
                form.Dispose();
                Delete(Listed("www.dan-food.com"));
            }
        }

        [Fact]
        public void AddRefusesABlankAddressAndTakesASecureOneWithAnEmptyExportField()
        {
            MainForm.user = new CjUsers { UserName = "carol", PassWord = "carol123" };
            int before = EntityManager.GetWebCountByUserId("carol", 0);
            AddWebForm form = new AddWebForm { WebUrlType = 0, BdWebs = delegate { } };
            try
            {
                form.Show();
                Field<TextBox>(form, "txtWebName").Text = "伊芙摄影";
                // A blank address raises a box that would block PerformClick. Answer closes it,
                // and disposing the timer stops it.
                using (MainFormJobTests.Answer(DialogResult.OK))
                {
                    Field<Button>(form, "button3").PerformClick();
                }
                // An unchanged count shows nothing was saved.
                Assert.Equal(before, EntityManager.GetWebCountByUserId("carol", 0));

                Field<TextBox>(form, "txtWebUrl").Text = "https://www.eve-photo.com/";
                Field<TextBox>(form, "txtWebExport").Text = "";
                Field<Button>(form, "button3").PerformClick();
                Web web = Listed("www.eve-photo.com");
                Assert.NotNull(web);
                // The https scheme and slash are dropped from TrueUrl, just as http is dropped
                // from Url above.
                Assert.Equal("www.eve-photo.com", web.TrueUrl);
                // An empty export field is saved as 0.
                Assert.Equal(0, web.WebLink.ExportLink);
            }
            finally
            {
                form.Dispose();
                Delete(Listed("www.eve-photo.com"));
            }
        }

        [Fact]
        public void EditShowsStoredCategoriesCheckedAndSavesTheNewChoice()
        {
            MainForm.user = new CjUsers { UserName = "bob", PassWord = "bob123" };
            // A fresh host per run keeps Listed down to this one site.
            string url = "www.t" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".com";
            EntityManager.AddWeb(new Web { Name = "t", Url = url, TrueUrl = url, UpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                WebLink = new WebLink { TypeIdList = "3,5" }, LanmLink = new LanmLink { TypeIdList = "" } }, MainForm.user);
            // Passing an existing site in myweb opens the form for editing.
            AddWebForm form = new AddWebForm { WebUrlType = 0, myweb = Listed(url), BdWebs = delegate { } };
            try
            {
                form.Show();
                // [3, 5] shows the stored categories were checked when the dialog opened.
                Assert.Equal(new[] { 3, 5 }, SetTypes(form, 5));
                Field<Button>(form, "button3").PerformClick();

                Assert.Equal("5", Listed(url).WebLink.TypeIdList);
            }
            finally
            {
                form.Dispose();
                Delete(Listed(url));
            }
        }
    }
}
