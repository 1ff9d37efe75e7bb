/*
 * Runs each store engine (controller, WxController, PddController) and reads back what it wrote:
 * runs in PuHuoLog, items in PuHuoSubLog, stored goods per store, and the user's upload counter.
 * Most tests follow one order: run for one good, runGoods for a batch, FailItems to mark
 * everything failed, then runReDoGoods once for the whole batch and once for a single item. Status
 * "1" means done and "-1" means failed. The tests expect "-2" when a run ends with some items
 * failed.
 */
using System;
using System.IO;
using System.Linq;
using ClientTaobaoApi.API;
using ClientTaobaoApi.Controller;
using ClientTaobaoApi.PinDuoDuoAPI;
using ClientTaobaoApi.WxAPI;
using Xunit;

/// <summary>
/// The three engines against the stand-in servers (stubs/start.sh).
/// </summary>
public class StoreTests : DbTest
{
    /// <summary>
    /// Stores a pinduoduo session key for user 1, and its nick becomes the owner of stored items.
    /// Without it the Pdd engine refuses with the token message.
    /// </summary>
    private static void StorePddKey()
    {
        SqlDataProvider.executeNonQuery("insert into AppSessionKey(userid, type, sessionKey, nick, addTime) values(1, 'pinduoduo', 'pdd-token-demo', '张三的拼多多小店', now())");
    }

    /// <summary>
    /// A run of another user whose id is the item's: redoing the item leaves it as it is.
    /// </summary>
    private static string OtherRunAt(object itemId)
    {
        // The returned id string is what runReDoGoods takes as its last argument for
        // reDoAddSubGoods.
        SqlDataProvider.executeNonQuery("insert ignore into PuHuoLog(id, userid, type, st) values(@p0, 2, 'signle', '1')", itemId);
        return itemId.ToString();
    }

    private static void FailItems()
    {
        // Two statements in one command mark every run and item failed, so the redo calls that
        // follow have work to do.
        SqlDataProvider.executeNonQuery("update PuHuoLog set st='-1'; update PuHuoSubLog set st='-1'");
    }

    [Fact]
    public void EtYun_RunRunGoodsAndRedo_UploadThroughTheBackOffice()
    {
        var con = new controller();
        con.run("etyun", "demo", UserId, "add", Shirt, "50011", "", "");
        var single = Runs()[0];
        Assert.Equal("1", single["st"]);
        Assert.Equal("success", Items(single["id"])[0]["bak1"]);
        Assert.Equal(UserId + "_3_66_etyun", Items(single["id"])[0]["bak2"]);

        // With an empty good list and group "1001", this batch stores Dress and Cardigan after the
        // Shirt from the single run above.
        con.runGoods("etyun", "demo", UserId, "addGoods", "", "50011", "1001", "");
        var batch = Runs()[1];
        Assert.Equal("1", batch["st"]);
        Assert.All(Items(batch["id"]), i => Assert.Equal("1", i["st"]));
        // Order follows insertion: the single run's good first, then the batch.
        Assert.Equal(new[] { Shirt, Dress, Cardigan }, StoreItems("etyun").Select(i => i["proid"]));
        Assert.Equal("demo", StoreItems("etyun")[0]["owner"]);

        FailItems();
        con.runReDoGoods("etyun", "demo", UserId, "reDoAddGoods", "", "50011", "1001", batch["id"].ToString());
        // The item is redone by its own id. OtherRunAt plants a user-2 run under that id.
        con.runReDoGoods("etyun", "demo", UserId, "reDoAddSubGoods", "", "50011", "", OtherRunAt(Items(single["id"])[0]["id"]));
        Assert.All(Runs(), r => Assert.Equal("1", r["st"]));
        Assert.All(Items(batch["id"]).Concat(Items(single["id"])), i => Assert.Equal("1", i["st"]));
        // Stored rows are added, not replaced: 3 before the redos, plus 2 from the batch redo and
        // 1 from the item redo, gives 6.
        Assert.Equal(6, StoreItems("etyun").Count);
        // count(*) comes back as a long, hence 6L.
        Assert.Equal(6L, SqlDataProvider.executeScalar("select count(*) from PuhuoErrLog where platform='EtYun' and reply='success'"));
    }

