/*
 * Logs a user in through a remote ASMX method and turns the reply into either a filled CjUsers
 * object or a status string. LoginResult posts the name and password as UTF-8, pulls the payload
 * out of the service's XML string wrapper with a regex and HTML-decodes it, then either
 * deserializes it as JSON or maps a numeric code to a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ChaojiZhiz.HelpersManager;
using System.Text.RegularExpressions;

using System.Net;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using Newtonsoft.Json;
using CyleDor.Model;
namespace CyleDor.EntityManagers
{
    public class UserManager
    {
        /// <summary>
        /// 统一登陆接口
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string LoginResult(string username, string password, ref CjUsers u)
        {
            try
            {
                string result = "";
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("username", username);
                dic.Add("password", password);
                string poststring = Helpers.quoteParas(dic);
                string url = "http://203.0.113.10:100/scsoftapi.asmx/Login1";
                Regex reg = new Regex(@"<string xmlns=""http://tempuri.org/"">(?<info>.+?)</string>", RegexOptions.Singleline);
                string html = HttpHelpers.SendDataByPostUTF8(url, poststring, new CookieContainer(), "", null, "");
                // An empty reply is treated as a timeout and returned before the regex runs.
                if (html == "")
                {
                    return "连接超时 请重试";
                }
                MatchCollection mc = reg.Matches(html);
                // Uses the first match only: if the reply has no string element, mc[0] throws and
                // the catch returns the exception message. HtmlDecode undoes entity escaping such
                // as &quot; inside the wrapper before the JSON is read.
                html = WebUtility.HtmlDecode(mc[0].Groups["info"].Value);
                // A reply containing "UserName" is taken as a serialized user; u is assigned only
                // on this path, and otherwise keeps the caller's value.
                if (html.Contains("UserName"))
                {
                    using (StringReader sr = new StringReader(html))
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        //反序列化成对象
                         u = (CjUsers)serializer.Deserialize(new JsonTextReader(sr), typeof(CjUsers));
                    }


                    // Success is reported as "1", while the server's own code "1" on the other
                    // branch is turned into a message, so the two don't collide.
                    result = "1";
                }
                else
                {
                    if (html == "0")
                    {
                        result = "服务器出错";
                    }
                    if (html == "1")
                    {
                        result = "用户不存在";
                    }
                    if (html == "2")
                    {
                        result = "密码错误";
                    }
                }
                // Replies other than the codes 0, 1 and 2 leave result as an empty string.
                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
