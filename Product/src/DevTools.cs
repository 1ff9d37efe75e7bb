/*
 * An empty 1013x595 window. When F12 is pressed, Main and TaobaoCharge pass this window's handle
 * to ShowDevTools, so it becomes the host for the browser developer tools.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EO.WebBrowser.WinForm;
using EO.WebBrowser;

namespace Product
{
    public class DevTools : Form
    {
        private System.ComponentModel.IContainer components = null;

        public DevTools()
        {
            InitializeComponent();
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
            this.SuspendLayout();
            // 
            // DevTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 595);
            this.Name = "DevTools";
            this.Text = "DevTools";
            this.ResumeLayout(false);
        }
    }
}
