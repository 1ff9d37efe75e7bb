using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Product.Forms
{
    /// <summary>
    /// 淘宝店铺授权登录：授权后的回调页返回 access_token 与 refresh_token 的 JSON
    /// </summary>
    public class ShowTbLogin : Sale
    {
        public int id = 0;
        protected int sessionKey_type = 0;
        private MainWin parentForm;

        /// <summary>
        /// Protected, so outside callers must use the MainWin overload that sets parentForm.
        /// Subclasses can reuse the authorize URL and the Navigated hook.
        /// </summary>
        protected ShowTbLogin()
        {
            appUrl = "https://oauth.taobao.com/authorize?response_type=code&client_id=" + ClientTaobaoApi.TaobaoAPI.config.Client_Id + "&redirect_uri=" + ClientTaobaoApi.TaobaoAPI.config.Redirect_Uri + "&view=web";
            Text = "淘宝授权登陆";
            webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(webBrowser1_Navigated);
        }

        public ShowTbLogin(MainWin form) : this()
        {
            parentForm = form;
        }

        /// <summary>
        /// Virtual so a subclass can send the tokens somewhere else. This version needs parentForm,
        /// which only the MainWin constructor sets.
        /// </summary>
        protected virtual void loginCallBack(string access_token, string refresh_token)
        {
            parentForm.loginCallBack(id, access_token, refresh_token, sessionKey_type);
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Only the redirect that carries the authorization code is handled. Every other
            // navigation is ignored.
            if (!e.Url.ToString().Contains("code="))
            {
                return;
            }
            try
            {
                // The callback page body must be JSON holding access_token and refresh_token. A
                // parse error or a missing key ends up in the catch below.
                JObject joTemp = JObject.Parse(webBrowser1.DocumentText);
                string access_token = joTemp["access_token"].ToString();
                string refresh_token = joTemp["refresh_token"].ToString();
                webBrowser1.DocumentText = "授权成功";
                loginCallBack(access_token, refresh_token);
            }
            catch
            {
                webBrowser1.DocumentText = "淘宝授权失败";
                MessageBox.Show("淘宝授权失败！");
            }
            finally
            {
                // Runs on success and on failure, so the window hides after the first code=
                // redirect either way.
                this.Hide();
            }
        }
    }
}
