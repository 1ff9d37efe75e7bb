namespace ClientPinDuoDuoApi.API
{
    /// <summary>
    /// 拼多多开放平台应用配置
    /// </summary>
    public class config
    {
        public static string Client_Id = "YOUR_PDD_APP_KEY";
        public static string Redirect_Uri = ClientTaobaoApi.API.config.baseHost + "/pdd/callback.aspx";
    }
}
