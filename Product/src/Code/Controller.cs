/*
 * Sends client requests to the back office as form posts and turns the replies into text, a bool
 * or AjaxCallBackSt. Each public method builds an action string, and post sends it to one handler
 * with the signature appended. A successful login also fills the static fields of baseForm,
 * including whether a local taobao session key exists and a web login token, which is fetched
 * through a second post.
 */
using System;
using ClientTaobaoApi.API;
using ClientTaobaoApi.Inc;
using Newtonsoft.Json.Linq;
using Product.Model;

namespace Product.Code
{
    /// <summary>
    /// 后台接口：登录、网页登录凭证、店铺授权与旺旺
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// Set once, when the type is first used; every request URL starts with it.
        /// </summary>
        public static string baseHost = config.baseHost;

        private static string post(string postData)
        {
            CollectHelper helper = new CollectHelper();
            string url = baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            // Every action goes to this one handler, and the action name is just a form field. The
            // sign comes after the caller's fields, and the reply body comes back as raw UTF-8
            // text.
            return helper.CollectHtml(url, postData + "&sign=" + config.getSign(), CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
        }

        /// <summary>
        /// 登录成功时填写 baseForm
        /// </summary>
        public AjaxCallBackSt login(string username, string password)
        {
            // Escaping keeps an '&' or '=' in a username or password from splitting the form into
            // extra fields.
            JObject result = JObject.Parse(post("action=login&username=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password)));
            AjaxCallBackSt callBack = result.ToObject<AjaxCallBackSt>();
            // On any other status baseForm keeps whatever it already held, and the caller reads
            // status and msg.
            if (callBack.status == 1)
            {
                baseForm.loginUser = result.ToObject<LoginUser>();
                baseForm.loginUserid = baseForm.loginUser.userid;
                baseForm.loginUserName = baseForm.loginUser.username;
                baseForm.loginNick = (string)result["nick"];
                baseForm.loginPddNick = (string)result["pddNick"];
                // This is 0 only when the locally stored taobao key is the empty string; any other
                // value gives 1.
                baseForm.isSessionKey = SqlDataProvider.getAppSessionKey(baseForm.loginUserid, "taobao") == "" ? 0 : 1;
                baseForm.sessionToken = getLoginToken(baseForm.loginUserid, "");
            }
            return callBack;
        }

        /// <summary>
        /// 网页登录用的 token
        /// </summary>
        public static string getLoginToken(int userid, string token)
        {
            // The token parameter is not sent; only userid goes into the request.
            return post("action=getLoginToken&userid=" + userid);
        }

        /// <summary>
        /// 跳转 url 用的一次性 code，交给 /index.aspx?param=
        /// </summary>
        public static string getLoginSessionCode(int userid, string url)
        {
            return post("action=getLoginSessionCode&userid=" + userid + "&url=" + Uri.EscapeDataString(url));
        }

        /// <summary>
        /// 已授权的旺旺，未授权时为 "未绑定旺旺"
        /// </summary>
        public string getUserNick(string userid)
        {
            return post("action=getUserNick&userid=" + userid);
        }

        /// <summary>
        /// 旺旺是否已注册装修服务
        /// </summary>
        public bool checkNickReg(string nick)
        {
            // True only for a reply of exactly "1", so "1" with surrounding whitespace counts as
            // false.
            return post("action=checkNickReg&nick=" + Uri.EscapeDataString(nick)) == "1";
        }

        /// <summary>
        /// 保存淘宝授权，成功时 msg 为店铺旺旺
        /// </summary>
        public AjaxCallBackSt saveSessionKey(int id, int userid, string sessionKey, string refresh_token, int sessionKey_type)
        {
            return JsonHelper.FromJson<AjaxCallBackSt>(post("action=saveSessionKey&id=" + id + "&userid=" + userid + "&sessionKey=" + Uri.EscapeDataString(sessionKey)
                + "&refresh_token=" + Uri.EscapeDataString(refresh_token) + "&sessionKey_type=" + sessionKey_type));
        }

        /// <summary>
        /// 保存拼多多授权，成功时 msg 为店铺名
        /// </summary>
        public AjaxCallBackSt savePddSessionKey(int userid, string access_token, string refresh_token)
        {
            return JsonHelper.FromJson<AjaxCallBackSt>(post("action=savePddSessionKey&userid=" + userid + "&access_token=" + Uri.EscapeDataString(access_token)
                + "&refresh_token=" + Uri.EscapeDataString(refresh_token)));
        }
    }
}
