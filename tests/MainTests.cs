using System.Linq;
using ClientTaobaoApi.Controller;
using Product;
using Product.Code;
using Xunit;

/// <summary>
/// The other version's main window (on the EO.WebBrowser stand-in) as its page calls it.
/// </summary>
public class MainTests : DbTest
{
    private readonly Main main;

    public MainTests()
    {
        // Main is built only after a real login, because that login sets the owner "demo" the
        // upload carries.
        Assert.Equal(1, new Controller().login("demo", "demo123").status);
        main = Ui.Run(() => new Main());
    }

    [Fact]
    public void SubmitPuHuo_AddEtYun_StoresTheRunDone()
    {
        Assert.Equal("1", main.SubmitPuHuo("etyun", "add", Shirt, "50011", "", ""));

        Assert.Equal("1", Runs().Single()["st"]);
        Assert.Equal("demo", StoreItems("etyun").Single()["owner"]);
    }

    [Fact]
    public void SubmitPuHuo_Add_IsRefusedAtTenSingleRunsInProgress()
    {
        // At ten single runs in progress, SubmitPuHuo answers "-1" and logs no eleventh run.
        new controller().run("taobao", "demo", UserId, "add", string.Join(",", Enumerable.Repeat(Dress, 10)), "", "", "");

        Assert.Equal("-1", main.SubmitPuHuo("etyun", "add", Shirt, "50011", "", ""));
        Assert.Equal(10, Runs().Count);
    }
}
