/*
 * Wraps calls to a remote ASMX web service that stores websites, exchange applications,
 * blacklists, messages and penalty or download records. Each public static method builds a
 * form-encoded body from its arguments, sends it through HttpHelpers with a new CookieContainer,
 * and turns the reply text into a model object, a list, a number, a bool or a raw string. Replies
 * are read either as JSON through Newtonsoft or by matching a fixed string such as "1", "0" or
 * "true", and the expected string differs from method to method. Several of the calls that change
 * data also send the CjUsers name and password in the body. No exception leaves any method,
 * because each catch returns a default value, so callers can't tell a failed request from a
 * genuine empty or default answer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ChaojiZhiz.HelpersManager;
using CyleDor.Model;

using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
namespace CyleDor.EntityManagers
{
    /// <summary>
    /// Holds no fields and each request gets its own new CookieContainer, so no cookie or session
    /// state carries over from one call to the next, and authentication has to travel in each
    /// request body.
    /// </summary>
    public class EntityManager
    {
        /// <summary>
        /// 表单参数值按 GBK 编码，与 SendDataByPostGBK 提交的正文一致
        /// </summary>
        private static string UrlEncodeGBK(string value)
        {
            // Percent-encodes the value as GBK bytes, so the server decodes it with the same
            // charset as the GBK body; a CJK character becomes two %XX escapes here instead of the
            // three it would get under UTF-8. It is applied to free-text values such as user
            // names, keywords, passwords and serialized JSON, while integers are appended without
            // it.
            return HttpUtility.UrlEncode(value, Encoding.GetEncoding("GBK"));
        }

        /// <summary>
        /// 添加网站
        /// </summary>
        /// <param name="web"></param>
        /// <returns></returns>
        public static string AddWeb(Web web, CjUsers user)
        {
            try
            {
                // Unlike the other requests here, this body is encoded with
                // HttpUtility.UrlEncode's default UTF-8, which matches the UTF-8 sender used
                // below; changing one without the other would garble non-ASCII characters in the
                // serialized Web.
                string postData = "paras=" + HttpUtility.UrlEncode(JsonConvert.SerializeObject(web)) + "&username=" + HttpUtility.UrlEncode(user.UserName) + "&pwd=" + HttpUtility.UrlEncode(user.PassWord);
                string url = "http://203.0.113.10:103/cyledorapi.asmx/AddWeb";
                // A new container per call means any cookies set by this response are dropped when
                // the method returns.
                CookieContainer CC = new CookieContainer();
                // Sends with the UTF-8 helper, and its reply is returned word for word as the
                // result.
                string strResult = HttpHelpers.SendDataByPostUTF8(url, postData, CC, "", null, "");
                return strResult;
            }
            catch (Exception ex)
            {
                // The exception text comes back in the same string as a normal server reply, so a
                // caller can only tell the two apart by looking at the content.
                return ex.Message;
            }
        }


        /// <summary>
        /// 获取网站类型列表
        /// </summary>
        /// <returns></returns>
        public static List<WebType> GetWebTypeList()
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebTypeList";
                CookieContainer CC = new CookieContainer();
                // This is the only GET in this class: it sends no parameters and deserializes the
                // reply body directly as a JSON array of WebType.
                string strResult = HttpHelpers.SendDataByGetGBK(url, CC, "", null, "");
                //序列化    
                return JsonConvert.DeserializeObject<List<WebType>>(strResult);
            }
            catch
            {
                // Any failure, including a network error or a reply that is not valid JSON for
                // List<WebType>, yields an empty list; a reply of JSON null throws nothing and
                // would be returned as null.
                return new List<WebType>();
            }
        }


        /// <summary>
        /// 按条件查询分页获取网站列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagecount"></param>
        /// <param name="webtypeid"></param>
        /// <param name="weburltype"></param>
        /// <param name="linktype"></param>
        /// <param name="bdsl"></param>
        /// <param name="hssl"></param>
        /// <param name="key"></param>
        /// <param name="mingooglepr"></param>
        /// <param name="maxgooglepr"></param>
        /// <param name="minazbr"></param>
        /// <param name="maxazbr"></param>
        /// <param name="minzzbr"></param>
        /// <param name="maxzzbr"></param>
        /// <param name="exportlink"></param>
        /// <param name="online"></param>
        /// <param name="bdslisno"></param>
        /// <returns></returns>
        public static List<Web> GetWebListPage(int page, int pagecount, string username, string webtypeid, string weburltype, string linktype, string bdsl, string hssl, string key,
            string mingooglepr, string maxgooglepr,
            string minazbr, string maxazbr, string minzzbr, string maxzzbr,
            string exportlink, string online, string bdslisno)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebPage";
                // Only username and key are GBK-encoded, and the other filter strings are appended
                // as given, so they must already be form-safe (digits or empty). Every key is
                // always present even when its value is empty or null, since C# concatenates null
                // as an empty string, e.g. "...&bdsl=&hssl=...".
                string para = "page=" + page + "&pagecount=" + pagecount + "&username=" + UrlEncodeGBK(username) + "&webtypeid=" + webtypeid + "&weburltype=" + weburltype + "&linktype=" + linktype + "&bdsl=" + bdsl + "&hssl=" + hssl + "&key=" + UrlEncodeGBK(key) +
                    "&mingooglepr=" + mingooglepr + "&maxgooglepr=" + maxgooglepr +
                    "&minazbr=" + minazbr + "&maxazbr=" + maxazbr +
                    "&minzzbr=" + minzzbr + "&maxzzbr=" + maxzzbr +
                    "&exportlink=" + exportlink + "&online=" + online + "&bdslisno=" + bdslisno;
                CookieContainer CC = new CookieContainer();
                // page and pagecount are sent as decimal text, and the reply must be a JSON array
                // of Web for that one page; GetWebCount takes the same filters to give the total.
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化    
                return JsonConvert.DeserializeObject<List<Web>>(strResult);
            }
            catch
            {
                // Returns an empty page on any exception, which the caller sees the same way as a
                // page with no matches.
                return new List<Web>();
            }
        }


        /// <summary>
        /// 根据用户id获取用户
        /// </summary>
        /// <param name="usernames"></param>
        /// <returns></returns>
        public static List<Users> GetUsersByIds(string usernames)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetUsersByIds";
                // The whole usernames string is encoded as a single value, so a separator such as
                // a comma becomes %2C and reaches the server as part of one field.
                string para = "ids=" + UrlEncodeGBK(usernames);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化    
                return JsonConvert.DeserializeObject<List<Users>>(strResult);
            }
            catch
            {
                return new List<Users>();
            }
        }


        /// <summary>
        /// 返回网站交换成功率
        /// </summary>
        /// <param name="webid"></param>
        /// <returns></returns>
        public static string GetSucessNum(int webid)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetSucessNum";
                // webid is an int and needs no encoding; the same holds for every integer argument
                // in this class, each of which is appended as its decimal text.
                string para = "webid=" + webid;
                CookieContainer CC = new CookieContainer();
                // The reply text is returned as is, without parsing; if the request fails, the
                // fallback is the string "0".
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                return strResult;
            }
            catch
            {
                return "0";
            }
        }


        /// <summary>
        /// 根据登录的用户id获取其可用的网站
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static List<Web> GetWebListByUserId(string username)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebsByUserId";
                // The user name is the only argument, and the reply must be a JSON array of Web.
                string para = "username=" + UrlEncodeGBK(username);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化    
                List<Web> list = JsonConvert.DeserializeObject<List<Web>>(strResult);
                // Fills WebAndUrl on each item after deserialization, e.g. Name "Blog" and Url
                // "a.com" give "Blog-a.com". If the reply is JSON null the list is null, the loop
                // throws, and the catch turns that into an empty list.
                foreach (Web item in list)
                {
                    item.WebAndUrl = item.Name + "-" + item.Url;
                }
                return list;
            }
            catch
            {
                return new List<Web>();
            }
        }


        /// <summary>
        /// 添加 交换申请
        /// </summary>
        /// <param name="webapp"></param>
        /// <returns></returns>
        public static string AddWebApplication(WebApplication webapp,CjUsers user)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/AddWebApplication";
                // The two web ids go in as integers, while the keyword and credentials are
                // GBK-encoded; the reply string is returned unparsed, and "false" takes its place
                // on any exception.
                string para = "zwebid=" + webapp.ZWebId + "&bwebid=" + webapp.BWebId + "&zkeyword=" + UrlEncodeGBK(webapp.Zkeyword)+"&username="+UrlEncodeGBK(user.UserName)+"&pwd="+UrlEncodeGBK(user.PassWord);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                return strResult;
            }
            catch
            {
                return "false";
            }
        }



        /// <summary>
        /// 获取网站的数量
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static int GetWebCount(string username, string webtypeid, string weburltype, string linktype, string bdsl, string hssl, string key,
            string mingooglepr, string maxgooglepr,
            string minazbr, string maxazbr, string minzzbr, string maxzzbr,
            string exportlink, string online, string bdslisno)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebCount";
                // Uses the same filter encoding as GetWebListPage minus page and pagecount, so the
                // count matches the list only when both get identical filter arguments.
                string para = "username=" + UrlEncodeGBK(username) + "&webtypeid=" + webtypeid + "&weburltype=" + weburltype + "&linktype=" + linktype + "&bdsl=" + bdsl + "&hssl=" + hssl + "&key=" + UrlEncodeGBK(key) +
                    "&mingooglepr=" + mingooglepr + "&maxgooglepr=" + maxgooglepr +
                    "&minazbr=" + minazbr + "&maxazbr=" + maxazbr +
                    "&minzzbr=" + minzzbr + "&maxzzbr=" + maxzzbr +
                    "&exportlink=" + exportlink + "&online=" + online + "&bdslisno=" + bdslisno;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Convert.ToInt32 parses the reply: "42" gives 42, a null reply gives 0, and text
                // such as "" or an error page throws FormatException, which the catch turns into
                // 1.
                return Convert.ToInt32(strResult);

            }
            catch
            {
                // Any failure reports a count of 1, which looks the same as a real single result.
                return 1;
            }
        }


        /// <summary>
        /// 分页查询已申请交换和被申请交换的网站
        /// </summary>
        /// <param name="username">用户id</param>
        /// <param name="statu">状态0拒绝 1成功 2未通过审核 3再审核</param>
        /// <param name="page"></param>
        /// <param name="pagecount"></param>
        /// <param name="zbd"></param>
        /// <param name="webid"></param>
        /// <returns></returns>
        public static List<WebApplication> GetWebApplicationByPage(string username, int statu, int page, int pagecount,int zbd,int webid)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebApplicationByPage";
                // statu, page, pagecount, zbd and webid are all integers and need no encoding;
                // only username goes through GBK encoding.
                string para = "username=" + UrlEncodeGBK(username) + "&statu=" + statu + "&page=" + page + "&pagecount=" + pagecount+"&zbd="+zbd+"&webid="+webid;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化    
                return JsonConvert.DeserializeObject<List<WebApplication>>(strResult);
            }
            catch
            {
                // Returns an empty list on failure, the same as a page with no applications.
                return new List<WebApplication>();
            }
        }

        /// <summary>
        /// 获取友链申请的数量
        /// </summary>
        /// <param name="username"></param>
        /// <param name="statu"></param>
        /// <returns></returns>
        public static int GetApplicationCount(string username, int statu,int zbd,int webid)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebApplicationCount";
                string para = "username=" + UrlEncodeGBK(username) + "&statu=" + statu + "&zbd=" + zbd + "&webid=" + webid;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Parses the reply the same way as GetWebCount: it must be plain integer text, and
                // anything that can't be parsed falls to the catch below, which reports 1.
                return Convert.ToInt32(strResult);
                
            }
            catch{
                return 1;
            }
        }


        /// <summary>
        /// 获取自己的网站列表
        /// </summary>
        /// <param name="weburltype"></param>
        /// <param name="weblist"></param>
        /// <returns></returns>
        public static List<Web> GetMyWeb(int weburltype, List<Web> weblist)
        {
            try
            {
                // Works only in memory on a list the caller already fetched, keeping in their
                // original order the items whose WebUrlType equals weburltype; the input list is
                // not changed.
                List<Web> newweblist = new List<Web>();
                foreach (Web item in weblist)
                {
                    if (item.WebUrlType == weburltype)
                    {
                        newweblist.Add(item);
                    }
                }
                return newweblist;
            }
            catch
            {
                // Reached when weblist is null or holds a null item, since either makes the loop
                // throw; the result is then an empty list rather than an exception.
                return new List<Web>();
            }

        }


        /// <summary>
        /// 根据网站id获取版位编辑collecton集合和查看页面集合
        /// </summary>
        /// <param name="webids"></param>
        /// <returns></returns>
        public static List<ShowWebAppInfo> GetShowWebAppByIds(string webids)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetShowWebAppByIds";
                // webids is appended without encoding, so it must already be form-safe; an & or +
                // inside it would split or change the field.
                string para = "webids=" + webids;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化    
                return JsonConvert.DeserializeObject<List<ShowWebAppInfo>>(strResult);
            }
            catch
            {
                return new List<ShowWebAppInfo>();
            }
        }



        /// <summary>
        /// 修改webapp
        /// </summary>
        /// <param name="webapp"></param>
        /// <returns></returns>
        public static bool UpWebApp(WebApplication webapp,CjUsers user)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/UpWebApp";
                // The WebApplication is serialized to JSON and GBK-encoded as one field, so the
                // server receives every property, not only the changed ones.
                string para = "paras=" + UrlEncodeGBK(JsonConvert.SerializeObject(webapp)) + "&username=" + UrlEncodeGBK(user.UserName) + "&pwd=" + UrlEncodeGBK(user.PassWord);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Success here means any reply other than exactly "0", including an empty reply,
                // whereas UpWeb and AddBlack require exactly "1".
                if (strResult == "0")
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 分页查询 获取自己的网站
        /// </summary>
        /// <param name="page">1</param>
        /// <param name="pagecount">15</param>
        /// <param name="username"></param>
        /// <param name="urltype"></param>
        /// <returns></returns>
        public static List<Web> GetWebListByUserIdPage(int page, int pagecount, string username, int urltype)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebListByUserIdPage";
                // Returns one page of the user's sites; GetWebCountByUserId takes the same
                // username and urltype and gives the total.
                string para = "page=" + page + "&pagecount=" + pagecount + "&username=" + UrlEncodeGBK(username) + "&urltype=" + urltype ;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化    
                return JsonConvert.DeserializeObject<List<Web>>(strResult);
            }
            catch
            {
                return new List<Web>();
            }
        }


        /// <summary>
        /// 获取自己的网站的数量
        /// </summary>
        /// <param name="username"></param>
        /// <param name="urltype"></param>
        /// <returns></returns>
        public static int GetWebCountByUserId(string username, int urltype)
        {
            try
            {
                // The endpoint name differs from the method name, and the request carries only
                // username and urltype, with no page arguments.
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebCountByUserIdPage";
                string para = "username=" + UrlEncodeGBK(username) + "&urltype=" + urltype;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Falls back to 1 on any failure, like the other count methods here except
                // GetWebAppSumGetDate, which falls back to 0.
                return Convert.ToInt32(strResult);

            }
            catch
            {
                return 1;
            }
        }



        /// <summary>
        /// 修改网站
        /// </summary>
        /// <param name="web"></param>
        /// <returns></returns>
        public static bool UpWeb(Web web,CjUsers user)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/UpWeb";
                // Like UpWebApp, the whole Web object goes into paras as GBK-encoded JSON,
                // together with the user's name and password.
                string para = "paras=" + UrlEncodeGBK(JsonConvert.SerializeObject(web)) + "&username=" + UrlEncodeGBK(user.UserName) + "&pwd=" + UrlEncodeGBK(user.PassWord);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Only the exact reply "1" counts as success; any other text, including "true",
                // returns false.
                if (strResult == "1")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 添加黑名单
        /// </summary>
        /// <param name="black"></param>
        /// <returns></returns>
        public static bool AddBlack(Black black,CjUsers user)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/AddBlack";
                // The Black object is sent whole as GBK-encoded JSON in paras, with the user's
                // name and password; success again requires the exact reply "1".
                string para = "paras=" + UrlEncodeGBK(JsonConvert.SerializeObject(black)) + "&username=" + UrlEncodeGBK(user.UserName) + "&pwd=" + UrlEncodeGBK(user.PassWord);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult == "1")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 分页查询 根据username查询该用户的黑名单
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagecount"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        public static List<Black> GetBlackListByPage(int page, int pagecount, string username)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetBlackListByPage";
                // Takes the same paging arguments as the other page queries; GetBlackCount gives
                // the matching total.
                string para = "page=" + page + "&pagecount=" + pagecount + "&username=" + UrlEncodeGBK(username);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化
                return JsonConvert.DeserializeObject<List<Black>>(strResult);
            }
            catch
            {
                return new List<Black>();
            }
        }


        /// <summary>
        /// 删除黑名单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool DeleteBack(int id,CjUsers user)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/DeleteBack";
                // The record id is sent as an integer together with the user's credentials, and
                // only the reply "1" reports a deletion.
                string para = "id=" + id + "&username=" + UrlEncodeGBK(user.UserName) + "&pwd=" + UrlEncodeGBK(user.PassWord);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult == "1")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 黑名单条数
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static int GetBlackCount(string username)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetBlackCount";
                string para = "username=" + UrlEncodeGBK(username);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Parses integer reply text as GetWebCount does, so a failed call reports one
                // blacklist entry rather than none.
                return Convert.ToInt32(strResult);
            }
            catch
            {
                return 1;
            }
        }



        /// <summary>
        /// 添加邀请信件
        /// </summary>
        /// <param name="zwebid"></param>
        /// <param name="bwebid"></param>
        /// <param name="statu"></param>
        /// <returns></returns>
        public static bool AddMessage(int zwebid,int bwebid,int statu)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/AddMessage";
                // Sends only the two web ids and the status code, with no user credentials;
                // success needs the reply to be exactly "true", not the "1" the blacklist calls
                // expect.
                string para = "zwebid=" + zwebid + "&bwebid=" + bwebid + "&statu=" + statu;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult == "true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 查询邀请函件
        /// </summary>
        /// <param name="username"></param>
        /// <param name="statu"></param>
        /// <returns></returns>
        public static List<WebMessage> GetWebMessageList(string username,int statu)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebMessageList";
                // statu is sent as an integer next to the GBK-encoded user name, and the reply
                // must be a JSON array of WebMessage.
                string para = "username=" + UrlEncodeGBK(username) + "&statu=" + statu;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化    
                return JsonConvert.DeserializeObject<List<WebMessage>>(strResult);
            }
            catch
            {
                return new List<WebMessage>();
            }
        }


        /// <summary>
        /// 删除邀请函件
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static bool DeleteWebMessage(string ids)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/DelWebMessage";
                // ids is sent unencoded, so the caller must pass a list of ids that is already
                // form-safe; no user name or password goes with it.
                string para = "ids=" + ids;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult == "true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 修改函件状态
        /// </summary>
        /// <param name="username"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool UpWebMessage(string username, int id)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/UpWebMessage";
                // Names the message by id and its owner by username; only the exact reply "true"
                // counts as success.
                string para = "username=" + UrlEncodeGBK(username) + "&id=" + id ;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult == "true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 根据webid查询网站
        /// </summary>
        /// <param name="webid"></param>
        /// <returns></returns>
        public static Web GetWebById(int webid)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebById";
                string para = "webid=" + webid;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化
                return JsonConvert.DeserializeObject<Web>(strResult);
            }
            catch
            {
                // On failure a new default-constructed Web is returned instead of null, so callers
                // get an object even when nothing was found.
                return new Web();
            }

        }

        /// <summary>
        /// 根据id获取webapp
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static WebApplication GetWebAppById(int id)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebAppById";
                string para = "id=" + id;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化
                return JsonConvert.DeserializeObject<WebApplication>(strResult);
            }
            catch
            {
                // Falls back the same way as GetWebById, returning a default WebApplication
                // instead of null.
                return new WebApplication();
            }

        }
        #region 处罚记录
        /// <summary>
        /// 判断网站是否被处罚
        /// </summary>
        /// <param name="webid"></param>
        /// <returns></returns>
        public static bool WebPunishIsNo(int webid)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/WebPunishIsNo";
                string para = "webid=" + webid;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Returns true only for the exact reply "true"; every other reply, and every
                // failure, reads as false.
                if (strResult == "true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 添加处罚记录
        /// </summary>
        /// <param name="webappid"></param>
        public static void AddPunish(int webappid)
        {
            // Returns nothing, and the empty catch below swallows any exception, so the caller
            // gets no sign of whether the record was added.
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/AddPunish";
                string para = "webappid=" + webappid;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
            }
            catch
            {

            }
        }
        #endregion 处罚记录

        #region 代码下载记录

        /// <summary>
        /// 添加代码记录
        /// </summary>
        /// <returns></returns>
        public static bool AddDownLink(CyleDor.Model.DownLink downlink)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/AddDownLink";
                // The DownLink is serialized to JSON and GBK-encoded as the single paras field; no
                // credentials are sent, and success needs the reply "true".
                string para = "paras=" + UrlEncodeGBK(JsonConvert.SerializeObject(downlink));
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult == "true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="appid"></param>
        /// <returns></returns>
        public static CyleDor.Model.DownLink GetDownLinkByAppId(int appid)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetDownLinkByAppId";
                string para = "appid=" + appid;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                //序列化
                return JsonConvert.DeserializeObject<DownLink>(strResult);
            }
            catch
            {
                // Returns a default DownLink on failure, so a missing record and a network error
                // look the same.
                return new DownLink();
            }
        }

        #endregion 代码下载记录

        #region 个人中心

        /// <summary>
        /// 判断是否符合修改条件
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        public static bool IsNoHaveAnd(Users user, string pwd)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/IsNoHaveAnd";
                // The whole Users object is serialized into paras, with the password sent as a
                // separate field; only the reply "true" yields true.
                string para = "paras=" + UrlEncodeGBK(JsonConvert.SerializeObject(user)) + "&pwd=" + UrlEncodeGBK(pwd);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult == "true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }

        }


        /// <summary>
        /// 修改个人信息
        /// </summary>
        /// <param name="username">id</param>
        /// <param name="pwd">密码</param>
        /// <param name="qq">qq</param>
        public static bool UpUserInfo(string username,string pwd,string qq)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/UpUserInfo";
                // All three values are GBK-encoded; a null qq or pwd encodes to null and
                // concatenates as empty, so the field is still sent, with no value.
                string para = "username=" + UrlEncodeGBK(username) + "&pwd=" + UrlEncodeGBK(pwd) + "&qq=" + UrlEncodeGBK(qq);
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                if (strResult =="true")
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 获取交换成功的，已发布的代码和小于交易失效日期的记录之和
        /// </summary>
        /// <param name="webid"></param>
        /// <returns></returns>
        public static int GetWebAppSumGetDate(int webid)
        {
            try
            {
                string url = "http://203.0.113.10:103/cyledorapi.asmx/GetWebAppSumGetDate";
                string para = "webid=" + webid;
                CookieContainer CC = new CookieContainer();
                string strResult = HttpHelpers.SendDataByPostGBK(url, para, CC, "", null, "");
                // Parses the reply as an integer; unlike the other count methods, a failure here
                // yields 0 rather than 1.
                return Convert.ToInt32(strResult);
            }
            catch
            {
                return 0;
            }
        }

        #endregion 个人中心
    }
}
