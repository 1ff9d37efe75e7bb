using Newtonsoft.Json;

namespace ClientTaobaoApi.Inc
{
    /// <summary>
    /// JSON 序列化帮助类
    /// </summary>
    public class JsonHelper
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
