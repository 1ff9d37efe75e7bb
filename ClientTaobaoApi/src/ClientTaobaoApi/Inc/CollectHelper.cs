using System;
using System.IO;
using System.Net;
using System.Text;

namespace ClientTaobaoApi.Inc
{
    /// <summary>
    /// 页面采集类：以表单方式提交数据并返回页面内容
    /// </summary>
    public class CollectHelper
    {
        public enum Method
        {
            POST
        }

        public enum HtmlEncoding
        {
            UTF8
        }

        /// <summary>
        /// 提交表单，返回页面文本；请求失败时抛出 WebException
        /// </summary>
        public string CollectHtml(string url, string postData, Method method, HtmlEncoding requestEncoding, HtmlEncoding responseEncoding)
        {
            // UTF8 is the only encoding the callers use.
            byte[] data = Encoding.UTF8.GetBytes(postData);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method.ToString();
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public string CollectHtml2(string url, string postData, Method method, HtmlEncoding requestEncoding, HtmlEncoding responseEncoding)
        {
            return CollectHtml(url, postData, method, requestEncoding, responseEncoding);
        }
    }
}
