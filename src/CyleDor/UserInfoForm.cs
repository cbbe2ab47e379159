namespace CyleDor
{
    using CyleDor.EntityManagers;
    using CyleDor.Model;
    using CyleDor.Properties;
    using System;
    using System.Windows.Forms;

    public partial class UserInfoForm : Form
    {
        public Users user;
        public CjUsers cjuser;

        public UserInfoForm()
        {
            this.InitializeComponent();
        }

        private void UserInfoForm_Load(object sender, EventArgs e)
        {
            this.lblUserName.Text = this.user.UserName;
            this.txtQQ.Text = this.user.QQ;
            this.lblEmail.Text = this.cjuser.Eamil;
            this.lblRegisterTime.Text = this.cjuser.RegisterTime;
            this.lblVip.Text = this.cjuser.Vip == 1 ? "是" : "否";
            // DateTime.MinValue is shown as a blank login time.
            this.lblLoginTime.Text = this.user.LoginTime == DateTime.MinValue ? "" : this.user.LoginTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only the QQ is trimmed; the password boxes are compared and sent exactly as typed.
            string qq = this.txtQQ.Text.Trim();
            // A blank new password keeps the current one, so the QQ can be changed alone.
            string pwd = this.txtNewPwd.Text == "" ? this.cjuser.PassWord : this.txtNewPwd.Text;
            // Two blank new-password boxes count as equal, so a QQ-only change passes this check.
            if (this.txtNewPwd.Text != this.txtNewPwd2.Text)
            {
                MessageBox.Show("两次输入的新密码不一致");
            }
            else if (!EntityManager.IsNoHaveAnd(this.user, this.txtOldPwd.Text))
            {
                MessageBox.Show("原密码错误");
            }
            else if (EntityManager.UpUserInfo(this.user.UserName, pwd, qq))
            {
                // cjuser is MainForm.user, whose PassWord later calls send.
                this.user.QQ = qq;
                this.cjuser.QQ = qq;
                this.cjuser.PassWord = pwd;
                new ShowChangeForm { message = "修改成功" }.Show();
                // The confirmation is modeless, so it stays up after this form closes.
                base.Close();
            }
            else
            {
                MessageBox.Show("修改失败");
            }
        }

        private void picmainclose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void picmainclose_MouseEnter(object sender, EventArgs e)
        {
            this.picmainclose.Image = Resources.mainclose2;
        }

        private void picmainclose_MouseLeave(object sender, EventArgs e)
        {
            this.picmainclose.Image = Resources.mainclose1;
        }

        protected override void WndProc(ref Message m)
        {
            // A left-button press on the form's own client area (0x201) is passed on as a press on
            // the caption (0xA1, hit test 2), so the borderless form can be dragged from any bare
            // spot.
            if (m.Msg == 0x201)
            {
                m.Msg = 0xa1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(2);
            }
            base.WndProc(ref m);
        }
    }
}