    [Fact]
    public void Wx_RunSendsSpecPairsAndPictures_AndCountsTheUpload()
    {
        // From the category argument "121_0" the stored catid is "121", the part before the
        // underscore.
        new WxController().run("wx", "demo", UserId, "add", Dress, "121_0", "", "");

        Assert.Equal("1", Runs()[0]["st"]);
        Assert.Equal(UserId + "_1_88_wx", Items(Runs()[0]["id"])[0]["bak2"]);
        var item = StoreItems("wx").Single();
        Assert.Equal("碎花连衣裙", item["title"]);
        Assert.Equal("121", item["catid"]);
        Assert.Equal("张三", Field(item, "truename"));
        Assert.Equal("颜色", Field(item, "n1"));
        // The two colour values of one spec are joined with "-".
        Assert.Equal("红色-蓝色", Field(item, "v1"));
        Assert.Equal("尺码", Field(item, "n2"));
        Assert.Equal("M", Field(item, "v2"));
        // thumb is a data URI. The prefix is cut off and the rest is base64-decoded.
        byte[] picture = Convert.FromBase64String(Field(item, "thumb").Substring("data:image/jpg;base64,".Length));
        // 0x89 is the first byte of the PNG file signature.
        Assert.Equal(0x89, picture[0]);
        using (var image = System.Drawing.Image.FromStream(new MemoryStream(picture)))
        {
            Assert.Equal(System.Drawing.Image.FromFile("../../../../stubs/BackOffice/img/dress.png").Size, image.Size);
        }
        Assert.NotEqual("", Field(item, "thumb1"));
        // Only one extra picture is sent, so thumb2 is absent and Field gives null.
        Assert.Null(Field(item, "thumb2"));
        Assert.Equal(1, SqlDataProvider.executeScalar("select puhuoNum from BoUser where userid=1"));
    }

    [Fact]
    public void Wx_RunGoodsAndRedo_EndDone()
    {
        var wx = new WxController();
        wx.run("wx", "demo", UserId, "add", Shirt, "122", "", "");
        wx.runGoods("wx", "demo", UserId, "addGoods", "", "122", "1001", "");
        var single = Runs()[0];
        var batch = Runs()[1];
        Assert.Equal("1", batch["st"]);
        Assert.Equal(3, StoreItems("wx").Count);

        FailItems();
        wx.runReDoGoods("wx", "demo", UserId, "reDoAddGoods", "", "122", "1001", batch["id"].ToString());
        // The store name is empty here, yet the item redo is expected to end done.
        wx.runReDoGoods("", "demo", UserId, "reDoAddSubGoods", "", "122", "", OtherRunAt(Items(single["id"])[0]["id"]));

        Assert.All(Runs(), r => Assert.Equal("1", r["st"]));
        Assert.All(Items(batch["id"]).Concat(Items(single["id"])), i => Assert.Equal("1", i["st"]));
        // The second batch item's bak2 ends in "_dsld", not "_wx".
        Assert.Equal(UserId + "_2_88_dsld", Items(batch["id"])[1]["bak2"]);
        Assert.Equal(6, SqlDataProvider.executeScalar("select puhuoNum from BoUser where userid=1"));
    }

    [Fact]
    public void Wx_AnItemWithoutACategory_FailsWithTheStoresReason()
    {
        // An empty category makes the store refuse. Its reason is copied into both the run's and
        // the item's bak1, and the counter stays 0.
        new WxController().run("wx", "demo", UserId, "add", Dress, "", "", "");

        Assert.Equal("-1", Runs()[0]["st"]);
        Assert.Equal("请选择正确的商品分类", Runs()[0]["bak1"]);
        Assert.Equal("请选择正确的商品分类", Items(Runs()[0]["id"])[0]["bak1"]);
        Assert.Equal(0, SqlDataProvider.executeScalar("select puhuoNum from BoUser where userid=1"));
    }

