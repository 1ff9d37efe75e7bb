/*
 * Hosts the application's web interface in an EO WebView that fills a borderless window, and
 * carries out the page's requests on the desktop side. Page script calls arrive through
 * JSExtInvoke and are sent by function name to handlers for listing submission, login windows, the
 * external browser, the decoration tool and exit. The static baseForm fields are filled by
 * InitTitle and read later by SubmitPuHuo, openZhuangXiu and loginCallBack. That is why InitTitle
 * has to run before those calls. On every load completion, the saved user name and password are
 * read from the registry and passed to the page's SetLoginInfo function. The file also defines
 * TaobaoCharge, a second browser window that fills in a page with script.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EO.WebBrowser.WinForm;
using EO.WebBrowser;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using ClientTaobaoApi.Controller;
using System.Management;
using Newtonsoft.Json;
using Product.Code;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Product
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class Main : Form
    {
        delegate void RunPuhuoGoodsDelegate(string types,string username, int userid, string action, string guid, string cid,string categoryCid, string puhuoId);
        string HostUrl = Product.Code.Controller.baseHost + "/index.aspx";
        string ImageServerUrl = "http://image.storehost.example/upload/goods/";
        /// <summary>
        /// A temporary picture folder under the startup path. Main_Load creates it if it is
        /// missing, and it is passed to every controller that runs a submission.
        /// </summary>
        string ServerMapTempPic = System.Windows.Forms.Application.StartupPath + "/temppic/";
        private System.ComponentModel.IContainer components = null;
        private EO.WebBrowser.WinForm.WebControl webControl1;
        private EO.WebBrowser.WebView webView1;
        public Main()
        {
            InitializeComponent();
            EO.WebBrowser.Runtime.AddLicense("YOUR_EO_WEBBROWSER_LICENSE_KEY");
            // Without this subscription, page calls to the external functions would reach none of
            // the handlers below.
            this.webView1.JSExtInvoke += new JSExtInvokeHandler(this.WebView_JSExtInvoke);
        }

        #region webview与winform交互函数
        private void WebView_JSExtInvoke(object sender, JSExtInvokeArgs e)
        {
            // Each case reads positional arguments from e.Arguments cast to object[]. A name that
            // matches no case does nothing and sets no ReturnValue.
            switch (e.FunctionName)
            {
                case "OpenAlipay":
                    openWin(((object[])e.Arguments)[0].ToString());
                    break;
                case "showTaobaoLogin2":
                    showTaobaoLogin2();
                    break;
                case "showTaobaoLogin":
                    showTaobaoLogin();
                    break;
                case "offlineUser":
                    offlineUser();
                    break;
                case "SubmitPuHuo":
                    // Arguments 0 to 5 map in order to types, action, guid, cid, categoryCid and
                    // puhuoId. The status string that comes back is returned to the page script.
                    e.ReturnValue = SubmitPuHuo(((object[])e.Arguments)[0].ToString(), ((object[])e.Arguments)[1].ToString(), ((object[])e.Arguments)[2].ToString(), ((object[])e.Arguments)[3].ToString(), ((object[])e.Arguments)[4].ToString(), ((object[])e.Arguments)[5].ToString());
                    break;
                case "OpenWebUrl":
                    OpenWebUrl(((object[])e.Arguments)[0].ToString());
                    break;
                case "openZhuangXiu":
                    openZhuangXiu(((object[])e.Arguments)[0].ToString());                   
                    break;
                case "OpenVideo":
                    // Argument 0 is placed as a query value in the URL. Process.Start then opens
                    // the URL with the system's default handler.
                    System.Diagnostics.Process.Start("http://yuntv.letv.com/bcloud.html?uu=YOUR_LETV_UU&vu=" + ((object[])e.Arguments)[0].ToString() + "&pu=YOUR_LETV_PU&auto_play=0&width=1280&height=720&lang=zh_CN");
                    break;
                case "Exit":
                    if (MessageBox.Show("是否要关闭系统？", "minetor", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Application.Exit();
                    }
                    break;
                case "InitTitle":
                    // InitTitle argument layout: 0 is the title suffix, 1 the remember flag, 2 the
                    // user name, 3 the password, 4 the nick, 5 the user id, 6 the login name and 7
                    // the session-key flag. The baseForm fields are set before initData so that
                    // resetPuhuoLog sees the new user id.
                    baseForm.loginNick = ((object[])e.Arguments)[4].ToString();
                    baseForm.loginUserid = Convert.ToInt32(((object[])e.Arguments)[5]);
                    baseForm.loginUserName = ((object[])e.Arguments)[6].ToString();
                    baseForm.isSessionKey = Convert.ToInt32(((object[])e.Arguments)[7]);
                    this.Text = "minetor2.0" + ((object[])e.Arguments)[0].ToString() + baseForm.version;
                    initData();
                    this.FormBorderStyle = FormBorderStyle.Fixed3D;//还原出窗体边框和控制按钮 
                    try
                    {
                        // A key with no subkeys is deleted and recreated before it is opened for
                        // writing. Any failure in this block, including missing write access, goes
                        // to the catch, which exits the application.
                        if (Registry.LocalMachine.OpenSubKey(@"Software\Microsoft").SubKeyCount <= 0)//判断子键是否为空。
                        {
                            Registry.LocalMachine.DeleteSubKey(@"Software\Microsoft"); //删除根节点
                            Registry.LocalMachine.CreateSubKey(@"Software\Microsoft");//创建根节点
                        }
                        RegistryKey regTest = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft", true);
                        regTest.SetValue("username", ((object[])e.Arguments)[2].ToString());
                        // The flag is compared without regard to case. When it is true, the
                        // password is encrypted with DPAPI for the current user and stored as
                        // Base64. Otherwise an empty string is stored, which LoadCompleted passes
                        // on as no password.
                        if (((object[])e.Arguments)[1].ToString().ToUpper() == "TRUE")
                        {
                            regTest.SetValue("password", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(((object[])e.Arguments)[3].ToString()), null, DataProtectionScope.CurrentUser)));
                        }
                        else
                        {
                            regTest.SetValue("password", "");
                        }
                        regTest.Close();
                    }
                    catch
                    {
                        MessageBox.Show("读取注册表失败，请退出软件，鼠标右键用管理员身份运行！");
                        this.Close();
                        Application.Exit();
                        Application.ExitThread();
                    }
                    break;
            }
        }    

        public void openWin(string url)
        {
            // Reads the default open command for http and keeps the text up to the end of "exe"
            // plus one more character. A command starting with a quoted path therefore keeps its
            // closing quote.
            RegistryKey Key = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\");
            string result = Key.GetValue("").ToString();
            string tbBrowser = result.Substring(0, result.IndexOf("exe") + 4);
            try
            {
                System.Diagnostics.Process.Start(tbBrowser, url);
            }
            catch
            {
                // If starting the registered browser throws, the URL is opened in iexplore.exe
                // instead.
                System.Diagnostics.Process.Start("iexplore.exe", url);
            }
        }
		#endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Each F12 press creates a new DevTools window for the view. The key is still passed
            // on to the base handler.
            if (keyData == Keys.F12)
            {
                DevTools dev = new DevTools();
                this.webView1.ShowDevTools(dev.Handle);
                dev.Show();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // initData also runs from InitTitle, so the log is reset and HostUrl is loaded again
            // once the user is known.
            this.initData();
            if (!FileUtil.IsExistDirectory(Application.StartupPath + "/temppic/"))
            {
                FileUtil.CreateDirectory(Application.StartupPath + "/temppic/");
            }
        }

        public void initData()
        {
            ClientTaobaoApi.Controller.controller c = new ClientTaobaoApi.Controller.controller();            
            try
            {
                // Failures in resetPuhuoLog are ignored, so the navigation below still happens.
                c.resetPuhuoLog(baseForm.loginUserid);
            }
            catch
            { }
            WebBrowserUrl(this.HostUrl);
        }

        #region 用户名
        private void labUserName_Click(object sender, EventArgs e)
        {
            showTaobaoLogin();
        }
        #endregion

        #region 网页事件

        /// <summary>
        /// 打开网页
        /// </summary>
        /// <param name="url"></param>
        public void WebBrowserUrl(string url)
        {
            // Strings that are not absolute URIs throw here, before Url is assigned.
            webView1.Url = new Uri(url, UriKind.Absolute).ToString();
        }

        public void OpenWebUrl(string url)
        {
            openWin(url);            
        }

        #endregion

        /// <summary>
        /// 提交铺货任务
        /// </summary>
        /// <param name="types">类型</param>
        /// <param name="action">add为单品铺货，addGoods为批量铺货，reDoAddGoods、reDoAddSubGoods为重试铺货</param>
        /// <param name="guid">宝贝guid</param>
        /// <param name="cid">分类Id</param>
        /// <param name="categoryCid">批量铺货分类Id</param>
        /// <param name="puhuoId">日志表铺货Id</param>
        /// <returns>1成功 -1单品铺货进程已启动或出错 0批量铺货进程已启动</returns>
        public string SubmitPuHuo(string types,string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            try
            {
                // Stays "1" unless a busy check returns early. It is also returned when the action
                // is unknown or its required id is empty, in which case nothing is run.
                string res = "1";
                int userid = baseForm.loginUserid;
                controller c = new controller();
                if (action == "add")
                {
                    if (guid != "")
                    {
                        // A single-item submission runs only if guid is set and no single-item job
                        // is already running for this user; otherwise "-1" is returned.
                        if (c.checkIsSignlePuhuo(userid))
                        {
                            return "-1";
                        }
                        controller controller = new controller(ServerMapTempPic, ImageServerUrl, baseForm.sessionToken);
                        controller.run(types, Product.Code.baseForm.loginUserName, userid, action, guid, cid, categoryCid, puhuoId);
                    }
                }
                else if (action == "addGoods")
                {
                    // A batch submission needs categoryCid, and it returns "0" while a batch job
                    // is running.
                    if (categoryCid != "")
                    {
                        if (c.checkIsBatchPuhuo(userid))
                        {
                            return "0";
                        }
                        controller controller = new controller(ServerMapTempPic, ImageServerUrl, baseForm.sessionToken);
                        controller.runGoods(types, Product.Code.baseForm.loginUserName, userid, action, guid, cid, categoryCid, puhuoId);
                    }
                }
                else if (action == "reDoAddGoods")
                {
                    if (puhuoId != "")
                    {
                        // A retry picks its busy check by categoryCid. Example: puhuoId "42" with
                        // an empty categoryCid while a single job runs returns "-1". The same call
                        // with categoryCid set while a batch runs returns "0".
                        if (categoryCid != "")
                        {
                            if (c.checkIsBatchPuhuo(userid))
                            {
                                return "0";
                            }
                        }
                        else
                        {
                            if (c.checkIsSignlePuhuo(userid))
                            {
                                return "-1";
                            }
                        }

                        controller controller = new controller(ServerMapTempPic, ImageServerUrl, baseForm.sessionToken);
                        controller.runReDoGoods(types, Product.Code.baseForm.loginUserName, userid, action, guid, cid, categoryCid, puhuoId);
                    }
                }
                else if (action == "reDoAddSubGoods")
                {
                    if (puhuoId != "")
                    {
                        if (c.checkIsSignlePuhuo(userid))
                        {
                            return "-1";
                        }

                        controller controller = new controller(ServerMapTempPic, ImageServerUrl, baseForm.sessionToken);
                        controller.runReDoGoods(types, Product.Code.baseForm.loginUserName, userid, action, guid, cid, categoryCid,puhuoId);
                    }
                }
                return res;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "-1";
            }
        }

        /// <summary>
        /// Each of these three helpers builds a controller from the same three values as
        /// SubmitPuHuo and passes its parameters through unchanged.
        /// </summary>
        private void runReDoGoodsDelegate(string types,string username, int userid, string action, string guid, string cid,string categoryCid, string puhuoId)
        {
            controller controller = new controller(ServerMapTempPic, ImageServerUrl, baseForm.sessionToken);
            controller.runReDoGoods(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        private void runBatchGoodsDelegate(string types, string username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            controller controller = new controller(ServerMapTempPic, ImageServerUrl, baseForm.sessionToken);
            controller.runGoods(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        private void runSingleGoodsDelegate(string types, string username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            controller controller = new controller(ServerMapTempPic, ImageServerUrl, baseForm.sessionToken);
            controller.run(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        public void offlineUser()
        {
            MessageBox.Show("软件已有更新，请退出重新登录！","提示");
            // The main window is hidden rather than closed before the new login window is shown.
            this.Hide();
            GC.Collect();
            NewLogin login = new NewLogin();
            login.Show();
        }

        #region tab1
        /// <summary>
        /// 显示淘宝登录页
        /// </summary>
        public void showTaobaoLogin()
        {
            TbLogin tl=new TbLogin(this);
            tl.Show();
        }
        /// <summary>
        /// 显示淘宝登录页(提示)
        /// </summary>
        public void showTaobaoLogin2()
        {
            MessageBox.Show("您的淘宝店铺授权失效，请重新登陆！", "重要提示");
            TbLogin tl = new TbLogin(this);
            tl.Show();
        }

        /// <summary>
        /// 打开装修页
        /// </summary>
        public void openZhuangXiu(string type)
        {
            Product.Code.Controller controller = new Product.Code.Controller();
            string nick = controller.getUserNick(baseForm.loginUserid.ToString());
            // This exact text from getUserNick means no account is bound, so the method stops
            // here.
            if (nick == "未绑定旺旺")
            {
                MessageBox.Show("请先在软件里授权店铺旺旺");
                return;
            }

            // A nick that is not registered opens the registration window. A registered nick
            // starts zhuangxiu.exe, resolved relative to the current working directory.
            bool regResult = controller.checkNickReg(nick);
            if (!regResult)
            {
                ShowZxReg register = new ShowZxReg(nick,baseForm.loginUserid.ToString());
                register.Show();
            }
            else
            {
                try
                {
                    System.Diagnostics.Process.Start("zhuangxiu.exe");
                }
                catch
                {
                    MessageBox.Show("装修程序启动失败，请重新安装升级", "重要提示");
                }
            }
        }
        #endregion

        #region 授权回调方法
        /// <summary>
        /// 授权回调
        /// </summary>
        /// <param name="sessionKey"></param>
        public void loginCallBack(string sessionKey,string refresh_token)
        {
            Product.Code.Controller controller = new Product.Code.Controller();
            // Status 0 means failure, and msg holds the text to show. On success, msg carries the
            // nick stored below.
            AjaxCallBackSt ajaxCallBackSt = controller.saveSessionKey(0, baseForm.loginUserid, sessionKey, refresh_token, 0);
            if (ajaxCallBackSt.status == 0)
            {
                MessageBox.Show(ajaxCallBackSt.msg,"提示");
                return;
            }
            try
            {
                // Script errors are ignored, so the nick is still saved and the success message
                // still appears.
                webView1.EvalScript("initData");
            }
            catch
            { 
            
            }
            Product.Code.baseForm.loginNick = ajaxCallBackSt.msg;
            MessageBox.Show("授权成功！请关闭登陆窗口！", "提示");
        }
        #endregion

        #region 

        private void webView1_BeforeContextMenu(object sender, BeforeContextMenuEventArgs e)
        {
            // The page's context menu is replaced by a single Reload entry with the fixed command
            // id 103.
            e.Menu.Items.Clear();
            e.Menu.Items.Add(new EO.WebBrowser.MenuItem("Reload", 103));
        }

        private void webView1_NewWindow(object sender, NewWindowEventArgs e)
        {
            // Requests for new windows are handled in three ways. One fixed URL is blocked and
            // shows a message. An item URL with at least two '^' separators opens TaobaoCharge.
            // Everything else goes to the external browser.
            if (e.TargetUrl == "http://u.shopcenter.example/")
            {
                e.Accepted = false;
                MessageBox.Show("注册成功!下一步请下载客户端", "minetor");
            }
            else if (e.TargetUrl.Contains("item.taobao.com") && e.TargetUrl.Split('^').Length > 2)
            {
                // Example: "a^5000^buyer1" gives strUrl "a", iAmount 5000 and strUserName
                // "buyer1". If the amount does not parse, TryParse leaves iAmount at 0.
                string[] strData = e.TargetUrl.Split('^');
                TaobaoCharge tc = new TaobaoCharge();
                tc.strUrl = strData[0];
                int.TryParse(strData[1], out tc.iAmount);
                tc.strUserName = strData[2];
                tc.Show();
            }
            else
            {
                openWin(e.TargetUrl);
            }            
        }

        private void webView1_DownloadCompleted(object sender, DownloadEventArgs e)
        {
            MessageBox.Show("下载完成！", "minetor");
        }

        private void webView1_LoadCompleted(object sender, LoadCompletedEventArgs e)
        {
            RegistryKey regTest = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft");
            string user = "";string pass = "";
            // Each value stays an empty string when the registry has no entry for it.
            if (regTest.GetValue("username") != null)
            { 
                user = regTest.GetValue("username").ToString().Trim();
            }
            if (regTest.GetValue("password") != null)
            {
                pass = regTest.GetValue("password").ToString(); 
                try
                {
                    //已加密保存的密码；旧版本保存的明文原样使用
                    pass = pass == "" ? "" : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(pass), null, DataProtectionScope.CurrentUser));
                }
                catch
                { }
            }
            // JSON serialization turns both values into quoted script literals, so quotes or
            // backslashes inside them cannot break the call. This runs after every page load.
            this.webView1.EvalScript("SetLoginInfo(" + JsonConvert.SerializeObject(user) + "," + JsonConvert.SerializeObject(pass) + ")");
            regTest.Close();
        }
        #endregion

        private void webView1_KeyUp(object sender, WndMsgEventArgs e)
        {
        }

        private void webView1_JSDialog(object sender, JSDialogEventArgs e)
        {
            // Only Alert and Confirm are answered here. A Confirm is accepted only when the user
            // chooses Yes.
            switch (e.DialogType)
            {
                case JSDialogType.Alert:
                    MessageBox.Show(e.MessageText, "", MessageBoxButtons.OK);
                    e.OK();
                    break;
                case JSDialogType.Confirm:
                    if (MessageBox.Show(e.MessageText, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        e.OK();
                    else
                        e.Cancel();
                    break;
            }
        }

        private void webView1_CertificateError(object sender, CertificateErrorEventArgs e)
        {
            // Every certificate error is cancelled, so pages with invalid certificates do not
            // load.
            e.Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.webControl1 = new EO.WebBrowser.WinForm.WebControl();
            this.webView1 = new EO.WebBrowser.WebView();
            this.SuspendLayout();
            // 
            // webControl1
            // 
            this.webControl1.BackColor = System.Drawing.Color.White;
            this.webControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webControl1.Location = new System.Drawing.Point(0, 0);
            this.webControl1.Name = "webControl1";
            this.webControl1.Size = new System.Drawing.Size(914, 513);
            this.webControl1.TabIndex = 0;
            this.webControl1.Text = "webControl1";
            this.webControl1.WebView = this.webView1;
            // 
            // webView1
            // 
            this.webView1.BeforeContextMenu += new EO.WebBrowser.BeforeContextMenuHandler(this.webView1_BeforeContextMenu);
            this.webView1.DownloadCompleted += new EO.WebBrowser.DownloadEventHandler(this.webView1_DownloadCompleted);
            this.webView1.JSDialog += new EO.WebBrowser.JSDialogEventHandler(this.webView1_JSDialog);
            this.webView1.CertificateError += new EO.WebBrowser.CertificateErrorHandler(this.webView1_CertificateError);
            this.webView1.LoadCompleted += new EO.WebBrowser.LoadCompletedEventHandler(this.webView1_LoadCompleted);
            this.webView1.KeyUp += new EO.WebBrowser.WndMsgEventHandler(this.webView1_KeyUp);
            // 
            // Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(914, 513);
            this.Controls.Add(this.webControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Main";
            this.Load += new System.EventHandler(this.Main_Load);
            this.ResumeLayout(false);
        }
	}

    /// <summary>
    /// A browser window opened from Main for item links. After each page load it runs script chosen
    /// by which host the URL contains.
    /// </summary>
    public class TaobaoCharge : Form
    {
        public string strUrl = "";
        public string strUserName = "";
        public int iAmount;
        private System.ComponentModel.IContainer components = null;
        private EO.WebBrowser.WinForm.WebControl webControl1;
        private EO.WebBrowser.WebView webView1;
        public TaobaoCharge()
        {
            InitializeComponent();
        }

        private void webView1_LoadCompleted(object sender, EO.WebBrowser.LoadCompletedEventArgs e)
        {
            string url = e.Url;
            if (url.Contains("item.taobao.com"))
            {
                // Integer division by 100, for example 5000 becomes 50 and 199 becomes 1.
                int real = iAmount / 100;
                // Sets the amount input by element id, then clicks links whose class is J_LinkBuy.
                webView1.EvalScript("document.getElementById('J_IptAmount').value = '" + real.ToString() + "';" +
                "var objs = document.body.getElementsByTagName(\"a\");" +
                    "for (i = 0; i < objs.length - 1; i++)" +
                    "if (objs[i].className == \"J_LinkBuy\") objs[i].click();");

            }
            else if (url.Contains("buy.taobao.com"))
            {
                // Serialized to a quoted literal. The focus and blur handlers reset the memo field
                // to this value each time, so the field keeps the user name.
                string userName = JsonConvert.SerializeObject(strUserName);
                this.webView1.EvalScript("var obj = document.getElementById('memo_3e3a6317eb71f070369fdb8691c81cb0_1');"+
                    "obj.onfocus = function () {"+
                    "obj.value = " + userName + "};" +
                    "obj.onblur = function () {"+
                    "obj.value = " + userName + "};"+
                    "obj.value = "+userName+";");
            }
        }

        private void TaobaoCharge_Load(object sender, EventArgs e)
        {
            // strUrl must be set before Show, because navigation happens only here during Load.
            webView1.Url = strUrl;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F12)
            {
                DevTools dev = new DevTools();
                this.webView1.ShowDevTools(dev.Handle);
                dev.Show();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webControl1 = new EO.WebBrowser.WinForm.WebControl();
            this.webView1 = new EO.WebBrowser.WebView();
            this.SuspendLayout();
            // 
            // webControl1
            // 
            this.webControl1.BackColor = System.Drawing.Color.White;
            this.webControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webControl1.Location = new System.Drawing.Point(0, 0);
            this.webControl1.Name = "webControl1";
            this.webControl1.Size = new System.Drawing.Size(1203, 713);
            this.webControl1.TabIndex = 0;
            this.webControl1.Text = "webControl1";
            this.webControl1.WebView = this.webView1;
            // 
            // webView1
            // 
            this.webView1.Url = "";
            this.webView1.LoadCompleted += new EO.WebBrowser.LoadCompletedEventHandler(this.webView1_LoadCompleted);
            // 
            // TaobaoCharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1203, 713);
            this.Controls.Add(this.webControl1);
            this.Name = "TaobaoCharge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "淘宝加款";
            this.Load += new System.EventHandler(this.TaobaoCharge_Load);
            this.ResumeLayout(false);
        }
    }
}
