using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyleDor.EntityManagers;
using CyleDor.Model;
using Xunit;

namespace CyleDor.Tests
{
    public class MessageDialogTests
    {
        // A new site of carol's with a unique address, and a message of that type sent to it.
        private static WebMessage SendMessage(int type)
        {
            MainForm.user = new CjUsers { UserName = "carol", PassWord = "carol123" };
            // A unique address lets the message be found later by its content.
            string url = "msg" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".example.com";
            EntityManager.AddWeb(new Web { Name = "消息", Url = url, TrueUrl = url, WebLink = new WebLink(), LanmLink = new LanmLink() }, MainForm.user);
            Web web = EntityManager.GetWebListByUserId("carol").Single(w => w.Url == url);
            // The site is both sender and receiver, so the message goes to carol.
            Assert.True(EntityManager.AddMessage(web.Id, web.Id, type));
            return EntityManager.GetWebMessageList("carol", 1).Single(m => m.Content.Contains(url));
        }

        private static object Field(Form form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static DataGridViewRow Row(DataGridView grid, int id)
        {
            return grid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => ((WebMessage) r.Tag).Id == id);
        }

        [Fact]
        public void ShowChangeFormClosesItselfOnAWorkerThread()
        {
            // Background thread, so that a dialog that never closes cannot keep the process alive.
            Thread thread = new Thread(() => new ShowChangeForm { message = "删除成功" }.ShowDialog()) { IsBackground = true };
            thread.Start();
            // With no one answering, the dialog must close itself within 10 seconds.
            Assert.True(thread.Join(10000));
        }

        [Fact]
        public void MessageFormClickCallsHandlerWithTheMessageType()
        {
            WebMessage message = SendMessage(3);
            int shown = -1;
            MessageForm form = new MessageForm { message = message, dingweihandler = type => shown = type };
            form.Show();
            // Label has no PerformClick, so the protected OnClick is invoked through reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field(form, "lblcontent"), new object[] { EventArgs.Empty });
            Assert.Equal(3, shown);
            // The form disposes itself once the handler has run.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void WebMessageFormListsAndDeletesTheCheckedMessage()
        {
            WebMessage message = SendMessage(0);
            WebMessageForm form = new WebMessageForm();
            form.Show();
            DataGridView grid = (DataGridView) Field(form, "dgvMessageList");
            DataGridViewRow row = Row(grid, message.Id);
            // Column 3 shows a new message as unread.
            Assert.Equal("未读", row.Cells[3].Value);
            // Column 0 is the check box that marks which messages the delete button removes.
            row.Cells[0].Value = true;
            ((Button) Field(form, "button1")).PerformClick();
            Assert.DoesNotContain(EntityManager.GetWebMessageList("carol", 0), m => m.Id == message.Id);
            // The deleted row also leaves the grid without a reload.
            Assert.Null(Row(grid, message.Id));
            form.Close();
        }

        [Fact]
        public void WebMessageFormOpeningAMessageMarksItRead()
        {
            WebMessage message = SendMessage(4);
            WebMessageForm form = new WebMessageForm();
            form.Show();
            DataGridView grid = (DataGridView) Field(form, "dgvMessageList");
            DataGridViewRow row = Row(grid, message.Id);
            // Clicking column 1 opens the message.
            form.GetType().GetMethod("dgvMessageList_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(1, row.Index) });
            Assert.Equal(message.Content, ((Label) Field(form, "lblcontent")).Text);
            form.Close();
            // A new form reloads from storage, so "已读" here shows the read flag was saved, not
            // just displayed.
            WebMessageForm again = new WebMessageForm();
            again.Show();
            Assert.Equal("已读", Row((DataGridView) Field(again, "dgvMessageList"), message.Id).Cells[3].Value);
            again.Close();
        }
    }
}
