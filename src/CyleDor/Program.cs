/*
 * Opens the WinForms main window only after a login check on credentials from the first two
 * command-line arguments. The credentials pass through UserManager.LoginResult, then
 * EntityManager.IsNoHaveAnd, then a lookup by user name whose result becomes MainForm.nowuser.
 * MainForm opens only if that record's IsOnline is not 1. Each failed step, and any exception,
 * shows a message box and exits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyleDor;
using CyleDor.EntityManagers;
using CyleDor.Model;
namespace CyleDor
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // With fewer than two arguments the login is skipped and the program exits;
                // args[0] is the user name, args[1] the password, and any extra arguments are
                // ignored.
                if (args.Length > 1)
                {
                    MainForm.user = new CjUsers();
                    MainForm.user.UserName = args[0];
                    MainForm.user.PassWord = args[1];
                    CjUsers cu = new CjUsers();
                    cu.UserName = MainForm.user.UserName;
                    cu.PassWord = MainForm.user.PassWord;
                    // cu is passed by ref, so LoginResult can fill it in or replace it. A return
                    // of "1" means success; any other string is shown to the user as the failure
                    // message.
                    string is_login = UserManager.LoginResult(MainForm.user.UserName, MainForm.user.PassWord, ref cu);
                    if (is_login == "1")
                    {
                        MainForm.user = cu;
                        Users user = new Users();
                        user.QQ = cu.QQ;
                        user.UserName = cu.UserName;
                        bool nohave = EntityManager.IsNoHaveAnd(user, cu.PassWord);
                        if (nohave)
                        {
                            List<Users> list_cu = EntityManager.GetUsersByIds(user.UserName);
                            if (list_cu.Count > 0)
                            {
                                // Only the last item survives the loop, so with several matches
                                // nowuser ends up as the final entry in list order.
                                foreach (var item in list_cu)
                                {
                                    MainForm.nowuser = item;
                                }
                                // An IsOnline of 1 means the program is already open or the
                                // account is signed in elsewhere, so no window is opened.
                                if (MainForm.nowuser.IsOnline == 1)
                                {
                                    MessageBox.Show("程序已打开或者账号在其它地方已登录");
                                    Application.Exit();
                                }
                                else
                                {
                                    Application.EnableVisualStyles();
                                    Application.SetCompatibleTextRenderingDefault(false);
                                    Application.Run(new MainForm());
                                }

                            }
                            else
                            {
                                MessageBox.Show("登录失败");
                                Application.Exit();
                            }
                        }
                        else
                        {
                            MessageBox.Show("登录失败");
                            Application.Exit();
                        }

                    }
                    else
                    {
                        MessageBox.Show(is_login);
                        Application.Exit();
                    }
                }
                else
                {
                    MessageBox.Show("登录失败");
                    Application.Exit();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                Application.Exit();
            }

        }
    }
}
