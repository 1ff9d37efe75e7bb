using System.Web;
using ClientTaobaoApi.API;
using ClientTaobaoApi.Inc;

namespace ClientTaobaoApi.EtYunAPI
{
    /// <summary>
    /// EtYun 铺货：由后台上传商品
    /// </summary>
    public class UploadItem
    {
        /// <summary>
        /// 返回后台的回复，"success" 为成功，否则为失败原因
        /// </summary>
        public static string uploadItem(string goods_guid, string title, int userid, string username, string cid)
        {
            CollectHelper helper = new CollectHelper();
            string url = config.baseHost + "/ajax/ClientTaobaoApi/HandlerClientData.aspx";
            string postData = "action=uploadItem&goods_guid=" + HttpUtility.UrlEncode(goods_guid) + "&title=" + HttpUtility.UrlEncode(title) + "&userid=" + userid + "&username=" + HttpUtility.UrlEncode(username) + "&cid=" + HttpUtility.UrlEncode(cid) + "&sign=" + config.getSign();
            string result = helper.CollectHtml(url, postData, CollectHelper.Method.POST, CollectHelper.HtmlEncoding.UTF8, CollectHelper.HtmlEncoding.UTF8);
            SqlDataProvider.LogPuhuoErr("EtYun", userid, goods_guid, title, result);
            return result;
        }
    }
}
