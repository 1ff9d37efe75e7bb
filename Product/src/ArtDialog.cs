/*
 * A borderless, topmost notice window that slides up from the bottom right of the screen's working
 * area, waits, then slides back down and closes itself. The constructor parks it just below the
 * working area. Load copies Title and Content into the labels, loads the background and
 * close-button images from embedded resources, and starts the timer. Each timer tick moves the
 * window by step pixels, first upward and then downward. The close button only sets a flag that
 * the next tick reads. Clicking the text asks the owning window, cast to MainWin, to open Url and
 * show itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Shared;
using Product.Code;

namespace Product
{
    public class ArtDialog : Form
    {
        //屏幕大小   
        private Rectangle area = new Rectangle();
        /// <summary>
        /// Pixels moved per timer tick, used both for rising and for sinking.
        /// </summary>
        private int step =12;
        /// <summary>
        /// False while the window is still rising; set once it is fully shown, after which ticks
        /// check the stay time and handle the descent.
        /// </summary>
        private bool isStop;
        /// <summary>
        /// Seconds to stay fully shown, compared with the Differ result.
        /// </summary>
        private int StayTime = 10;//逗留时间
        private DateTime beginTime;
        private bool isClose;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panBody;
        private System.Windows.Forms.Label labTitle;
        private Product.Controls.CommandButton btnClose;
        private System.Windows.Forms.LinkLabel lbText;
        private System.Windows.Forms.Timer timeDialog;
        public string Content { get; set; }
        public string Title { get; set; }
        public DateTime DateTime { get; set; }
        public string Url { get; set; }
        public ArtDialog()
        {
            InitializeComponent();
            area = Screen.GetWorkingArea(this);
            // Uses the working area's Width and Height as edges, so the right edge lines up with
            // the area and the top sits exactly at its bottom, out of sight.
            this.Left = this.area.Width - this.Width;
            this.Top = this.area.Height;
        }

        private void ArtDialog_Load(object sender, EventArgs e)
        {
            this.labTitle.Text = Title;
            this.lbText.Text = Content;
            this.timeDialog.Start();
            this.panBody.BackgroundImage = Image.FromStream(AssemblyWinUI.GetManifestResourceStream("Product.Resources.MainWin.ArtDialog.bg.png"));
            Image closeImage = Image.FromStream(AssemblyWinUI.GetManifestResourceStream("Product.Resources.MainWin.ArtDialog.ArtDialog_Close.png"));
            Bitmap bMouseIn = new Bitmap(closeImage);
            // The close image is a strip of three 36x16 frames at x = 0, 36 and 72, used for the
            // normal, hover and pressed states.
            this.btnClose.NormalImage = bMouseIn.Clone(new Rectangle(0, 0, 36, 16), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            this.btnClose.MouseMoveImage = bMouseIn.Clone(new Rectangle(36, 0, 36, 16), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            this.btnClose.MouseDownImage = bMouseIn.Clone(new Rectangle(72, 0, 36, 16), System.Drawing.Imaging.PixelFormat.Format64bppPArgb);
            // The clones are separate bitmaps, so the source images can be released here.
            bMouseIn.Dispose();
            closeImage.Dispose();
        }

        private void Win_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                return;
            }
            ((Control)sender).Cursor = Cursors.Default;
            if (e.Button != MouseButtons.Left || e.Y > SystemInformation.CaptionHeight) { return; }
            Win32.ReleaseCapture();
            Win32.SendMessage(this.Handle, 274, 61449, 0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.isClose = true;
        }

        private void lbText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MainWin parent = (MainWin) this.Owner;           
            parent.WebBrowserUrl(this.Url);
            parent.Show();
        }

        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timeDialog_Tick(object sender, EventArgs e)
        {
            if (!isStop)
            {
                this.Top -= step;
                // Example with area.Height 1040 and Height 167: Top starts at 1040 and Bottom at
                // 1207, and Bottom drops by 12 per tick, so the window stops after 14 ticks with
                // Bottom at 1039.
                if (this.Bottom <= area.Height)
                {
                    isStop = true;
                    beginTime = DateTime.Now;
                    return;
                }
            }
            else
            {
                // Once the stay time has passed or close was clicked, the condition stays true, so
                // every later tick keeps moving the window down.
                if (Differ(DateTime.Now, beginTime) >= StayTime || isClose)
                {
                    this.Top += step;
                    // True once Top has reached area.Height, meaning the window is fully back
                    // below the working area.
                    if (this.Bottom >= area.Height + this.Height)
                    {
                        this.Close();
                    }
                }
            }
        }
        private double Differ(DateTime t1, DateTime t2)
        {
            // Duration makes the result absolute, so the order of the two times does not matter.
            TimeSpan ts1 = new TimeSpan(t1.Ticks);
            TimeSpan ts2 = new TimeSpan(t2.Ticks);
            TimeSpan ts3 = ts1.Subtract(ts2).Duration();
            return ts3.TotalSeconds;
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
            this.components = new System.ComponentModel.Container();
            this.panBody = new System.Windows.Forms.Panel();
            this.lbText = new System.Windows.Forms.LinkLabel();
            this.btnClose = new Product.Controls.CommandButton();
            this.labTitle = new System.Windows.Forms.Label();
            this.timeDialog = new System.Windows.Forms.Timer(this.components);
            this.panBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBody
            // 
            this.panBody.BackColor = System.Drawing.Color.Transparent;
            this.panBody.BackgroundImage = global::Product.Properties.Resources.bg;
            this.panBody.Controls.Add(this.lbText);
            this.panBody.Controls.Add(this.btnClose);
            this.panBody.Controls.Add(this.labTitle);
            this.panBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBody.Location = new System.Drawing.Point(0, 0);
            this.panBody.Name = "panBody";
            this.panBody.Size = new System.Drawing.Size(234, 167);
            this.panBody.TabIndex = 0;
            this.panBody.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Win_MouseMove);
            // 
            // lbText
            // 
            this.lbText.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(1)), true);
            this.lbText.LinkArea = new System.Windows.Forms.LinkArea(0, 100);
            this.lbText.LinkColor = System.Drawing.Color.Black;
            this.lbText.Location = new System.Drawing.Point(7, 40);
            this.lbText.Margin = new System.Windows.Forms.Padding(3);
            this.lbText.Name = "lbText";
            this.lbText.Padding = new System.Windows.Forms.Padding(2);
            this.lbText.Size = new System.Drawing.Size(222, 118);
            this.lbText.TabIndex = 4;
            this.lbText.TabStop = true;
            this.lbText.Text = "测试";
            this.lbText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbText.UseCompatibleTextRendering = true;
            this.lbText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbText_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.FromArgb(255, 0, 255);
            this.btnClose.Location = new System.Drawing.Point(186, 2);
            this.btnClose.MouseDownImage = null;
            this.btnClose.MouseMoveImage = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = null;
            this.btnClose.Size = new System.Drawing.Size(36, 16);
            this.btnClose.TabIndex = 2;
            this.btnClose.ToolTip = null;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(8, 10);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(37, 14);
            this.labTitle.TabIndex = 1;
            this.labTitle.Text = "标题";
            // 
            // timeDialog
            // 
            this.timeDialog.Tick += new System.EventHandler(this.timeDialog_Tick);
            // 
            // ArtDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::Product.Properties.Resources.bg;
            this.ClientSize = new System.Drawing.Size(234, 167);
            this.Controls.Add(this.panBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ArtDialog";
            this.ShowInTaskbar = false;
            this.Text = "ArtDialog";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.Load += new System.EventHandler(this.ArtDialog_Load);
            this.panBody.ResumeLayout(false);
            this.panBody.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
