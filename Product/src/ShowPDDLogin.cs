/*
 * Shows an authorization page in an embedded browser and hands the resulting tokens to MainWin.
 * The constructor navigates to the login URL; after each navigation, a URL containing code= means
 * the redirect target has answered, and its page text is parsed as JSON for access_token and
 * refresh_token. With both present it calls parentForm.pdd_loginCallBack; otherwise it shows a
 * failure text and message, and the window hides in either case.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Product.Code;
using ClientPinDuoDuoApi.API;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Product
{
    public partial class ShowPDDLogin : Form
    {
        /// <summary>
        /// The MainWin that opened this window; it receives the tokens through pdd_loginCallBack.
        /// </summary>
        MainWin parentForm = null;

        private String access_token = "";

        private String refresh_token = "";

        /// <summary>
        /// Built once from config Client_Id and Redirect_Uri when the form is created.
        /// </summary>
        String url = "https://mai.pinduoduo.com/h5-login.html?response_type=code&client_id="+ClientPinDuoDuoApi.API.config.Client_Id+"&redirect_uri="+ClientPinDuoDuoApi.API.config.Redirect_Uri + "&view=h5";

        public ShowPDDLogin(MainWin form)
        {
            parentForm = form;
            InitializeComponent();
            webBrowser1.Navigate(url);
        }


        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            try
            {
                
                
                if (e.Url.ToString().Contains("code="))
                {
                    String html = webBrowser1.DocumentText;
                    // A page text of exactly "ERROR" is skipped without a message or hiding the
                    // window.
                    if (html != "ERROR")
                    { 
                        try
                        {
                            JObject joTemp = (JObject)JsonConvert.DeserializeObject(html);
                            // A missing key makes the indexer return null, so ToString throws and
                            // the catch reports failure; surrounding quotes are stripped.
                            access_token = joTemp["access_token"].ToString().Replace("\"", "");
                            refresh_token = joTemp["refresh_token"].ToString().Replace("\"", "");


                            if (access_token != "" && refresh_token != "")
                            {
                                webBrowser1.DocumentText = "授权成功";
                                parentForm.pdd_loginCallBack(access_token, refresh_token);
                            }
                            else
                            {
                                webBrowser1.DocumentText = "拼多多授权失败";
                                MessageBox.Show("拼多多授权失败！");
                            }
                            
                        }
                        catch
                        {
                            webBrowser1.DocumentText = "拼多多授权失败";
                            MessageBox.Show("拼多多授权失败！");
                        }
                        finally
                        {
                            // Runs after both success and failure, so the window hides once a
                            // code= page has been parsed.
                            this.Hide();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            
            
            if (e.Url == null)
            {
                
            }
            else
            {
                // Pages whose URL contains state= get a 450 pixel wide window, all others 750.
                if (e.Url.ToString().Contains("state="))
                {
                    this.Width = 450;
                }
                else
                {
                    this.Width = 750;
                }
                
            }
        }

       
        
    }
}
