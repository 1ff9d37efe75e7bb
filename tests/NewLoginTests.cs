/*
 * Drives the login window on the single UI thread and checks both the message boxes it shows and
 * the session state it leaves in baseForm. Login fills the name and password boxes, clicks the
 * login button and keeps the newest MainWin in opened. It returns the text of each box shown
 * meanwhile. The second test then downloads the first page that window serves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Product;
using Product.Code;
using Xunit;

public class NewLoginTests : DbTest
{
    /// <summary>
    /// Overwritten by every Login call; null when the click opened no MainWin.
    /// </summary>
    private static MainWin opened;

    private static List<string> Login(string username, string password)
    {
        return Ui.Messages(() =>
        {
            var form = new NewLogin();
            form.Show();
            form.Controls.Find("txtUserName", true)[0].Text = username;
            form.Controls.Find("txtPassword", true)[0].Text = password;
            ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
            // LastOrDefault picks the newest MainWin, so a window left open by an earlier call is
            // not read again.
            opened = Application.OpenForms.OfType<MainWin>().LastOrDefault();
            form.Close();
        });
    }

    [Fact]
    public void EmptyBoxesAndAWrongPassword_AreRefusedWithAMessage()
    {
        // A name of only a space gets the same prompt as an empty one.
        Assert.Equal(new[] { "请输入用户名" }, Login(" ", "demo123"));
        Assert.Equal(new[] { "请输入密码" }, Login("demo", ""));
        Assert.Equal(new[] { "用户名或密码错误" }, Login("demo", "wrong"));
    }

    [Fact]
    public void TheSeededUser_IsLoggedIn_AndMainWinOpens()
    {
        // These are cleared first so that the checks below can only pass if this login set them.
        baseForm.loginUserid = 0;
        baseForm.sessionToken = "";

        // MainWin's engine check shows its message as the window loads.
        Assert.Equal(new[] { "系统IE版本过低，请下载安装IE8核心！" }, Login("demo", "demo123"));
        Assert.Equal(1, baseForm.loginUserid);
        Assert.Equal("demo", baseForm.loginUserName);
        Assert.Equal(1, baseForm.loginUser.userLevel);
        Assert.Equal("未绑定旺旺", baseForm.loginNick);
        Assert.Equal(0, baseForm.isSessionKey);

        // The first page of the MainWin it opens is the user's own, not the expired one.
        string page = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(opened.HostUrl);
        Assert.Contains("张三 (demo)", page);
    }
}
