/*
 * Hosts the main web page in an embedded browser and exposes this form's public methods to that
 * page's script, so the page drives the desktop side: login windows, helper programs and product
 * push jobs. On load it sets the browser emulation registry value, checks the browser version,
 * clears the user's push log, fetches a session token and navigates to a home URL built from that
 * token. Push requests from script are routed by action to controller, WxController or
 * PddController, each started on a background delegate so script gets a status string at once.
 * Login windows report back through loginCallBack and pdd_loginCallBack, which save keys and
 * refresh the shared baseForm nicknames and labels.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Product.Code;
using Microsoft.Win32;
using System.Diagnostics;
using Product.Forms;
using System.Management;
using ClientTaobaoApi.Controller;
using ClientTaobaoApi.Model;
using ClientTaobaoApi.WxAPI;
using Product.Model;
using ClientTaobaoApi.TaobaoAPI;
using ClientPinDuoDuoApi.API;
using ClientTaobaoApi.PinDuoDuoAPI;

namespace Product
{
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)] 
    public partial class MainWin : MainForm
    {
        /// <summary>
        /// Rebuilt on every read, so it carries whatever baseForm.sessionToken holds at that
        /// moment; initData must store a fresh token before navigating here.
        /// </summary>
        public string HostUrl { get { return Controller.baseHost + "/pages/index.aspx?token=" + baseForm.sessionToken; } }
        
        /// <summary>
        /// Fixed once when the form is constructed; gotoAPPUrl appends a session code to it and
        /// openSale hands it to the Sale window.
        /// </summary>
        private string appUrl = Controller.baseHost + "/index.aspx?param=";
        /// <summary>
        /// Passed, together with the temp picture folder below, to every controller that the
        /// run*Delegate methods create.
        /// </summary>
        private string ImageServerUrl = "http://image.shop-images.example/upload/goods/";
        //有图的图片存放地址
        private string ServerMapTempPic = Application.StartupPath + "/temppic/";

        /// <summary>
        /// One signature shared by all run*Delegate workers, so each Submit method can start any of
        /// them with BeginInvoke and the same argument list.
        /// </summary>
        private delegate void RunPuhuoGoodsDelegate(String types, String username, int userid, String action, string guid, string cid, string categoryCid, string puhuoId);

        public MainWin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the emulation value is written before initData navigates. The temp
        /// picture folder used by push jobs is created only if it does not already exist.
        /// </summary>
        private void MainWin_Load(object sender, EventArgs e)
        {
            RegWebBrowserIn32BitIE8Mode();
            initData();
            if (!FileUtil.IsExistDirectory(Application.StartupPath + "/temppic/"))
            {
                FileUtil.CreateDirectory(Application.StartupPath + "/temppic/");
            }
        }

        public void initData()
        {
            try
            {
                // Title is the fixed prefix followed by the user level and version, joined with no
                // separators.
                this.Text = "minetor" + baseForm.loginUser.userLevel + baseForm.version;
                webBrowser1.IsWebBrowserContextMenuEnabled = false;

                // The text before the first dot is the major version, e.g. "11.0.9600.16428" gives
                // "11" and 11 passes. A version string with no dot makes Substring throw, which
                // lands in the catch below and startup continues after the message.
                String mainVersion = webBrowser1.Version.ToString();
                int versionMajor = int.Parse(mainVersion.Substring(0, mainVersion.IndexOf(".")));
                if (versionMajor < 8)
                {
                    MessageBox.Show("系统IE版本过低，请下载安装IE8核心！", "重要提示");
                    // Picks the download page by OS width; if the width lookup returns an empty
                    // string neither page opens, but the app still exits.
                    String osWidth = Distinguish64or32System();
                    if (osWidth == "64")
                    {
                        openWin("http://pan.baidu.com/s/1gdHs9Kf");
                    }
                    else if (osWidth == "32")
                    {
                        openWin("http://pan.baidu.com/s/1o6mCh6M");
                    }

                    // Closes the form and ends the message loop; the return skips the push-log
                    // reset, token fetch and navigation.
                    this.Close();
                    base.Dispose();
                    Application.Exit();
                    Application.ExitThread();
                    return;
                }
            }
            catch
            {
                MessageBox.Show("系统IE版本检测失败，您的系统有可能使用不正常");
            }

            try
            {
                //加载时，执行清空
                controller com = new ClientTaobaoApi.Controller.controller();
                com.resetPuhuoLog(baseForm.loginUserid);
            }
            catch
            {
            }
            
            
            this.labUserName.Text = baseForm.loginNick;
            // Removing before adding keeps exactly one handler per label even though initData runs
            // again after each successful loginCallBack; removing a handler that is not attached
            // does nothing.
            this.labUserName.Click -= new EventHandler(labUserName_Click);
            this.labUserName.Click += new EventHandler(labUserName_Click);
            this.labPddUserName.Text = baseForm.loginPddNick;
            this.labPddUserName.Click -= new EventHandler(labPddUserName_Click);
            this.labPddUserName.Click += new EventHandler(labPddUserName_Click);
            //执行获取sessionToken
            baseForm.sessionToken = Controller.getLoginToken(baseForm.loginUserid, "");
            //首页加载
            WebBrowserUrl(HostUrl);
            
        }
        
        //title带入淘宝名
        public void SetTitleUserNick(string nick)
        {
            // Only a non-empty nick overwrites both the label and the shared baseForm.loginNick;
            // null or empty leaves both unchanged.
            if (!string.IsNullOrEmpty(nick))    this.labUserName.Text = baseForm.loginNick = nick;
        }

        public void SetTitlePddUserNick(string nick)
        {
            // Same rule as SetTitleUserNick, applied to the Pdd label and baseForm.loginPddNick.
            if (!string.IsNullOrEmpty(nick)) this.labPddUserName.Text = baseForm.loginPddNick = nick;
        }

        //获取操作系统位数
        private String Distinguish64or32System()
        {
            // Queries WMI for each processor's address width; every row overwrites the previous
            // one, so the last processor's value wins. Returns an empty string when there are no
            // rows or the query throws.
            try
            {
                string addressWidth = String.Empty;
                ConnectionOptions options = new ConnectionOptions();
                ManagementScope scope = new ManagementScope("//localhost", options);
                ObjectQuery query = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                ManagementObjectCollection queryCollection = searcher.Get();
                foreach (ManagementObject m in queryCollection)
                {
                    addressWidth = m["AddressWidth"].ToString();
                }
                return addressWidth;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private void labUserName_Click(object sender, EventArgs e)
        {
            // Opens the login window with id 0; loginCallBack later forwards an id to
            // saveSessionKey.
            showTaobaoLogin(0);
        }

        private void labPddUserName_Click(object sender, EventArgs e)
        {
            showPinDuoDuoLogin();
        }

        //打开正常的网页
        public void WebBrowserUrl(string url)
        {
            // ObjectForScripting is set before navigating so the page's script can reach this
            // form's public methods through window.external, which the ComVisible attribute on the
            // class allows. The string must be absolute, or the Uri constructor throws.
            webBrowser1.ObjectForScripting = this;  //调用主窗体
            webBrowser1.Url = new Uri(url, UriKind.Absolute);
        }

        //cs用ie的方法开启网页
        public void OpenWebUrl(string url)
        {
            openWin(url);
        }
        
        //装修页面的装修功能
        public void OpenZxSoft(string arg)
        {
            // Looks for the helper beside the working directory first and, only when openExeByName
            // returns false, in the shop_designer subfolder.
            if (!openExeByName("网店大师装修助手.exe", arg))
            {
                openExeByName("shop_designer//网店大师装修助手.exe", arg);
            }
        }

        //推送
        public string SubmitPuHuo(String types,String action, string guid,string cid,string categoryCid,string puhuoId)
        {
            try
            {
                // Script reads the return value: "1" means accepted, including the cases where
                // nothing was started (unknown action or empty key argument).
                String result = "1";
                int userid = baseForm.loginUserid;
                controller con = new controller();
                

                //发送单个商品
                if (action == "add")
                {
                    // An empty guid starts nothing and still returns "1".
                    if (guid != "")
                    {
                        // A single-item job already reported by checkIsSignlePuhuo makes the call
                        // return "-1" without starting another.
                        if (con.checkIsSignlePuhuo(userid))
                        {
                            return "-1";
                        }
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runSingleGoodsDelegate);
                        // BeginInvoke runs the worker on a thread-pool thread and returns at once;
                        // callback and state are null, so the job's outcome never reaches this
                        // return value.
                        run.BeginInvoke(types,baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                else if (action == "addGoods")
                {
                    //发送分类商品
                    if (categoryCid != "")
                    {
                        // A batch job already reported by checkIsBatchPuhuo returns "0" and starts
                        // nothing.
                        if (con.checkIsBatchPuhuo(userid))
                        {
                            return "0";
                        }
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runBatchGoodsDelegate);
                        run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                else if (action == "reDoAddGoods")
                {
                    //重发商品，续流
                    if (puhuoId != "")
                    {
                        // The presence of categoryCid decides which busy check applies: e.g.
                        // puhuoId "5" with categoryCid "" uses the single check and returns "-1"
                        // if busy; both paths then start runReDoGoodsDelegate.
                        if (categoryCid != "")
                        {
                            if (con.checkIsBatchPuhuo(userid))
                            {
                                return "0";
                            }
                        }
                        else
                        {
                            if (con.checkIsSignlePuhuo(userid))
                            {
                                return "-1";
                            }
                        }
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runReDoGoodsDelegate);
                        run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                else if (action == "reDoAddSubGoods")
                {
                    //重发子商品，续流
                    if (puhuoId != "")
                    {
                        // Sub-item resends always use the single-item busy check, whatever
                        // categoryCid holds.
                        if (con.checkIsSignlePuhuo(userid))
                        {
                            return "-1";
                        }
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runReDoGoodsDelegate);
                        run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception in the synchronous part shows a message and returns "-1", the same
                // code as a busy single-item job.
                MessageBox.Show("程序异常");
                return "-1";
            }
        }

        private void runReDoGoodsDelegate(String types,String username,int userid, String action, string guid, string cid, string categoryCid, string puhuoId)
        {
            // Each job gets its own controller, built with the temp folder, image URL and the
            // session token as read when the job starts on the background thread.
            controller con = new controller(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.runReDoGoods(types,username,userid,action, guid, cid, categoryCid, puhuoId);
        }

        /// <summary>
        /// Same actions as SubmitPuHuo, routed to WxController workers, but with no busy checks;
        /// add and addGoods start without testing guid or categoryCid, while the two resend actions
        /// still require a non-empty puhuoId.
        /// </summary>
        public string SubmitPuHuoWX(String types, String action, string guid, string cid, string categoryCid, string puhuoId)
        {
            try
            {
                String result = "1";
                int userid = baseForm.loginUserid;

                if (action == "addGoods")
                {
                    RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runWxBatchGoodsDelegate);
                    run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                }
                else if (action == "add")
                {
                    RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runWxSingleGoodsDelegate);
                    run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                }
                else if (action == "reDoAddGoods")
                {
                    //重发商品，续流
                    if (puhuoId != "")
                    {
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runWxReDoGoodsDelegate);
                        run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                else if (action == "reDoAddSubGoods")
                {
                    //重发子商品，续流
                    if (puhuoId != "")
                    {
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runWxReDoGoodsDelegate);
                        run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show("程序异常");
                return "-1";
            }
        }

        private void runWxSingleGoodsDelegate(String types, String username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            // Single-item worker; like the other Wx workers it creates a fresh WxController on the
            // background thread.
            WxController con = new WxController(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.run(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        private void runWxReDoGoodsDelegate(String types, String username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            WxController con = new WxController(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.runReDoGoods(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        private void runWxBatchGoodsDelegate(String types, String username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            WxController con = new WxController(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.runGoods(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        /// <summary>
        /// Same shape as SubmitPuHuoWX, routed to PddController workers: no busy checks, and
        /// resends need a non-empty puhuoId.
        /// </summary>
        public string SubmitPuHuoPdd(String types, String action, string guid, string cid, string categoryCid, string puhuoId)
        {
            try
            {
                String result = "1";
                int userid = baseForm.loginUserid;

                if (action == "addGoods")
                {
                    RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runPddBatchGoodsDelegate);
                    run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                }
                else if (action == "add")
                {
                    RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runPddSingleGoodsDelegate);
                    run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                }
                else if (action == "reDoAddGoods")
                {
                    //重发商品，续流
                    if (puhuoId != "")
                    {
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runPddReDoGoodsDelegate);
                        run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                else if (action == "reDoAddSubGoods")
                {
                    //重发子商品，续流
                    if (puhuoId != "")
                    {
                        RunPuhuoGoodsDelegate run = new RunPuhuoGoodsDelegate(runPddReDoGoodsDelegate);
                        run.BeginInvoke(types, baseForm.loginUser.username, userid, action, guid, cid, categoryCid, puhuoId, null, null);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show("程序异常");
                return "-1";
            }
        }

        private void runPddSingleGoodsDelegate(String types, String username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            // Each Pdd worker creates its own PddController with the temp folder, image URL and
            // current session token.
            PddController con = new PddController(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.run(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        private void runPddReDoGoodsDelegate(String types, String username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            PddController con = new PddController(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.runReDoGoods(types,username,userid, action, guid, cid, categoryCid, puhuoId);
        }

        private void runPddBatchGoodsDelegate(String types, String username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            PddController con = new PddController(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.runGoods(types, username, userid, action, guid, cid, categoryCid, puhuoId);
        }


        /// <summary>
        /// Category-wide push through controller.runGoods, started by the addGoods branch of
        /// SubmitPuHuo.
        /// </summary>
        private void runBatchGoodsDelegate(String types, String username, int userid, string action, string guid, string cid, string categoryCid, string puhuoId)
        {
            controller con = new controller(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.runGoods(types,username, userid, action, guid, cid, categoryCid, puhuoId);
        }

        /// <summary>
        /// Single-item push through controller.run, started by the add branch of SubmitPuHuo.
        /// </summary>
        private void runSingleGoodsDelegate(String types,String username,int userid, String action, string guid, string cid, string categoryCid, string puhuoId)
        {
            controller con = new controller(this.ServerMapTempPic, this.ImageServerUrl, baseForm.sessionToken);
            con.run(types,username, userid, action, guid, cid, categoryCid, puhuoId);
            
        }
        
        //直接强制推出登录
        public void offlineUser()
        {
            MessageBox.Show("软件已有更新，请退出重新登录！","提示");
            // The main form is hidden, not closed, so it stays alive behind the new login window;
            // disposing the tray icon removes it from the notification area.
            this.Hide();
            GC.Collect();  //垃圾回收
            niICO.Dispose();   //将托盘图标释放掉。
            NewLogin n = new NewLogin();
            n.Show();
        }

        //打开登陆界面

        public void showTaobaoLogin(int id)
        {
            // The login window receives this form so it can call back, and the id is stored on it
            // before it is shown.
            ShowTbLogin login = new ShowTbLogin(this);
            login.id = id;
            login.Show();
        }

        public void showTaobaoLogin_Goods(int id)
        {
            ShowTbGoodsLogin login = new ShowTbGoodsLogin(this);
            login.id = id;
            login.Show();
        }

        public void showPinDuoDuoLogin()
        {
            // ShowPDDLogin calls pdd_loginCallBack on this form once it has both tokens.
            ShowPDDLogin login = new ShowPDDLogin (this);
            login.Show();
        }

        public void openSale()
        {
            Sale sale = new Sale();
            sale.appUrl = appUrl;
            sale.Show();
        }

        //强制淘宝重新登陆
        public void showTaobaoLogin2()
        {
            // Same window as showTaobaoLogin but preceded by a warning and with no id set.
            MessageBox.Show("您的淘宝店铺授权失效，请重新登陆！","重要提示");
            ShowTbLogin login = new ShowTbLogin(this);
            login.Show();
        }

        public void gotoAPPUrl(string url)
        {
            // Asks Controller for a session code tied to this user and the target url, then opens
            // appUrl with that code appended through openWin.
            String sessionCode=Controller.getLoginSessionCode(baseForm.loginUserid,url);
            openWin(appUrl + sessionCode);
        }

        public void openZhuangXiu(String type)
        {
            // getUserNick returns the fixed text compared below when no nick is bound; only a
            // bound nick goes on to the registration check.
            Controller controller = new Controller();
            String zhangwangNick = controller.getUserNick(baseForm.loginUser.userid + "");
            if (zhangwangNick == "未绑定旺旺")
            {
                MessageBox.Show("请先在软件里授权店铺旺旺");
            }
            else
            {
                //进入统一的注册页面，注册一下
                Boolean b = controller.checkNickReg(zhangwangNick);
                // An unregistered nick opens the registration window; a registered one launches
                // the designer program.
                if (!b)
                {
                    ShowZxReg zr = new ShowZxReg(zhangwangNick, baseForm.loginUser.userid + "");
                    zr.Show();
                }
                else
                {
                    //启动装修进程
                    try
                    {
                        // Started by bare file name, so it is resolved from the working directory;
                        // a start failure only shows a message.
                        Process.Start("zhuangxiu.exe");
                    }
                    catch
                    {
                        MessageBox.Show("装修程序启动失败，请重新安装升级", "重要提示");
                    }
                }
            }
        }

        //登陆回调
        public void loginCallBack(int id,string sessionKey,string refresh_token, int sessionKey_type)
        {
            Controller controller = new Controller();
            // Status 0 means the save failed and msg holds the reason; otherwise msg holds the new
            // nick.
            AjaxCallBackSt ajaxCback = controller.saveSessionKey(id,baseForm.loginUserid,sessionKey,refresh_token, sessionKey_type);
            if (ajaxCback.status == 0)
            {
                MessageBox.Show(ajaxCback.msg, "提示");
            }
            else
            {
                //执行javascript
                try
                {
                    // InvokeScript fails when no document is loaded or the page lacks the
                    // function; that failure is ignored.
                    webBrowser1.Document.InvokeScript("initData");
                }
                catch 
                {

                }
                
                // After the labels update, initData runs again, fetching a new token and
                // navigating back to the home page.
                baseForm.loginNick = ajaxCback.msg;
                this.labUserName.Text = baseForm.loginNick;
                qiehuan.Text = "←点击切换";
                MessageBox.Show("授权成功！","提示");
                //强制打开有用的页面
                initData();
            }
        }

        public void pdd_loginCallBack(string access_token, string refresh_token)
        {
            Controller controller = new Controller();
            // Unlike loginCallBack this does not rerun initData; on success it only calls the
            // page's gotoUrl script with two fixed arguments and updates the Pdd label.
            AjaxCallBackSt ajaxCback = controller.savePddSessionKey(baseForm.loginUserid, access_token, refresh_token);
            if (ajaxCback.status == 0)
            {
                MessageBox.Show(ajaxCback.msg, "提示");
            }
            else
            {
                //执行javascript
                try
                {
                    webBrowser1.Document.InvokeScript("gotoUrl", new String[] { "12", "A7" });
                }
                catch
                {
                }

                baseForm.loginPddNick = ajaxCback.msg;
                this.labPddUserName.Text = baseForm.loginPddNick;
                qiehuanPdd.Text = "←点击切换";
                MessageBox.Show("授权成功！", "提示");
                return;
            }
        }

        //用于32位系统中初始化控件

        private void RegWebBrowserIn32BitIE8Mode()
        {
            try
            {
                // Writing under LocalMachine needs administrator rights; any failure is swallowed,
                // so the app still starts with the browser's default mode. The value name is only
                // the executable's file name, so it applies to that name wherever the program runs
                // from, and 8000 asks for IE8 mode.
                RegistryKey Regkey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION");
                Regkey.SetValue(System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath), 8000, RegistryValueKind.DWord);
		        Regkey.Close();
            }
            catch
            {

            }
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }
        
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }

        //弹窗处理
        private void webBrowser1_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only http links whose text contains shareall.aspx, case-insensitively, are opened
            // through openWin and the popup cancelled; every other new window opens as the browser
            // would by default.
            if (webBrowser1.StatusText.StartsWith("http") && webBrowser1.StatusText.ToLower().Contains("shareall.aspx"))
            {
                openWin(webBrowser1.StatusText);
                e.Cancel = true;
            }
        }

    }
}