    [Fact]
    public void Pdd_RunRunGoodsAndRedo_UploadWithTheStoredKey()
    {
        StorePddKey();
        var pdd = new PddController();
        // For one good, "12,34_1_80" is expected to store catid "1234" and percent "80".
        pdd.run("pinduoduo", "demo", UserId, "add", Dress, "12,34_1_80", "", "");
        var item = StoreItems("pinduoduo").Single();
        Assert.Equal("张三的拼多多小店", item["owner"]);
        Assert.Equal("1234", item["catid"]);
        Assert.Equal("80", Field(item, "percent"));
        // content holds the first picture URL, and thumb1 holds the second.
        Assert.Equal("http://localhost/img/dress.png", Field(item, "content"));
        Assert.Equal("http://localhost/img/dress2.png", Field(item, "thumb1"));
        // Reparsing and writing compactly makes the comparison ignore whitespace in the stored
        // JSON.
        Assert.Equal("[{\"name\":\"颜色\",\"values\":[\"红色\",\"蓝色\"]},{\"name\":\"尺码\",\"values\":[\"M\"]}]", Newtonsoft.Json.Linq.JArray.Parse(Field(item, "skuJson")).ToString(Newtonsoft.Json.Formatting.None));

        // In a batch, the comma list before the first underscore gives one category per good, in
        // order: 11 for Dress and 22 for Shirt.
        pdd.runGoods("pinduoduo", "demo", UserId, "addGoods", Dress + "," + Shirt, "11,22_1_80", "1001", "");
        var batch = Runs()[1];
        Assert.Equal(new[] { "1234", "11", "22" }, StoreItems("pinduoduo").Select(i => i["catid"]));

        FailItems();
        pdd.runReDoGoods("pinduoduo", "demo", UserId, "reDoAddGoods", "", "33_1_80", "1001", batch["id"].ToString());
        pdd.runReDoGoods("pinduoduo", "demo", UserId, "reDoAddSubGoods", "", "33_1_80", "", OtherRunAt(Items(Runs()[0]["id"])[0]["id"]));

        Assert.All(Runs(), r => Assert.Equal("1", r["st"]));
        Assert.All(Items(batch["id"]), i => Assert.Equal("1", i["st"]));
        Assert.Equal(6, StoreItems("pinduoduo").Count);
        Assert.Equal(6, SqlDataProvider.executeScalar("select puhuoNum from BoUser where userid=1"));
    }

    /// <summary>
    /// The store does not answer while a run is redone: its item fails, and so does the run, which
    /// no longer stays in progress.
    /// </summary>
    [Fact]
    public void Redo_WhileTheStoreIsDown_EndsPartlyFailed()
    {
        StorePddKey();
        new controller().run("etyun", "demo", UserId, "add", Shirt, "50011", "", "");
        new WxController().run("wx", "demo", UserId, "add", Shirt, "122", "", "");
        new PddController().run("pinduoduo", "demo", UserId, "add", Dress, "12_1_80", "", "");
        FailItems();
        // The three endpoints are static. They are saved here and restored in finally so that
        // later tests reach working servers.
        string backOffice = config.baseHost, wx = WxController.wxUrl, pdd = PddController.pddUrl;
        try
        {
            config.baseHost = "http://localhost:9";
            new controller().runReDoGoods("etyun", "demo", UserId, "reDoAddGoods", "", "50011", "", Runs()[0]["id"].ToString());
            // The back office is restored before the Wx redo, so only the Wx address fails in that
            // step.
            config.baseHost = backOffice;
            WxController.wxUrl = "localhost:9";
            new WxController().runReDoGoods("wx", "demo", UserId, "reDoAddGoods", "", "122", "", Runs()[1]["id"].ToString());
            PddController.pddUrl = "http://localhost:9";
            new PddController().runReDoGoods("pinduoduo", "demo", UserId, "reDoAddSubGoods", "", "12_1_80", "", Items(Runs()[2]["id"])[0]["id"].ToString());
        }
        finally
        {
            config.baseHost = backOffice;
            WxController.wxUrl = wx;
            PddController.pddUrl = pdd;
        }

        // Each redo ends "-2" instead of staying in progress, and its item carries the retry
        // message.
        Assert.Equal(new[] { "-2", "-2", "-2" }, Runs().Select(r => r["st"]));
        Assert.All(Runs(), r => Assert.Equal("上传失败,请重铺", Items(r["id"])[0]["bak1"]));
    }

