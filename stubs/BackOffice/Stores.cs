// Stand-in for the two stores the client uploads to (see Program.cs): the WeChat micro store
// (https://shop.example/app/...) and the Pinduoduo upload API (http://api.pdd-upload.example/app/Puhuo).
// Each checks the item as the client sends it and stores it in StoreItem.
using System.Text.Json;

namespace BackOffice;

static class Stores
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/app/puhuo.php", async (HttpRequest request) =>
        {
            var f = Fields(await request.ReadFormAsync());
            if (Get(f, "title") == "")
            {
                return "商品标题不能为空";
            }
            if (!int.TryParse(Get(f, "catid"), out int catid) || BackOfficeApi.Count("select count(*) from WxClass where itemid=@p0", catid) == 0)
            {
                return "请选择正确的商品分类";
            }
            foreach (string key in f.Keys.Where(k => k.StartsWith("thumb") && f[k] != "").ToList())
            {
                int comma = f[key].IndexOf(',');
                if (!f[key].StartsWith("data:image/") || comma < 0 || !Convert.TryFromBase64String(f[key][(comma + 1)..], new byte[f[key].Length], out _))
                {
                    return "商品图片格式错误";
                }
            }
            return Save("wx", Get(f, "username"), Get(f, "proid"), catid.ToString(), f);
        });

        app.MapPost("/app/indexget.php", async (HttpRequest request) =>
        {
            var f = await request.ReadFormAsync();
            if (f["action"] != "getclassbycatid")
            {
                return Results.Text("[]");
            }
            var classes = Db.Rows("select itemid, itemname, parentid from WxClass order by itemid");
            return Results.Text(JsonSerializer.Serialize(classes.Where(c => Convert.ToInt32(c["parentid"]) == 0).Select(c => new
            {
                itemid = c["itemid"],
                itemname = c["itemname"],
                sonItem = classes.Where(s => Equals(s["parentid"], c["itemid"])).Select(s => new { itemid = s["itemid"], itemname = s["itemname"] }),
            })));
        });

        app.MapPost("/app/Puhuo", async (HttpRequest request) =>
        {
            var f = Fields(await request.ReadFormAsync());
            object? nick = Db.Scalar("select nick from BoShop where platform='pinduoduo' and access_token=@p0", Get(f, "access_token"));
            if (nick == null)
            {
                return "access_token 无效，请重新授权拼多多店铺";
            }
            if (Get(f, "catid") == "")
            {
                return "未指定拼多多类目";
            }
            try
            {
                JsonDocument.Parse(Get(f, "skuJson")).Dispose();
            }
            catch (JsonException)
            {
                return "商品规格格式错误";
            }
            return Save("pinduoduo", nick.ToString()!, Get(f, "proid"), Get(f, "catid"), f);
        });
    }

    public static Dictionary<string, string> Fields(IFormCollection form) => form.ToDictionary(p => p.Key, p => p.Value.ToString());

    static string Get(Dictionary<string, string> f, string key) => f.TryGetValue(key, out string? v) ? v : "";

    /// Stores the item with every field it came with, and answers as the stores do.
    public static string Save(string store, string owner, string proid, string catid, Dictionary<string, string> f)
    {
        Db.Exec("insert into StoreItem(store, owner, proid, title, catid, form, addTime) values(@p0, @p1, @p2, @p3, @p4, @p5, now())",
            store, owner, proid, Get(f, "title"), catid, JsonSerializer.Serialize(f));
        return "success";
    }
}
