using System.Linq;
using System.Windows.Forms;
using ClientTaobaoApi.API;
using Product;
using Product.Code;
using Xunit;

/// <summary>
/// MainWin's public methods as the back office page calls them, after a login as NewLogin does.
/// </summary>
public class MainWinTests : DbTest
{
    private readonly MainWin win;

    public MainWinTests()
    {
        Assert.Equal(1, new Controller().login("demo", "demo123").status);
        win = Ui.Run(() => new MainWin());
    }

    private string Label(string name)
    {
        // The lookup goes through Ui.Run, so it runs on the UI thread that owns the window.
        return Ui.Run(() => win.Controls.Find(name, true)[0].Text);
    }

    private static void WaitForRunDone()
    {
        // SubmitPuHuo returns before the upload ends. This waits until the run and its first item
        // have left "0", then requires success.
        Ui.WaitUntil(() => Runs().Count == 1 && (string)Runs()[0]["st"] != "0" && (string)Items(Runs()[0]["id"])[0]["st"] != "0");
        Assert.Equal("1", Runs()[0]["st"]);
    }

    [Fact]
    public void SubmitPuHuo_AddEtYun_EndsDone()
    {
        Assert.Equal("1", win.SubmitPuHuo("etyun", "add", Shirt, "50011", "", ""));
        WaitForRunDone();
        Assert.Equal("demo", StoreItems("etyun").Single()["owner"]);
    }

    [Fact]
    public void SubmitPuHuo_AddGoods_IsRefusedWhileABatchIsInProgress()
    {
        // An open batch makes addGoods answer "0" and log nothing. This differs from the "-1" for
        // too many single runs.
        SqlDataProvider.executeNonQuery("insert into PuHuoLog(userid, type, st) values(1, 'batch', '0')");

        Assert.Equal("0", win.SubmitPuHuo("etyun", "addGoods", "", "50011", "1001", ""));
        Assert.Single(Runs());
    }

    [Fact]
    public void SubmitPuHuoWX_Add_EndsDone()
    {
        Assert.Equal("1", win.SubmitPuHuoWX("wx", "add", Cardigan, "121", "", ""));
        WaitForRunDone();
        Assert.Equal(Cardigan, StoreItems("wx").Single()["proid"]);
    }

    [Fact]
    public void PddLoginCallBack_StoresTheKey_SoThatSubmitPuHuoPddUploads()
    {
        // The nick shown is the shop's name the token maps to, not the token itself.
        Assert.Equal(new[] { "授权成功！" }, Ui.Messages(() => win.pdd_loginCallBack("pdd-token-demo", "pdd-refresh")));
        Assert.Equal("pdd-token-demo", SqlDataProvider.getAppSessionKey(UserId, "pinduoduo"));
        Assert.Equal("张三的拼多多小店", Label("labPddUserName"));

        Assert.Equal("1", win.SubmitPuHuoPdd("pinduoduo", "add", Dress, "12_1_80", "", ""));
        WaitForRunDone();
        // The upload counter is raised after the run ends, so it is waited for as well.
        Ui.WaitUntil(() => (int)SqlDataProvider.executeScalar("select puhuoNum from BoUser where userid=1") == 1);
        Assert.Equal("张三的拼多多小店", StoreItems("pinduoduo").Single()["owner"]);
    }

    [Fact]
    public void LoginCallBack_StoresTheTaobaoKeyAndShowsTheNick()
    {
        // The label is fetched before the callback because the engine check closes the window.
        Control label = Ui.Run(() => win.Controls.Find("labUserName", true)[0]);

        var messages = Ui.Messages(() => win.loginCallBack(0, "tb-token-demo", "tb-refresh", 0));

        // Mono's WebBrowser is below version 8: the engine check then closes the window.
        Assert.Equal(new[] { "授权成功！", "系统IE版本过低，请下载安装IE8核心！" }, messages);
        Assert.Equal("tb-token-demo", SqlDataProvider.getAppSessionKey(UserId, "taobao"));
        Assert.Equal("张三的淘宝小店", baseForm.loginNick);
        Assert.Equal("张三的淘宝小店", label.Text);
    }

    [Fact]
    public void LoginCallBacks_WithAnUnknownToken_StoreNothing()
    {
        // An unknown token stores no key for either store, and getAppSessionKey then gives "".
        Assert.Equal(new[] { "授权失败：店铺授权无效，请重新登录" }, Ui.Messages(() => win.loginCallBack(0, "no-such-token", "", 0)));
        Assert.Equal(new[] { "授权失败：店铺授权无效，请重新登录" }, Ui.Messages(() => win.pdd_loginCallBack("no-such-token", "")));
        Assert.Equal("", SqlDataProvider.getAppSessionKey(UserId, "taobao"));
        Assert.Equal("", SqlDataProvider.getAppSessionKey(UserId, "pinduoduo"));
    }

    [Fact]
    public void OpenZhuangXiu_NeedsABoundNick_ThenItsRegistration()
    {
        // Without a bound nick, only the message shows and no registration form opens.
        Assert.Equal(new[] { "请先在软件里授权店铺旺旺" }, Ui.Messages(() => win.openZhuangXiu("")));

        SqlDataProvider.executeNonQuery("insert into AppSessionKey(userid, type, sessionKey, nick, addTime) values(1, 'taobao', 'tb-token-demo', '张三的淘宝小店', now())");
        Assert.Empty(Ui.Messages(() => win.openZhuangXiu("")));
        ShowZxReg reg = Ui.Run(() => Application.OpenForms.OfType<ShowZxReg>().Single());
        // The nick is sent UTF-8 percent-encoded.
        Assert.Equal("http://localhost/zxreg.aspx?nick=%E5%BC%A0%E4%B8%89%E7%9A%84%E6%B7%98%E5%AE%9D%E5%B0%8F%E5%BA%97&userid=1", reg.appUrl);
        // Closing inside Ui.Messages catches any dialog the close raises.
        Ui.Messages(reg.Close);

        SqlDataProvider.executeNonQuery("insert into BoZxReg(nick, userid) values('张三的淘宝小店', 1)");
        // Once the nick is registered, no form is shown; the launch is tried and fails here with
        // this message.
        Assert.Equal(new[] { "装修程序启动失败，请重新安装升级" }, Ui.Messages(() => win.openZhuangXiu("")));
    }
}
