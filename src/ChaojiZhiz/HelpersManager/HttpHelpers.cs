using System;
using System.IO;
using System.Net;
using System.Text;

namespace ChaojiZhiz.HelpersManager
{
    /// <summary>
    /// HTTP 请求帮助类。失败时：提交与获取返回 ""，获取超时返回 "请求超时"，GetHTML 返回 "异常"。
    /// proxy 为 null 时沿用 WebRequest.DefaultWebProxy。
    /// </summary>
    public static class HttpHelpers
    {
        /// <summary>
        /// Sets up every request. The timeout is in milliseconds and limits both the wait for a
        /// response and each stream read or write.
        /// </summary>
        private static HttpWebRequest Create(string url, CookieContainer cookie, string referer, WebProxy proxy, string userAgent, int timeout)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookie;
            if (!string.IsNullOrEmpty(referer))
            {
                request.Referer = referer;
            }
            if (proxy != null)
            {
                request.Proxy = proxy;
            }
            // A fixed browser User-Agent is used when none is given.
            request.UserAgent = string.IsNullOrEmpty(userAgent) ? "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)" : userAgent;
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            return request;
        }

        /// <summary>
        /// Decodes the body with the caller's encoding and ignores any charset in the response.
        /// </summary>
        private static string Read(HttpWebRequest request, Encoding encoding)
        {
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }

        private static string Post(string url, string postData, CookieContainer cookie, string referer, WebProxy proxy, string userAgent, Encoding encoding)
        {
            // POST always waits 30000 ms. Any failure returns "", including an HTTP error status,
            // since GetResponse throws on one. An empty body looks the same.
            try
            {
                HttpWebRequest request = Create(url, cookie, referer, proxy, userAgent, 30000);
                request.Method = "POST";
                // The declared charset and the body bytes use the same encoding. postData must
                // already be escaped, for example by quoteParas.
                request.ContentType = "application/x-www-form-urlencoded; charset=" + encoding.WebName;
                byte[] data = encoding.GetBytes(postData);
                // Must be set before GetRequestStream is opened.
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                return Read(request, encoding);
            }
            catch
            {
                return "";
            }
        }

        private static string Get(string url, CookieContainer cookie, string referer, WebProxy proxy, string userAgent, int timeout, bool decompress, Encoding encoding)
        {
            try
            {
                HttpWebRequest request = Create(url, cookie, referer, proxy, userAgent, timeout);
                request.Method = "GET";
                if (decompress)
                {
                    // Off unless asked for. When on, gzip or deflate bodies are unpacked before
                    // decoding.
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                return Read(request, encoding);
            }
            catch (WebException ex)
            {
                // Only a timeout returns "请求超时". Other web errors, such as an error status, return
                // "".
                return ex.Status == WebExceptionStatus.Timeout ? "请求超时" : "";
            }
            catch
            {
                return "";
            }
        }

        public static string SendDataByPostUTF8(string url, string postData, CookieContainer cookie, string referer, WebProxy proxy, string userAgent)
        {
            return Post(url, postData, cookie, referer, proxy, userAgent, Encoding.UTF8);
        }

        public static string SendDataByPostGBK(string url, string postData, CookieContainer cookie, string referer, WebProxy proxy, string userAgent)
        {
            return Post(url, postData, cookie, referer, proxy, userAgent, Encoding.GetEncoding("GBK"));
        }

        public static string SendDataByGetGBK(string url, CookieContainer cookie, string referer, WebProxy proxy, string userAgent)
        {
            return Get(url, cookie, referer, proxy, userAgent, 30000, false, Encoding.GetEncoding("GBK"));
        }

        public static string SendDataByGetUtf8(string url, CookieContainer cookie, string referer, WebProxy proxy, string userAgent, int timeout = 30000, bool decompress = false)
        {
            return Get(url, cookie, referer, proxy, userAgent, timeout, decompress, Encoding.UTF8);
        }

        /// <summary>
        /// 获取网页源码，编码取自响应头，默认 UTF-8
        /// </summary>
        public static string GetHTML(string url, CookieContainer cookie, string referer, WebProxy proxy, string userAgent, int timeout)
        {
            try
            {
                HttpWebRequest request = Create(url, cookie, referer, proxy, userAgent, timeout);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Encoding encoding = Encoding.UTF8;
                    string contentType = response.ContentType ?? "";
                    // 8 is the length of "charset=". For example, 'text/html; charset="gbk"'
                    // leaves '"gbk"', which trims to "gbk". An unknown name keeps UTF-8.
                    int at = contentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                    if (at >= 0)
                    {
                        try { encoding = Encoding.GetEncoding(contentType.Substring(at + 8).Trim('"', ' ', ';')); } catch { }
                    }
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                // Any failure, including an HTTP error status, returns "异常".
                return "异常";
            }
        }
    }
}
