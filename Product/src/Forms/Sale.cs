using System;
using System.Windows.Forms;

namespace Product.Forms
{
    /// <summary>
    /// 在窗体里打开 appUrl 的网页
    /// </summary>
    public class Sale : Form
    {
        public string appUrl = "";
        protected System.Windows.Forms.WebBrowser webBrowser1;

        public Sale()
        {
            InitializeComponent();
        }

        private void Sale_Load(object sender, EventArgs e)
        {
            webBrowser1.Navigate(appUrl);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            // 
            // Sale
            // 
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.webBrowser1);
            this.Name = "Sale";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "minetor";
            this.Load += new System.EventHandler(this.Sale_Load);
            this.ResumeLayout(false);
        }
    }
}
