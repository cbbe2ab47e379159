/*
 * Saves the shared SeraInfo.LinkWebList to a file under the application's startup folder and loads
 * it back, using the Helpers read and save methods, and ignores every failure.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CyleDor.EntityManagers;
using CyleDor.Model;
using System.Net.Mail;
using System.Xml.Schema;
using System.Net.Mime;
using ChaojiZhiz.HelpersManager;

namespace CyleDor.HelpersManager
{
    public class SerHelper
    {
        /// <summary>
        /// 加载全部信心
        /// </summary>
       public static void LoadAll()
        {
            try
            {
                // The as cast leaves LinkWebList null if the file holds some other type; if
                // reading throws, the list keeps its current value.
                SeraInfo.LinkWebList = ChaojiZhiz.HelpersManager.Helpers.ReaderCookie(Application.StartupPath + "/cookies/友链宝/linkweblist.bin") as List<LinkWeb>;
            }
            catch
            {
            }
        }

        public static void SaveAll()
        {
            try
            {
                // Writes to the same folder and file name that LoadAll reads.
                ChaojiZhiz.HelpersManager.Helpers.SaveCookie("linkweblist.bin", Application.StartupPath + "/cookies/友链宝", SeraInfo.LinkWebList);
            }
            catch
            {

            }
        }
    }
}
