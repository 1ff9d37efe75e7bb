using System;
using System.Windows.Forms;
using Product.Code;

namespace Product
{
    /// <summary>
    /// 登录窗体：登录成功后打开主窗体，关闭主窗体即退出程序
    /// </summary>
    public class NewLogin : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label labPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnLogin;

        public NewLogin()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed, for this check and for the call; the password is sent
            // exactly as typed.
            if (txtUserName.Text.Trim() == "")
            {
                MessageBox.Show("请输入用户名", "提示");
                return;
            }
            if (txtPassword.Text == "")
            {
                MessageBox.Show("请输入密码", "提示");
                return;
            }
            AjaxCallBackSt result;
            try
            {
                result = new Controller().login(txtUserName.Text.Trim(), txtPassword.Text);
            }
            catch
            {
                MessageBox.Show("无法连接服务器，请稍后再试", "提示");
                return;
            }
            // Only status 0 counts as a refusal, and the server's msg is shown as is; any other
            // status proceeds.
            if (result.status == 0)
            {
                MessageBox.Show(result.msg, "提示");
                return;
            }
            MainWin main = new MainWin();
            // The login form is only hidden and never closes, so without this the process would
            // outlive the main window.
            main.FormClosed += delegate { Application.Exit(); };
            main.Show();
            // Hide rather than Close: closing the form given to Application.Run ends the program.
            this.Hide();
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
            this.labUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labUserName
            // 
            this.labUserName.AutoSize = true;
            this.labUserName.Location = new System.Drawing.Point(40, 43);
            this.labUserName.Name = "labUserName";
            this.labUserName.Text = "用户名：";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(110, 40);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 21);
            this.txtUserName.TabIndex = 0;
            // 
            // labPassword
            // 
            this.labPassword.AutoSize = true;
            this.labPassword.Location = new System.Drawing.Point(40, 83);
            this.labPassword.Name = "labPassword";
            this.labPassword.Text = "密  码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 80);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(110, 122);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(180, 30);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登 录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // NewLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 190);
            this.Controls.Add(this.labUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.labPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NewLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "minetor 登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
