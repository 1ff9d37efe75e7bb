// Stand-in for the back office (see Program.cs): the client data handler that the program posts to,
// and the pages that its windows open. Sign-in services are not rebuilt: a shop's access token is
// looked up in the seeded BoShop table, and an unknown one is refused.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace BackOffice;

static class BackOfficeApi
{
    public static void Map(WebApplication app, string signKey)
    {
        app.MapPost("/ajax/ClientTaobaoApi/HandlerClientData.aspx", async (HttpRequest request) =>
        {
            IFormCollection f = await request.ReadFormAsync();
            string sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(signKey + DateTime.Now.ToString("yyyyMMdd")))).ToLower();
            if (f["sign"] != sign)
            {
                return Results.Text("sign error");
            }
            string userid = f["userid"].ToString();
            return Results.Text(f["action"].ToString() switch
            {
                "login" => Login(f["username"].ToString(), f["password"].ToString()),
                "getLoginToken" => NewCode("insert into BoToken(token, userid) values(@p0, @p1)", userid),
                "getLoginSessionCode" => NewCode("insert into BoSessionCode(code, userid, url) values(@p0, @p1, @p2)", userid, f["url"].ToString()),
                "getUserNick" => Nick(userid, "taobao") ?? "未绑定旺旺",
                "checkNickReg" => Count("select count(*) from BoZxReg where nick=@p0", f["nick"].ToString()) > 0 ? "1" : "0",
                "saveSessionKey" => SaveKey("taobao", f["sessionKey_type"] == "1" ? "taobao_goods" : "taobao", f["id"].ToString(), userid, f["sessionKey"].ToString(), f["refresh_token"].ToString()),
                "savePddSessionKey" => SaveKey("pinduoduo", "pinduoduo", "0", userid, f["access_token"].ToString(), f["refresh_token"].ToString()),
                "getUser" => GetUser(userid),
                "upUserPuhuoNum" => UpPuhuoNum(f["username"].ToString()),
                "getProSku" => string.Join("@", Specs(f["goods_Guid"].ToString()).Select(s => s.Key + "-" + string.Join("-", s.Value))),
                "getProSkuPdd" => JsonSerializer.Serialize(Specs(f["goods_Guid"].ToString()).Select(s => new { name = s.Key, values = s.Value })),
                "getImgUrl" => string.Join(",", Db.Rows("select file from GoodsPic where goods_guid=@p0 order by id", f["goods_Guid"].ToString())
                    .Select(r => $"{request.Scheme}://{request.Host}/img/{r["file"]}")),
                "uploadItem" => EtYunUpload(f),
                var action => "unknown action " + action,
            });
        });

        app.MapGet("/pages/index.aspx", (string? token) =>
        {
            var user = Db.Rows("select u.userid, u.username, u.truename from BoToken t join BoUser u on u.userid=t.userid where t.token=@p0", token).FirstOrDefault();
            if (user == null)
            {
                return Page("<p>登录已失效，请重新登录</p>");
            }
            var rows = Db.Rows("select id, puHuoContent, bak2, st, bak1, addTime from PuHuoLog where userid=@p0 order by id desc limit 100", user["userid"])
                .Select(r => "<tr>" + string.Concat(r.Values.Select(v => "<td>" + WebUtility.HtmlEncode(Convert.ToString(v)) + "</td>")) + "</tr>");
            return Page($"<h3>{WebUtility.HtmlEncode(user["truename"]!.ToString())} ({WebUtility.HtmlEncode(user["username"]!.ToString())})</h3>"
                + "<table border=\"1\"><tr><th>编号</th><th>内容</th><th>平台</th><th>状态</th><th>说明</th><th>时间</th></tr>" + string.Concat(rows) + "</table>"
                + "<script>function initData() { location.reload(); }\n"
                + "function gotoUrl(a, b) { location.search = '?token=" + token + "&menu=' + encodeURIComponent(a) + '&page=' + encodeURIComponent(b); }</script>");
        });

        app.MapGet("/index.aspx", (string? param) =>
        {
            object? url = Db.Scalar("select url from BoSessionCode where code=@p0", param);
            return url != null ? Results.Redirect(url.ToString()!) : Page("<h3>后台首页</h3>");
        });

        app.MapGet("/zxreg.aspx", (string? nick, string? userid) => Page(
            $"<form method=\"post\"><p>旺旺：{WebUtility.HtmlEncode(nick)}</p><input type=\"hidden\" name=\"nick\" value=\"{WebUtility.HtmlEncode(nick)}\">"
            + $"<input type=\"hidden\" name=\"userid\" value=\"{WebUtility.HtmlEncode(userid)}\"><button type=\"submit\">注册装修服务</button></form>"));

        app.MapPost("/zxreg.aspx", async (HttpRequest request) =>
        {
            IFormCollection f = await request.ReadFormAsync();
            if (f["nick"] == "" || !int.TryParse(f["userid"], out int userid))
            {
                return Page("<p>注册失败：缺少旺旺或用户</p>");
            }
            Db.Exec("insert ignore into BoZxReg(nick, userid) values(@p0, @p1)", f["nick"].ToString(), userid);
            return Page("<p>注册成功</p>");
        });
    }

    static IResult Page(string body) => Results.Content("<!DOCTYPE html><html><head><meta charset=\"utf-8\"></head><body>" + body + "</body></html>", "text/html; charset=utf-8");

    public static int Count(string sql, params object?[] values) => Convert.ToInt32(Db.Scalar(sql, values));

    static string NewCode(string sql, params object?[] values)
    {
        string code = Guid.NewGuid().ToString("N");
        Db.Exec(sql, new object?[] { code }.Concat(values).ToArray());
        return code;
    }

    static string? Nick(string userid, string type) =>
        (string?)Db.Scalar("select nick from AppSessionKey where userid=@p0 and type=@p1 order by id desc limit 1", userid, type);

    static string Login(string username, string password)
    {
        var user = Db.Rows("select userid, username, userLevel from BoUser where username=@p0 and password=@p1", username, password).FirstOrDefault();
        if (user == null)
        {
            return JsonSerializer.Serialize(new { status = 0, msg = "用户名或密码错误" });
        }
        string userid = user["userid"]!.ToString()!;
        return JsonSerializer.Serialize(new
        {
            status = 1,
            msg = "",
            userid = user["userid"],
            username = user["username"],
            userLevel = user["userLevel"],
            nick = Nick(userid, "taobao") ?? "未绑定旺旺",
            pddNick = Nick(userid, "pinduoduo") ?? "未绑定拼多多",
        });
    }

    /// The shop behind the access token must be known; the key is stored for the user, replacing
    /// the user's key row `id` where one is given.
    static string SaveKey(string platform, string type, string id, string userid, string token, string refreshToken)
    {
        object? nick = Db.Scalar("select nick from BoShop where platform=@p0 and access_token=@p1", platform, token);
        if (nick == null)
        {
            return JsonSerializer.Serialize(new { status = 0, msg = "授权失败：店铺授权无效，请重新登录" });
        }
        if (Db.Exec("update AppSessionKey set sessionKey=@p0, refresh_token=@p1, nick=@p2, addTime=now() where id=@p3 and userid=@p4 and type=@p5", token, refreshToken, nick, id, userid, type) == 0)
        {
            Db.Exec("insert into AppSessionKey(userid, type, sessionKey, refresh_token, nick, addTime) values(@p0, @p1, @p2, @p3, @p4, now())", userid, type, token, refreshToken, nick);
        }
        return JsonSerializer.Serialize(new { status = 1, msg = nick });
    }

    static string GetUser(string userid)
    {
        object? truename = Db.Scalar("select truename from BoUser where userid=@p0", userid);
        return truename == null ? "" : userid + "_" + Nick(userid, "taobao") + "_" + truename;
    }

    static string UpPuhuoNum(string username)
    {
        Db.Exec("update BoUser set puhuoNum=puhuoNum+1 where username=@p0", username);
        return Convert.ToString(Db.Scalar("select puhuoNum from BoUser where username=@p0", username)) ?? "";
    }

    /// The goods' spec names in order, each with its values.
    static List<KeyValuePair<string, List<string>>> Specs(string guid) =>
        Db.Rows("select name, value from GoodsSpec where goods_guid=@p0 order by id", guid)
            .GroupBy(r => r["name"]!.ToString()!)
            .Select(g => new KeyValuePair<string, List<string>>(g.Key, g.Select(r => r["value"]!.ToString()!).ToList()))
            .ToList();

    static string EtYunUpload(IFormCollection f)
    {
        if (Count("select count(*) from Goods where guid=@p0", f["goods_guid"].ToString()) == 0)
        {
            return "商品不存在";
        }
        if (f["cid"] == "")
        {
            return "未指定类目";
        }
        return Stores.Save("etyun", f["username"].ToString(), f["goods_guid"].ToString(), f["cid"].ToString(), Stores.Fields(f));
    }
}
