using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Product
{
    /// <summary>
    /// 主窗体的基类：顶部显示淘宝与拼多多店铺，pnlBody 放页面，任务栏托盘图标
    /// </summary>
    public class MainForm : Form
    {
        protected Panel pnlHead;
        protected Label labUserName;
        protected Label qiehuan;
        protected Label labPddUserName;
        protected Label qiehuanPdd;
        protected Panel pnlBody;
        protected NotifyIcon niICO;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用默认浏览器打开网页；只打开 http、https 地址，不启动本地程序
        /// </summary>
        public void openWin(string url)
        {
            // Only http and https addresses reach Process.Start, so page input cannot launch local
            // programs. Anything else is dropped silently.
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Process.Start(url);
            }
        }

        /// <summary>
        /// 启动程序目录下的 exe，没有这个文件时返回 false
        /// </summary>
        public bool openExeByName(string exeName, string arg)
        {
            // The path is relative to the program folder, and exeName may include a subfolder.
            string path = Path.Combine(Application.StartupPath, exeName);
            if (!File.Exists(path))
            {
                return false;
            }
            Process.Start(path, arg);
            return true;
        }

        private void niICO_DoubleClick(object sender, EventArgs e)
        {
            // Restores the form from the tray, including when it was minimized or hidden.
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the tray icon removes it from the notification area when the form goes
                // away.
                niICO.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHead = new System.Windows.Forms.Panel();
            this.labUserName = new System.Windows.Forms.Label();
            this.qiehuan = new System.Windows.Forms.Label();
            this.labPddUserName = new System.Windows.Forms.Label();
            this.qiehuanPdd = new System.Windows.Forms.Label();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.niICO = new System.Windows.Forms.NotifyIcon();
            this.pnlHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.pnlHead.Controls.Add(this.labUserName);
            this.pnlHead.Controls.Add(this.qiehuan);
            this.pnlHead.Controls.Add(this.labPddUserName);
            this.pnlHead.Controls.Add(this.qiehuanPdd);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Size = new System.Drawing.Size(960, 57);
            // 
            // labUserName
            // 
            this.labUserName.AutoSize = true;
            this.labUserName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labUserName.ForeColor = System.Drawing.Color.White;
            this.labUserName.Location = new System.Drawing.Point(20, 22);
            this.labUserName.Name = "labUserName";
            // 
            // qiehuan
            // 
            this.qiehuan.AutoSize = true;
            this.qiehuan.ForeColor = System.Drawing.Color.White;
            this.qiehuan.Location = new System.Drawing.Point(200, 22);
            this.qiehuan.Name = "qiehuan";
            // 
            // labPddUserName
            // 
            this.labPddUserName.AutoSize = true;
            this.labPddUserName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labPddUserName.ForeColor = System.Drawing.Color.White;
            this.labPddUserName.Location = new System.Drawing.Point(320, 22);
            this.labPddUserName.Name = "labPddUserName";
            // 
            // qiehuanPdd
            // 
            this.qiehuanPdd.AutoSize = true;
            this.qiehuanPdd.ForeColor = System.Drawing.Color.White;
            this.qiehuanPdd.Location = new System.Drawing.Point(500, 22);
            this.qiehuanPdd.Name = "qiehuanPdd";
            // 
            // pnlBody
            // 
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Name = "pnlBody";
            // 
            // niICO
            // 
            this.niICO.Visible = true;
            this.niICO.DoubleClick += new System.EventHandler(this.niICO_DoubleClick);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(960, 570);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlHead);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnlHead.ResumeLayout(false);
            this.pnlHead.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