    [Fact]
    public void Pdd_Refusals_LeaveTheItemFailedWithTheReason()
    {
        var pdd = new PddController();
        pdd.run("pinduoduo", "demo", UserId, "add", Dress, "12_1_80", "", "");
        Assert.Equal("-1", Runs()[0]["st"]);
        Assert.Equal("access_token 无效，请重新授权拼多多店铺", Items(Runs()[0]["id"])[0]["bak1"]);

        StorePddKey();
        // "11," leaves the second good without a category. Only that item fails, and the run ends
        // "-2".
        pdd.runGoods("pinduoduo", "demo", UserId, "addGoods", Dress + "," + Shirt, "11,_1_80", "1001", "");
        var items = Items(Runs()[1]["id"]);
        Assert.Equal("-2", Runs()[1]["st"]);
        Assert.Equal("1", items[0]["st"]);
        Assert.Equal("-1", items[1]["st"]);
        Assert.Equal("该商品未指定拼多多类目", items[1]["bak1"]);

        // One category for two goods: the run fails before any item is logged.
        pdd.runGoods("pinduoduo", "demo", UserId, "addGoods", Dress + "," + Shirt, "11_1_80", "1001", "");
        Assert.Equal("-1", Runs()[2]["st"]);
        Assert.Empty(Items(Runs()[2]["id"]));
    }

    [Fact]
    public void WxClassList_ReadsTheStoresCategories()
    {
        var classes = WxController.ClassList();

        // itemid is nullable, hence int?.
        Assert.Equal(new int?[] { 12, 13 }, classes.Select(c => c.itemid));
        Assert.Equal(new[] { "女装", "男装" }, classes[0].sonItem.Select(s => s.itemname));
    }

    [Fact]
    public void PostAddWithLog_AppendsToTheDaysLog()
    {
        // Log files are written per day under Log beside the assembly. Deleting first means the
        // checks see only this test's lines.
        string file = Path.Combine(PddController.AssemblyDirectory, "Log/PinDuoDuoApi" + DateTime.Today.ToString("yyyyMMdd") + ".Log");
        File.Delete(file);

        // The result text passed in is returned as it is.
        Assert.Equal("success", PddController.PostAddWithLog(UserId, "http://x/app/Puhuo", "title=a", "success"));
        PddController.PostAddWithLog(UserId, "http://x/app/Puhuo", "title=b", "fail");

        string log = File.ReadAllText(file);
        // The expected line keeps "UsesrID", the full-width commas and the CRLF breaks exactly as
        // they are written.
        Assert.Contains("UsesrID:1，Url：http://x/app/Puhuo，\r\nParam：title=a\r\nResult:success", log);
        Assert.Contains("Result:fail", log);
    }

    [Fact]
    public void SaveFile_StoresAPictureFromTheBackOffice()
    {
        string path = Path.GetTempFileName();

        // saveFile reports success as a bool. On failure, Err holds a message that includes the
        // 404 status.
        Assert.True(fileHelp.saveFile("http://localhost/img/shirt.png", path));
        Assert.Equal(File.ReadAllBytes("../../../../stubs/BackOffice/img/shirt.png"), File.ReadAllBytes(path));
        Assert.False(fileHelp.saveFile("http://localhost/img/none.png", path));
        Assert.Contains("404", fileHelp.Err);
    }
}
