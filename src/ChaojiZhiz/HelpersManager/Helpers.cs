using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ChaojiZhiz.HelpersManager
{
    /// <summary>
    /// 通用帮助类
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// 拼接表单参数 name=value&amp;name=value
        /// </summary>
        public static string quoteParas(Dictionary<string, string> paras)
        {
            // Keys and values are percent-escaped, and a null value becomes empty. For example,
            // {a:"x y", b:null} gives "a=x%20y&b=". An empty dictionary gives "".
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, string> item in paras)
            {
                list.Add(Uri.EscapeDataString(item.Key) + "=" + Uri.EscapeDataString(item.Value ?? ""));
            }
            return string.Join("&", list.ToArray());
        }

        /// <summary>
        /// 保存对象到文件，目录不存在时创建
        /// </summary>
        public static void SaveCookie(string fileName, string folder, object obj)
        {
            // Does nothing if the folder already exists. FileMode.Create overwrites an existing
            // file.
            Directory.CreateDirectory(folder);
            using (FileStream fs = new FileStream(Path.Combine(folder, fileName), FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, obj);
            }
        }

        /// <summary>
        /// 从文件读取对象
        /// </summary>
        public static object ReaderCookie(string path)
        {
            // A missing file makes FileStream throw, and the exception reaches the caller.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new BinaryFormatter().Deserialize(fs);
            }
        }
    }
}
