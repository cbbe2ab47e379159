/*
 * Scrapes public search-engine and site-ranking pages to report facts about a website, such as
 * indexed-page counts, keyword rank, weight scores, backlink counts and link presence. Each static
 * method builds a query URL from the caller's site or keyword text, fetches it through HttpHelpers
 * with a fresh cookie container, and pulls one value out of the returned HTML with a regex or with
 * substring cuts. The methods share no state and need no call order. GetManStrResult is the shared
 * cutting helper, and UrlEncode percent-encodes keywords for the rank and index lookups. Most
 * methods catch every exception and turn it into "", "0" or a fixed text, so callers must treat
 * those as "unknown".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ChaojiZhiz.HelpersManager;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using System.Security.Cryptography;

namespace SyriMex.BusinessManager
{
    /// <summary>
    /// Holds only static methods and no fields, so calls can run in any order.
    /// </summary>
    public class WebInfoManager
    {
        #region 获取网站收录链接数量
        //抱歉，没有找到与"www.asdf.com"相关的网页。
        //不与域名直接关联的网站网址收录情况查询会显示为：没有找到该URL。您可以直接访问"http://www.asdfg.com"，或在 http://www.asdfg.com 中搜索到相关内容。
        /// <summary>
        /// 获取收录数量
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static int GetBaiduSLIsNo(string url)
        {
            // The raw target is placed unescaped into both the wd and bs parameters, so it must
            // already be safe to put in a query string.
            url = "http://www.baidu.com/s?ie=utf-8&mod=0&isid=c046ee17000061c2&pstg=0&tn=10018802_hao&wd=" + url + "&rsv_bp=1&rsv_spt=3&ie=utf-8&rsv_sug3=1&rsv_sug4=36&f=8&rsv_sug1=1&rsv_sug=1&bs=" + url + "&rsv_sid=1438_7828_7729_7477_7798_7414_7889_7474&f4s=1&csor=0&_ck=3966.1.134.51.21.629.72&_cr1=24725";

            // A new CookieContainer per call means no session or cookies carry over from one
            // lookup to the next.
            string respResult = HttpHelpers.GetHTML(url, new CookieContainer(), "", null, "", 5000);
            // && binds tighter than ||, so the result is 0 when both halves of the first no-result
            // message appear, or when the second message appears alone.
            if (respResult.Contains("抱歉，没有找到与") && respResult.Contains("相关的网页。") || respResult.Contains("没有找到该URL。您可以直接访问"))
            {
                return 0;
            }
            else
            {
                // A results page was returned; the code picks 1 or 2 by whether the snapshot
                // marker text occurs anywhere in the page.
                if (respResult.Contains("百度快照"))
                {
                    return 1; //有快照
                }
                else
                {
                    return 2; //无快照
                }
            }
        }

        /// <summary>
        /// 获取百度收录数量
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string BaiduShoulu(string wangzhi)
        {
            try
            {
                // Uses the site: operator with the target unescaped, and returns the count as
                // digits without separators.
                string url = "http://www.baidu.com/s?wd=site:" + wangzhi;
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                // Both the no-result text and the error-page text end the lookup early with ""
                // instead of a count.
                if (respResult.Contains("抱歉，没有找到与"))
                {
                    return "";
                }
                if (respResult.Contains("您的访问出错了"))
                {
                    return "";
                }
                int i = 0;
                // Re-fetches until either count phrase appears. The check runs before each retry
                // and stops at i == 10, so there are at most 11 requests and the last response is
                // parsed even if it still lacks both phrases. The single | evaluates both Contains
                // calls, with the same result as ||.
                while (!(respResult.Contains("找到相关结果数") | respResult.Contains("个网页被百度收录")))
                {
                    if (i == 10)
                    {
                        break;
                    }
                    respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                    i++;
                }
                MatchCollection mCollection = null;
                // Two page layouts are handled: the site-summary block with the count in a bold
                // tag, or the general "about N results" line.
                if (respResult.Contains("个网页被百度收录"))
                {
                    Regex regex_url = new Regex(@"该网站共有[\s\S].*?<b style=""color:#333"">(?<url>.+?)</b>[\s\S].*?个网页被百度收录", RegexOptions.Singleline);
                    mCollection = regex_url.Matches(respResult);

                }
                else
                {
                    Regex regex_url = new Regex(@"百度为您找到相关结果约(?<url>.+?)个", RegexOptions.Singleline);
                    mCollection = regex_url.Matches(respResult);
                }
                // If neither regex matched, indexing [0] throws ArgumentOutOfRangeException and
                // the outer catch returns "".
                string result = mCollection[0].Groups["url"].Value;
                // Strips thousands separators, e.g. "1,234,567" becomes "1234567".
                if (result.Contains(","))
                {
                    result = result.Replace(",", "");
                }
                return result;
            }
            catch
            {
                return "";
            }
        }

        #endregion

        #region 获取PR
        //<img src="http://static.aizhan.com/images/pr/pr0.gif" align="absmiddle" title="PR0" />
        /// <summary>
        /// 获取PR
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetGooglePR(string wangzhi)
        {
            try
            {
                string url = "http://www.aizhan.com/ajaxAction/getpr.php?domain=" + wangzhi;
                // The response is compared to a fixed marker text below; any other text is parsed.
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);

                try
                {
                    if (respResult != "请求超时")
                    {
                        // The dots are unescaped and so match any character. The group takes the
                        // shortest text between "pr" and ".gif", e.g. ".../pr/pr3.gif" gives "3".
                        Regex regex_url = new Regex(@"http://static.aizhan.com/images/pr/pr(?<pr>.*?).gif");
                        Match matchUrl = regex_url.Match(respResult);
                        // With no match, the group value is "", so the method returns "" rather
                        // than throwing.
                        string result = matchUrl.Groups["pr"].Value;
                        return result;
                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 获取百度权重
        //通过百度权重<br /><a target="_blank" href="http://baidu.aizhan.com/www.aizhan.com/">http://www.aizhan.com/</a>的查询结果：共 <strong class="red" id="baidurank">0</strong> 位
        /// <summary>
        /// 获取百度权重
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetAiZhanBRIndex(string wangzhi)
        {
            try
            {
                string url = "http://www.aizhan.com/getbr.php?url=" + wangzhi;
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                try
                {
                    if (respResult != "请求超时")
                    {
                        string strkey = "</a";
                        string strPR = "";

                        // Splits on ">" and takes the first piece that contains "</a". The text
                        // before its first "<" is the result, e.g. piece "0</a" gives "0".
                        strPR = GetManStrResult(respResult, ">", strkey);
                        // If no piece contains the key, strPR is "" and IndexOf gives -1.
                        // Substring(0, -1) then throws, and the inner catch returns "".
                        strPR = strPR.Substring(0, strPR.IndexOf("<"));
                        return strPR;
                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                    return "";
                }


            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Splits respHtml on splitStr with empty pieces dropped, and returns the first piece that
        /// contains strkey, or "" if none does. Example: "a&gt;b12c&lt;/a&gt;x" split on "&gt;"
        /// gives ["a", "b12c&lt;/a", "x"], and key "&lt;/a" returns "b12c&lt;/a". Callers then cut
        /// inside that piece and count on the "" case making their Substring throw into a catch.
        /// </summary>
        public static string GetManStrResult(string respHtml, string splitStr, string strkey)
        {
            string strReslut = "";
            string[] strHtml = respHtml.Split(new string[] { splitStr }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in strHtml)
            {
                if (s.Contains(strkey))
                {
                    strReslut = s;
                    break;
                }
            }

            return strReslut;
        }
        #endregion

        #region 获取360收录
        // http://www.so.com/s?ie=utf-8&src=360sou_home&q=site%3Awww.asdf.com
        /// <summary>
        /// 获取360收录
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string Get360SL(string wangzhi)
        {
            try
            {
                string url = "http://www.so.com/s?ie=utf-8&src=360sou_home&q=site:" + wangzhi;
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                // A response equal to the marker text, or one that holds the not-found phrase,
                // yields "" with no parsing.
                if (respResult == "请求超时")
                {
                    return "";
                }
                if (respResult.Contains("未找到和"))
                {
                    return "";
                }
                else
                {
                    string strkey = "";
                    string shoulu = "";
                    // Finds the piece holding the "about N results" phrase, then takes the
                    // characters between the first 约 and the first 个. For example, "找到相关结果约1,230个"
                    // gives "1,230" and then "1230".
                    strkey = GetManStrResult(respResult, ">", "找到相关结果约");
                    // If 个 is missing or comes before 约, the length is negative and Substring
                    // throws, so the catch returns "". A zero-length cut gives "" and is turned
                    // into "0" below.
                    shoulu = strkey.Substring(strkey.IndexOf("约") + 1, strkey.IndexOf("个") - strkey.IndexOf("约") - 1);
                    if (shoulu == "")
                    {
                        shoulu = "0";
                    }
                    if (shoulu.Contains(","))
                    {
                        shoulu = shoulu.Replace(",", "");
                    }

                    return shoulu;
                }
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 搜狗收录
        /// <summary>
        /// 获取收狗收录
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetSougouSL(string wangzhi)
        {
            try
            {
                string url = "http://www.sogou.com/web?query=site:" + wangzhi;
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                // Only the second response is parsed; the first is overwritten.
                respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                string shoulu = "";
                try
                {
                    // Splits on "<em>" and keeps the piece with the result phrase, then cuts
                    // before its first "<". For example, "12,300</em>条结果" gives "12,300", which
                    // becomes "12300".
                    shoulu = GetManStrResult(respResult, "<em>", "条结果");
                    shoulu = shoulu.Substring(0, shoulu.IndexOf("<"));
                    if (shoulu == "")
                    {
                        shoulu = "0";
                    }
                    if (shoulu.Contains(","))
                    {
                        shoulu = shoulu.Replace(",", "");
                    }
                    return shoulu;
                }
                catch
                {
                    // A parse failure returns "", but an exception from the fetches returns "0" in
                    // the outer catch, so the two failures can be told apart.
                    return "";
                }
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 搜搜收录
        //http://www.soso.com/q?pid=s.idx&cid=s.idx&w=site:qq.com
        /// <summary>
        /// 获取搜搜收录
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetSosoSL(string wangzhi)
        {

            // There is no try block here, so a missing phrase makes Substring throw out to the
            // caller.
            string url = "http://www.soso.com/q?pid=s.idx&cid=s.idx&w=site:" + wangzhi;
            string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
            string shoulu = "";

            shoulu = GetManStrResult(respResult, ">", "条相关结果");
            // Cuts between the first 约 and the first 条, e.g. "约5,000条相关结果" gives "5,000" and then
            // "5000".
            shoulu = shoulu.Substring(shoulu.IndexOf("约") + 1, shoulu.IndexOf("条") - shoulu.IndexOf("约") - 1);
            if (shoulu == "")
            {
                shoulu = "0";
            }
            if (shoulu.Contains(","))
            {
                shoulu = shoulu.Replace(",", "");
            }
            return shoulu;

        }
        #endregion

        #region 获取百度最新收录时间
        /// <summary>
        /// 获取最新收录时间
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetBaiduPhotoTime(string wangzhi)
        {
            try
            {
                // No request is made; the fixed text is always returned.
                return "百度已取消快照";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 获取反向链接
        //http://link.aizhan.com/?url=baidu.com&vt=a&r=site%2Findex&linktext=&linktexttype=1
        /// <summary>
        /// 获取反链
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetBackLinkSum(string wangzhi)
        {
            if (!wangzhi.Contains("http://") && !wangzhi.Contains("https://"))
            {
                wangzhi = "http://" + wangzhi;
            }
            // This method has no try block, so a string Uri cannot parse throws UriFormatException
            // to the caller.
            Uri uri = new Uri(wangzhi);
            string host = uri.Host;
            string url1 = host;
            if (url1.Length - url1.Replace(".", "").Length >= 2)
            {
                url1 = url1.Substring(url1.IndexOf(".") + 1, url1.Length - url1.IndexOf(".") - 1);
            }

            string url = "http://link.aizhan.com/?url=" + url1 + "&vt=a&r=site%2Findex&linktext=&linktexttype=1";
            // This call omits the timeout argument that the other fetches pass.
            string ht = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "");
            Regex regex_url = new Regex(@"的查询结果：共 <strong class=""red"" id=""infoCount"">(?<num>.+?)</strong>");
            // Takes the number inside the infoCount strong tag as text; with no match the result
            // is "".
            string sl = regex_url.Match(ht).Groups["num"].ToString();
            return sl;
        }
        #endregion

        #region 获取百度中域名总数
        /// <summary>
        /// 获取百度中域名总数
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetBaiduDoaminInfo(string wangzhi)
        {
            try
            {
                // Uses the domain: operator; the target goes into the query unescaped.
                string url = "http://www.baidu.com/s?wd=domain:" + wangzhi + "&ie=utf-8";
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                string shoulu = "";
                // The error page yields "0" while a response equal to the marker text yields "",
                // so the two cases differ for callers.
                if (respResult.Contains("您的访问出错了"))
                {
                    return "0";
                }
                if (respResult == "请求超时")
                {
                    return "";
                }
                try
                {
                    // Cuts between the first 约 and the first 个 inside the results-phrase piece. A
                    // failed cut is caught here and leaves "", not "0".
                    shoulu = GetManStrResult(respResult, ">", "百度为您找到相关结果");
                    shoulu = shoulu.Substring(shoulu.IndexOf("约") + 1, shoulu.IndexOf("个") - shoulu.IndexOf("约") - 1);
                }
                catch
                {

                    shoulu = "";
                }
                if (shoulu.Contains(","))
                {
                    shoulu = shoulu.Replace(",", "");
                }
                return shoulu;
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 获取360搜索中域名数
        //http://www.so.com/s?q="site%3Awww.asdf.com"
        /// <summary>
        /// 获取360搜索中域名数
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string Get360DomainInfo(string wangzhi)
        {
            // Starts as "0", so the not-found branch and a successful empty cut both report zero.
            string sl = "0";
            try
            {
                // Wraps the target in literal double quotes to ask for an exact-phrase search.
                string dizhi = "http://www.so.com/s?q=\"" + wangzhi + "\"";
                string respResult = HttpHelpers.SendDataByGetUtf8(dizhi, new CookieContainer(), "", null, "", 3000);
                if (respResult.Contains("未找到和"))
                {
                    sl = "0";
                }
                else
                {
                    string strkey = "";
                    strkey = GetManStrResult(respResult, ">", "找到相关结果约");
                    // Commas are not stripped here, unlike Get360SL, so a count can come back as
                    // "1,230".
                    sl = strkey.Substring(strkey.IndexOf("约") + 1, strkey.IndexOf("个") - strkey.IndexOf("约") - 1);
                    if (sl == "")
                    {
                        sl = "0";
                    }
                }
                return sl;
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 获取搜狗域名总数
        //http://www.sogou.com/web?query=&ie=utf8&num=10
        /// <summary>
        /// 获取收狗中域名总数
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetSougouDomainInfo(string wangzhi)
        {
            try
            {
                string url = "http://www.sogou.com/web?&query=\"" + wangzhi + "\"";
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);

                // Retries exactly once when the result phrase is missing, and gives "0" if the
                // second response also lacks it.
                if (!respResult.Contains("条结果"))
                {
                    respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                }

                if (!respResult.Contains("条结果"))
                {
                    return "0";
                }
                string shoulu = "";
                // Splits on the opening resnum tag and cuts before the next "<", e.g.
                // "4,560</resnum>条结果" gives "4,560"; commas are kept.
                shoulu = GetManStrResult(respResult, "<resnum id=\"scd_num\">", "条结果");
                shoulu = shoulu.Substring(0, shoulu.IndexOf("<"));

                if (shoulu == "")
                {
                    shoulu = "0";
                }
                return shoulu;
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 获取一日收录
        /// <summary>
        /// 获取一日收录
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetBaiduSLDay(string wangzhi)
        {
            try
            {
                // lm=1 adds a recency filter to the site: query; the month and week variants pass
                // 30 and 7 in the same place.
                string url = "http://www.baidu.com/s?wd=site:" + wangzhi + "&lm=1&ie=utf-8";
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                string shoulu = "";
                // The no-result and error pages both report "0", as does a failed cut or any
                // exception.
                if (respResult.Contains("抱歉，没有找到与"))
                {
                    return "0";
                }
                if (respResult.Contains("您的访问出错了"))
                {
                    return "0";
                }
                shoulu = GetManStrResult(respResult, ">", "百度为您找到相关结果");
                try
                {
                    // On a failed cut, "0" is returned, as the month and week counts do.
                    shoulu = shoulu.Substring(shoulu.IndexOf("约") + 1, shoulu.IndexOf("个") - shoulu.IndexOf("约") - 1);
                }
                catch
                {
                    shoulu = "0";
                }
                return shoulu;
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 获取最近一月收录
        /// <summary>
        /// 获取30天内收录
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetBaiduSLMonth(string wangzhi)
        {
            try
            {
                // lm=30 asks for the recent-window count; the steps are otherwise the same as in
                // GetBaiduSLDay.
                string url = "http://www.baidu.com/s?wd=site:" + wangzhi + "&lm=30&ie=utf-8";
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                string shoulu = "";
                if (respResult.Contains("抱歉，没有找到与"))
                {
                    return "0";
                }
                if (respResult.Contains("您的访问出错了"))
                {
                    return "0";
                }
                shoulu = GetManStrResult(respResult, ">", "百度为您找到相关结果");
                // There is no inner try, so a failed cut throws to the outer catch and still
                // returns "0". Commas are kept.
                shoulu = shoulu.Substring(shoulu.IndexOf("约") + 1, shoulu.IndexOf("个") - shoulu.IndexOf("约") - 1);
                return shoulu;
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 获取一周收录
        /// <summary>
        /// 获取7天内收录
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetBaiduSLWeek(string wangzhi)
        {
            try
            {
                // lm=7 selects the shorter recency window; parsing matches GetBaiduSLMonth.
                string url = "http://www.baidu.com/s?wd=site:" + wangzhi + "&lm=7&ie=utf-8";
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000);
                string shoulu = "";
                if (respResult.Contains("抱歉，没有找到与"))
                {
                    return "0";
                }
                if (respResult.Contains("您的访问出错了"))
                {
                    return "0";
                }
                shoulu = GetManStrResult(respResult, ">", "百度为您找到相关结果");
                // Takes the text between the first 约 and the first 个; a failed cut reaches the
                // catch and gives "0".
                shoulu = shoulu.Substring(shoulu.IndexOf("约") + 1, shoulu.IndexOf("个") - shoulu.IndexOf("约") - 1);
                return shoulu;
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 获取360关键词排名
        /// <summary>
        /// 获取360关键词排名
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public static string Get360Rank(string wangzhi, string keyword)
        {
            try
            {
                int page = 0;
                int rank = 0;
                bool isnolink = false;
                string paimin = "";
                // Requests result pages pn=1 to 5 and stops early once the site has been found.
                for (int i = 1; i <= 5; i++)
                {
                    if (isnolink)
                    {
                        break;
                    }

                    // The keyword is inserted unescaped, unlike GetBaiduRank, which
                    // percent-encodes it.
                    string dizhi = @"http://www.so.com/s?q=" + keyword + "&pn=" + i + "&j=0";
                    string respResult = HttpHelpers.SendDataByGetUtf8(dizhi, new CookieContainer(), "", null, "", 3000);
                    // Captures the href of the first link after each res-title class, one match
                    // per listed result.
                    Regex regex = new Regex("class=\"res-title.*?<a href=\"(?<url>.+?)\"", RegexOptions.Singleline);
                    MatchCollection mCollection = regex.Matches(respResult);
                    foreach (Match match in mCollection)
                    {
                        // page counts every result seen across all fetched pages, so it is the
                        // overall position. For example, 10 results on page 1 and a hit at the
                        // third result of page 2 give 13.
                        page++;
                        string url = match.Groups["url"].Value;
                        if (url.Contains(wangzhi))
                        {
                            // Setting this breaks the inner loop here, and the outer loop on its
                            // next pass, so only the first hit counts.
                            isnolink = true;
                            rank++;
                            if (rank == 1)
                            {
                                paimin = paimin + page;
                                break;
                            }
                            else
                            {
                                paimin = paimin + "，" + page;
                                break;
                            }
                        }
                    }
                }
                if (!isnolink)
                {
                    // Returned when none of the fetched pages listed the site; otherwise the
                    // overall position from page is returned.
                    return ">50名";
                }
                else
                {
                    return page.ToString();
                }
            }
            catch
            {
                // Any exception, including one thrown by a fetch, returns the fixed failure text
                // rather than a position.
                return "查询失败";
            }
        }


        #endregion

        #region 获取百度关键词排名
        //http://www.baidu.com/s?tn=baiduadv&rn=50&ie=utf-8&rsv_bp=1&wd=db&inputT=0
        //http://www.baidu.com/s?wd=db&pn=50&rn=50&ie=utf-8
        /// <summary>
        /// 获取百度关键词排名
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public static string GetBaiduRank(string wangzhi, string keyword)
        {
            try
            {
                // Only the first 22 characters of the target are matched, so a 30-character URL is
                // compared by its leading 22 characters.
                if (wangzhi.Length > 22)
                {
                    wangzhi = wangzhi.Substring(0, 22);
                }
                int rank = 0;
                bool isnolink = false;
                string paimin = "";
                // The keyword is percent-encoded byte by byte for both requests below.
                string nkeyword = UrlEncode(keyword);
                // First request, rn=50, covers positions 1 to 50.
                string dizhi = "http://www.baidu.com/s?tn=baiduadv&rn=50&ie=utf-8&rsv_bp=1&wd=" + nkeyword + "&inputT=0";
                string respResult = HttpHelpers.SendDataByGetUtf8(dizhi, new CookieContainer(), "", null, "", 3000);
                // Strips bold tags so that highlighted parts of titles and URLs do not break the
                // captures below.
                respResult = respResult.Replace("<b>", "").Replace("</b>", "");

                // Captures each result's title, then the displayed URL up to "&nbsp;", then the
                // date. Results are numbered in match order.
                Regex regex = new Regex("target=\"_blank\"\\s+>(?'title'.*?)</a></h3>[\\s\\S]*?class=\"c-showurl\" style=\"text-decoration:none;\">(?'url'[^\\&]+)&nbsp;(?'date'[^\\&]+)", RegexOptions.Multiline);
                MatchCollection mCollection = regex.Matches(respResult);


                for (int i = 0; i < mCollection.Count; i++)
                {
                    string url = mCollection[i].Groups["url"].ToString();
                    if (url.Contains(wangzhi))
                    {
                        // Position is the match index plus one, e.g. the fifth match (i = 4) gives
                        // rank 5.
                        rank = i + 1;
                        isnolink = true;
                        paimin = rank + "";
                        break;
                    }
                }
                if (!isnolink)
                {
                    // Second request, pn=50 and rn=50, covers positions 51 to 100, which is why
                    // the rank below is i + 51 (i = 4 gives 55).
                    dizhi = "http://www.baidu.com/s?wd=" + nkeyword + "&pn=50&rn=50&ie=utf-8";
                    respResult = HttpHelpers.SendDataByGetUtf8(dizhi, new CookieContainer(), "", null, "", 3000);
                    respResult = respResult.Replace("<b>", "").Replace("</b>", "");

                    mCollection = regex.Matches(respResult);
                    for (int i = 0; i < mCollection.Count; i++)
                    {
                        string url = mCollection[i].Groups["url"].ToString();
                        if (url.Contains(wangzhi))
                        {
                            rank = i + 51;
                            isnolink = true;
                            paimin = rank + "";
                            break;
                        }
                    }
                }
                if (!isnolink)
                {
                    // Returned when the site is in neither block of 50 results.
                    return ">100名";
                }
                else
                {
                    return paimin;
                }

            }
            catch
            {
                return "查询失败";
            }
        }

        /// <summary>
        /// Encodes every UTF-8 byte as "%" plus lowercase hex, including plain ASCII letters: "a"
        /// becomes "%61" and "中" (E4 B8 AD) becomes "%e4%b8%ad".
        /// </summary>
        public static string UrlEncode(string str)
        {
            StringBuilder builder = new StringBuilder();
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            for (int i = 0; i < bytes.Length; i++)
            {
                builder.Append("%" + Convert.ToString(bytes[i], 16));
            }
            return builder.ToString();
        }
        #endregion

        #region //判断网页是否有链接
        /// <summary>
        /// Fetches weburl and returns true when any anchor href contains weburl1 as a substring;
        /// any exception gives false.
        /// </summary>
        public static bool GetIsNoLink(string weburl, string weburl1)
        {
            try
            {
                if (!weburl.Contains("http://"))
                {
                    weburl = "http://" + weburl;
                }
                Uri uri = new Uri(weburl);
                string host = uri.Host;
                string url = weburl;
                string ht = HttpHelpers.GetHTML(url, new CookieContainer(), "", null, "", 10000);
                // Captures the quoted href value and the inner text of each <a> element; hrefs in
                // single or double quotes both match.
                Regex regex1 = new Regex(@"<a[^>]*href=[""'](?<url>[^""']*?)[""'][^>]*>(?<text>[\w\W]*?)</a>");
                MatchCollection mCollection1 = regex1.Matches(ht);
                string url1 = host;
                if (url1.Length - url1.Replace(".", "").Length >= 2)
                {
                    url1 = url1.Substring(url1.IndexOf(".") + 1, url1.Length - url1.IndexOf(".") - 1);
                }
                bool isnolink = false;
                foreach (Match match in mCollection1)
                {
                    if (match.Groups["url"].Value.Contains(weburl1))
                    {
                        isnolink = true;
                        break;
                    }
                }
                return isnolink;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 1 when the page at weburl links to weburl1, 0 when it does not, and 2 when the
        /// fetch result equals the marker text or any exception occurs.
        /// </summary>
        public static int GetWebLinkIsNoLink(string weburl, string weburl1)
        {
            try
            {
                if (!weburl.Contains("http://") && !weburl.Contains("https://"))
                {
                    weburl = "http://" + weburl;
                }
                Uri uri = new Uri(weburl);
                string host = uri.Host;
                string url = weburl;
                string ht = HttpHelpers.GetHTML(url, new CookieContainer(), "", null, "", 10000);
                // A response equal to the marker text is treated as a failed fetch, with no link
                // search.
                if (ht == "异常")
                {
                    return 2;
                }
                Regex regex1 = new Regex(@"<a[^>]*href=[""'](?<url>[^""']*?)[""'][^>]*>(?<text>[\w\W]*?)</a>");
                MatchCollection mCollection1 = regex1.Matches(ht);
                string url1 = host;
                if (url1.Length - url1.Replace(".", "").Length >= 2)
                {
                    url1 = url1.Substring(url1.IndexOf(".") + 1, url1.Length - url1.IndexOf(".") - 1);
                }
                bool isnolink = false;
                foreach (Match match in mCollection1)
                {
                    // Stops at the first href that contains weburl1; a plain substring test, as in
                    // GetIsNoLink.
                    if (match.Groups["url"].Value.Contains(weburl1))
                    {
                        isnolink = true;
                        break;
                    }
                }
                if (isnolink)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 2;
            }
        }
        #endregion

        #region 获取网页内容关键词
        /// <summary>
        /// 获取网页关键词
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static List<string> GetWzKey(string wangzhi)
        {
            string url = wangzhi;
            if (!wangzhi.Contains("http://"))
            {
                url = "http://" + wangzhi;
            }
            string ht = HttpHelpers.GetHTML(url, new CookieContainer(), "", null, "", 3000);
            // Matches only meta tags written with name before content, ignoring case, and captures
            // the content attribute.
            Regex regex = new Regex(@"<meta name=""keywords"" content=""(?<title>.+?)"".*?>", RegexOptions.IgnoreCase);
            MatchCollection mCollection = regex.Matches(ht);
            string key1 = "";
            // When several keyword meta tags match, the last one wins.
            foreach (Match match in mCollection)
            {
                key1 = match.Groups["title"].Value;
            }
            string[] keykeyword;
            // Splits on ASCII commas if any are present, otherwise on full-width commas. For
            // example, "a,b,c" gives three items. Items are not trimmed, so "a, b" gives "a" and "
            // b".
            if (key1.Contains(","))
            {
                keykeyword = key1.Split(',');
            }
            else
            {
                keykeyword = key1.Split('，');
            }

            // With no keyword meta tag, key1 is "" and Split returns one empty item, so the list
            // holds a single "" rather than being empty.
            List<string> keylist = new List<string>();
            for (int i = 0; i < keykeyword.Length; i++)
            {
                keylist.Add(keykeyword[i]);
            }
            return keylist;
        }
        #endregion

        #region //获取站长权重
        //http://rank.chinaz.com/?host=aizhan.com
        /// <summary>
        /// 获取站长权重
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetZhanZBRIndex(string wangzhi)
        {

            string url = "http://rank.chinaz.com/?host=" + wangzhi;
            try
            {
                // The response is trimmed before it is compared to the marker text.
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000).Trim();
                if (respResult != "请求超时")
                {
                    // The no-data text reports "0". A page without that text and without the regex
                    // match gives "".
                    if (respResult.Contains("暂无数据"))
                    {
                        return "0";
                    }
                    else
                    {
                        Regex regex_url = new Regex(@"百度权重：<font id=""br"" color=""blue"">(?<index>.+?)</font>");
                        string index = regex_url.Match(respResult).Groups["index"].Value;
                        return index;
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 获取百度关键词指数
        public static List<ChinaToolKeyInfo> BaiduIndex(string key)
        {
            try
            {
                // The keyword is placed in the path as UTF-8 percent escapes.
                string respResult = HttpHelpers.SendDataByGetUtf8("http://ci.aizhan.com/" + UrlEncode(key) + "/", new CookieContainer(), "", null, "",10000, true);

                // Builds one item per related-keyword cell and strips the red highlight font tags
                // from the keyword text, so list order follows page order.
                Regex regex_url = new Regex(@"<td class=""blue t_l""><a href=""(?<url>.+?)"" target=""_blank"" rel=""nofollow"">(?<keytrue>.*?)</a></td>");
                MatchCollection mCollection = regex_url.Matches(respResult);
                List<ChinaToolKeyInfo> list = new List<ChinaToolKeyInfo>();
                foreach (Match match in mCollection)
                {
                    ChinaToolKeyInfo key1 = new ChinaToolKeyInfo();
                    key1.keytrue = match.Groups["keytrue"].Value.Replace("<font color=\"#FF0000\">", "").Replace("</font>", "");
                    list.Add(key1);
                }
                // Right-aligned cells are taken in pairs: even j sets index and odd j sets
                // bdslsum, then moves to the next item. Cells [A, B, C, D] give item 0 (A, B) and
                // item 1 (C, D).
                regex_url = new Regex(@"<td align=""right"">(?<index>.*?)</td>");
                mCollection = regex_url.Matches(respResult);
                int index = 0;
                int j = 0;
                foreach (Match match in mCollection)
                {
                    if (j % 2 == 0)
                    {
                        // If there are more right-aligned cells than items can hold, list[index]
                        // throws and the catch returns an empty list, dropping the items already
                        // parsed.
                        list[index].index = match.Groups["index"].Value;
                    }
                    else
                    {
                        list[index].bdslsum = match.Groups["index"].Value;
                        index++;
                    }
                    j++;
                }

                return list;
            }
            catch
            {
                return new List<ChinaToolKeyInfo>();
            }
        }
        #endregion

        #region 获取搜索引擎中显示的域名地址
        public static string GetHostUrl(string key)
        {
            try
            {
                // The page number is fixed at 1, so only the first results page is read.
                int page = 1;
                string url = "http://www.baidu.com/s?ie=utf-8&wd=" + key + "&ie=utf-8&pn=" + page + "&usm=5";
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 10000).Trim();
                respResult = respResult.Replace("</b>", "").Replace("<b>", "");
                // Two alternatives fill the same url group, one for each span class. The capture
                // runs up to the first "/", so the host part of the shown URL is kept.
                Regex regex = new Regex(@"(<span class=""g"">)(?<url>.+?)/|(<span class=""c-showurl"">)(?<url>.+?)/", RegexOptions.Singleline);

                MatchCollection mCollection = regex.Matches(respResult);
                int i = 0;
                // Re-fetches while nothing matches. i reaches 50 before the 50th retry, so there
                // are at most 49 retries after the first request, and each uses the shorter 3000
                // timeout.
                while (mCollection.Count == 0)
                {
                    i++;
                    if (i == 50)
                    {
                        break;
                    }
                    respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000).Trim();
                    mCollection = regex.Matches(respResult);
                }
                if (mCollection.Count > 0)
                {
                    // Only the first match is used.
                    string hosturl = mCollection[0].Groups["url"].Value.Trim();
                    if (hosturl.Contains(" "))
                    {
                        hosturl = hosturl.Substring(hosturl.IndexOf(" "), hosturl.Length - hosturl.IndexOf(" ")).Trim();
                    }
                    if (hosturl.Contains("<"))
                    {
                        // Any leftover "<" means the capture ran into markup, so "" is returned.
                        hosturl = "";
                    }
                    return hosturl;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 获取搜索引擎中获取关键词匹配的页面
        /// <summary>
        /// 获取搜索引擎中获取关键词匹配的页面
        /// </summary>
        /// <param name="url"></param>
        /// <param name="urlfilterList"></param>
        /// <returns></returns>
        public static List<string> GetWangZhanUrl(string url, List<string> urlfilterList)
        {
            try
            {
                // If url has no dot, sss[1] throws and the catch returns an empty list. Otherwise
                // the value is replaced by the parsed host two lines down.
                string[] sss = url.Split('.');
                string wangzhi = sss[1];
                // WebRequest.Create is used only to parse the host here; it sends no request.
                // urlcatch becomes the base for relative links.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                string urlcatch = "http://" + request.Address.Host;
                wangzhi = request.Address.Host;
                string ht = HttpHelpers.GetHTML(url, new CookieContainer(), "", null, "", 5000);
                // The marker text or an empty page yields an empty list.
                if (ht == "错误访问" || ht == "")
                {
                    return new List<string>();
                }

                Regex regex1 = new Regex(@"<a[^>]*href=[""'](?<url>[^""']*?)[""'][^>]*>(?<text>[\w\W]*?)</a>");
                MatchCollection mCollection1 = regex1.Matches(ht);
                List<string> wecatchlist = new List<string>();
                foreach (Match match in mCollection1)
                {

                    string wecatch = match.Groups["url"].Value;
                    if (wecatch.Trim() != "")
                    {
                        // Links that look absolute are kept only if they contain the host, are not
                        // already listed and contain neither the excluded host nor "#".
                        if (wecatch.Contains("http://") || wecatch.Contains("www."))
                        {
                            if (!wecatch.Contains("zhanzhang.baidu.com") && !wecatch.Contains("#"))
                            {
                                if (wecatch.Contains(wangzhi) && !wecatchlist.Contains(wecatch))
                                {
                                    wecatchlist.Add(wecatch);
                                }
                            }
                        }
                        else
                        {
                            // A relative link with a dot must contain one of the urlfilterList
                            // entries, or it is skipped. Matching is against the lowercased link,
                            // so entries need to be lowercase to match.
                            if (wecatch.Contains("."))
                            {
                                bool iscatch = false;

                                foreach (string hz in urlfilterList)
                                {
                                    if (wecatch.ToLower().Contains(hz))
                                    {
                                        iscatch = true;
                                        break;
                                    }
                                }
                                if (!iscatch)
                                {
                                    continue;
                                }
                            }
                            // Drops fragment links, the excluded host, image and script suffixes
                            // and "javascript" links before the base is added.
                            if (!wecatch.Contains("zhanzhang.baidu.com") && !wecatch.Contains("#")
                   && !wecatch.ToLower().Contains(".jpg") && !wecatch.ToLower().Contains(".png") && !wecatch.ToLower().Contains(".gif") && !wecatch.ToLower().Contains(".js")
                   && !wecatch.ToLower().Contains(".jquery")
                   && !wecatch.ToLower().Contains("javascript"))
                            {

                                if (wecatch.Substring(0, 1) == "/")
                                {
                                    wecatch = urlcatch + wecatch;
                                    if (!wecatchlist.Contains(wecatch))
                                    {
                                        wecatchlist.Add(wecatch);
                                    }
                                }
                                else
                                {
                                    wecatch = urlcatch + "/" + wecatch;
                                    if (!wecatchlist.Contains(wecatch))
                                    {
                                        wecatchlist.Add(wecatch);
                                    }
                                }
                            }
                        }
                    }
                }
                return wecatchlist;
            }
            catch
            {
                return new List<string>();
            }
        }
        #endregion

        #region //获取Alexa全球排名
        //http://alexa.chinaz.com/?domain=www.aizhan.com
        /// <summary>
        /// 获取Alexa全球排名
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetAlexaIndex(string wangzhi)
        {

            string url = "http://alexa.chinaz.com/?domain=" + wangzhi;
            try
            {
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000).Trim();
                // The no-rank text reports "0"; a page with no matching rank text reports "".
                if (respResult.Contains("没有全球综合排名"))
                {
                    return "0";
                }
                Regex regex_url = new Regex(@"全球综合排名第 <b><font color=""#FFFF00"">(?<index>.+?)</font></b>");
                string index = regex_url.Match(respResult).Groups["index"].Value;
                // Strips thousands separators, e.g. "12,345" becomes "12345".
                if (index.Contains(","))
                {
                    index = index.Replace(",", "");
                }
                return index;
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region 获取站外链接数
        /// <summary>
        /// 获取站外链接数
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetDcLinkIndex(string wangzhi)
        {
            try
            {
                if (!wangzhi.Contains("http://") && !wangzhi.Contains("https://"))
                {
                    wangzhi = "http://" + wangzhi;
                }
                Uri uri = new Uri(wangzhi);
                string host = uri.Host;
                string url = wangzhi;
                string ht = HttpHelpers.GetHTML(url, new CookieContainer(), "", null, "", 10000);
                Regex regex1 = new Regex(@"<a[^>]*href=[""'](?<url>[^""']*?)[""'][^>]*>(?<text>[\w\W]*?)</a>");
                MatchCollection mCollection1 = regex1.Matches(ht);
                string url1 = host;
                if (url1.Length - url1.Replace(".", "").Length >= 2)
                {
                    url1 = url1.Substring(url1.IndexOf(".") + 1, url1.Length - url1.IndexOf(".") - 1);
                }
                int linknum = 0;
                foreach (Match match in mCollection1)
                {
                    if (!match.Groups["url"].Value.Contains("target=") && !match.Groups["url"].Value.Contains("class=") && match.Groups["url"].Value.Contains("http://"))
                    {
                        if (!match.Groups["url"].Value.Contains(url1))
                            linknum += 1;
                    }
                }
                // A zero count is reported as "", not "0".
                if (linknum != 0)
                {
                    return linknum.ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }

        }
        #endregion

        #region  获取域名年龄
        //http://seo.chinaz.com/?host=aizhan.com
        //d id="nl"><a href="http://icp.chinaz.com/aizhan.com">2010-06-10（3年）</a></d>
        /// <summary>
        /// 获取域名年龄
        /// </summary>
        /// <param name="wangzhi"></param>
        /// <returns></returns>
        public static string GetAgeIndex(string wangzhi)
        {

            string url = "http://seo.chinaz.com/?host=" + wangzhi;
            try
            {
                string respResult = HttpHelpers.SendDataByGetUtf8(url, new CookieContainer(), "", null, "", 3000).Trim();
                // Tries the table layout first; an empty capture means that layout was not found.
                Regex regex_url = new Regex(@"<font color=#0269AC>域名年龄</font></td><td ><font color=blue>(?<index>.+?)</font>");
                string index = regex_url.Match(respResult).Groups["index"].Value;
                if (index == "")
                {
                    // Falls back to the div layout and keeps the text before the full-width
                    // parenthesis, so "X（Y）" gives "X".
                    regex_url = new Regex(@"<div class=""w97-0 brn ml5 col-hint02""><a href=""(?<url>.+?)"">(?<index>.+?)</a></div>");
                    index = regex_url.Match(respResult).Groups["index"].Value;
                    if (index.Contains("（"))
                    {
                        index = index.Substring(0, index.IndexOf("（"));
                    }
                }
                // A value holding the click-to-query prompt is not a real age, so it becomes "".
                if (index.Contains("点击查询"))
                {
                    index = "";
                }
                return index;
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}
