/*
 * Hooks a window's messages through NativeWindow so that its horizontal scroll bar is hidden again
 * before each message is handled.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace CyleDor.HelpersManager
{
    //实现滚动条隐藏的功能
    public class SubWindow : NativeWindow
    {
        [DllImport("user32.dll", EntryPoint = "ShowScrollBar")]
        public static extern int ShowScrollBar(IntPtr hWnd, int iBar, int bShow);
        const int SB_HORZ = 0;//水平滚动条
        const int SB_VERT = 1;//垂直滚动条
        /// <summary>
        /// Runs for every message once a handle is assigned, so the bar is hidden again whenever
        /// the control would show it; calling base afterwards keeps normal processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 隐藏水平滚动条, bShow为0表示隐藏
            ShowScrollBar(m.HWnd, SB_HORZ, 0);
            base.WndProc(ref m);
        }
    }
}
