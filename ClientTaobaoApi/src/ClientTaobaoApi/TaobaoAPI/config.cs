namespace ClientTaobaoApi.TaobaoAPI
{
    /// <summary>
    /// 淘宝开放平台应用配置
    /// </summary>
    public class config
    {
        public static string Client_Id = "YOUR_TAOBAO_APP_KEY";
        public static string Redirect_Uri = API.config.baseHost + "/taobao/callback.aspx";
    }
}
