using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace ClientTaobaoApi.API
{
    /// <summary>
    /// 后台地址与签名，取自程序的 App.config
    /// </summary>
    public class config
    {
        public static string baseHost = ConfigurationManager.AppSettings["baseHost"];

        private static string signKey = ConfigurationManager.AppSettings["signKey"];

        /// <summary>
        /// 签名：signKey 加当天日期(yyyyMMdd)的 MD5，小写十六进制
        /// </summary>
        public static string getSign()
        {
            string text = signKey + DateTime.Now.ToString("yyyyMMdd");
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }
    }
}
