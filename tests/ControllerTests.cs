using System;
using System.Linq;
using System.IO;
using ClientTaobaoApi;
using ClientTaobaoApi.API;
using ClientTaobaoApi.Controller;
using Xunit;

public class ControllerTests : DbTest
{
    private readonly controller con = new controller();

    [Fact]
    public void Run_LogsOneSingleRunPerGuid_SkippingBlankAndUnparsedGuids()
    {
        // Blank and unparsable entries are skipped, so this list of five entries yields exactly
        // two runs, Dress then Shirt.
        con.run("taobao", "demo", UserId, "add", Dress + ",, not-a-guid ," + Shirt + ",", "", "", "");

        var runs = Runs();
        Assert.Equal(2, runs.Count);
        Assert.Equal("signle", runs[0]["type"]);
        Assert.Equal(Dress, runs[0]["val"]);
        Assert.Equal("单品铺货", runs[0]["puHuoContent"]);
        Assert.Equal("taobao", runs[0]["bak2"]);
        var items = Items(runs[1]["id"]);
        Assert.Single(items);
        Assert.Equal("男士衬衫", items[0]["goodTitle"]);
        // "taobao" uploads nothing, so the run and its item stay in progress.
        Assert.Equal("0", runs[1]["st"]);
        Assert.Equal("0", items[0]["st"]);
    }

    [Fact]
    public void RunGoods_LogsTheCategoryAsOneBatchWithAnItemPerGoods()
    {
        // Category 1001 holds Dress and Cardigan. The batch run is marked "1" at once, while its
        // items stay "0".
        con.runGoods("taobao", "demo", UserId, "addGoods", "", "", "1001", "");

        var runs = Runs();
        Assert.Single(runs);
        Assert.Equal("batch", runs[0]["type"]);
        Assert.Equal("女装类目铺货", runs[0]["puHuoContent"]);
        Assert.Equal("1", runs[0]["st"]);
        var items = Items(runs[0]["id"]);
        Assert.Equal(2, items.Count);
        Assert.Equal(Dress, items[0]["goodId"]);
        Assert.Equal(Cardigan, items[1]["goodId"]);
        Assert.All(items, i => Assert.Equal("0", i["st"]));
    }

    [Fact]
    public void RunReDoGoods_PutsTheRunAndItsItemsBackInProgress()
    {
        con.runGoods("taobao", "demo", UserId, "addGoods", "", "", "1001", "");
        string id = Runs()[0]["id"].ToString();
        // Failing every item first lets the redo show what it puts back in progress.
        SqlDataProvider.executeNonQuery("update PuHuoSubLog set st='-1', bak1='失败'");

        con.runReDoGoods("taobao", "demo", UserId, "reDoAddGoods", "", "", "1001", id);

        Assert.Equal("0", Runs()[0]["st"]);
        Assert.All(Items(id), i => Assert.Equal("", i["bak1"]));
        // A run id that is not a number throws rather than being ignored.
        Assert.Throws<FormatException>(() => con.runReDoGoods("taobao", "demo", UserId, "reDoAddGoods", "", "", "1001", "x"));
    }

    [Fact]
    public void CheckIsSignlePuhuo_IsTrueFromTenRunsInProgress()
    {
        // Nine single runs are still under the limit; the tenth makes the check true. Only user
        // 2's runs count for user 2, and it has none.
        con.run("taobao", "demo", UserId, "add", string.Join(",", new string[9].Select(_ => Dress)), "", "", "");
        Assert.False(con.checkIsSignlePuhuo(UserId));

        con.run("taobao", "demo", UserId, "add", Dress, "", "", "");
        Assert.True(con.checkIsSignlePuhuo(UserId));
        Assert.False(con.checkIsSignlePuhuo(2));
    }

    [Fact]
    public void ResetPuhuoLog_FailsARunLeftInProgress_SoTheChecksLetTheUserGoOn()
    {
        Assert.False(con.checkIsBatchPuhuo(UserId));
        con.runGoods("taobao", "demo", UserId, "addGoods", "", "", "1001", "");
        string id = Runs()[0]["id"].ToString();
        // The redo puts the batch back in progress, so the check turns true again.
        con.runReDoGoods("taobao", "demo", UserId, "reDoAddGoods", "", "", "1001", id);
        Assert.True(con.checkIsBatchPuhuo(UserId));

        // The reset fails the run and every item still open. The checks then stop blocking.
        con.resetPuhuoLog(UserId);

        Assert.False(con.checkIsBatchPuhuo(UserId));
        Assert.Equal("-1", Runs()[0]["st"]);
        Assert.Equal("上传失败,请重铺", Items(id)[0]["bak1"]);
        Assert.Equal("-1", Items(id)[1]["st"]);
    }

    [Fact]
    public void WriteLog_CreatesTheMissingLogFolder()
    {
        // Deleting the folder makes writeLog create it itself.
        string folder = AppDomain.CurrentDomain.BaseDirectory + "log/";
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }

        Log.writeLog("铺货开始");

        string text = File.ReadAllText(Directory.GetFiles(folder)[0]);
        Assert.StartsWith("铺货开始  time:", text);
    }

    [Fact]
    public void FileHelp_ReadsChecksAndDeletesAFile()
    {
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });

        Assert.Equal(new byte[] { 1, 2, 3 }, fileHelp.ReadFile(path));
        Assert.True(fileHelp.filePathExists(path));
        fileHelp.DeleteFile(path);
        Assert.False(fileHelp.filePathExists(path));
        // Deleting a file that is already gone must not throw.
        fileHelp.DeleteFile(path);
    }
}
