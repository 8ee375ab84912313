using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DORDEBEX_Common.Tools
{
    public class WebApiHelper
    {
        public static T ParseFromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static JObject GetJson(object obj)
        {
            return JObject.FromObject(obj);
        }

        /// <summary>
        /// 以method发送data到url,返回应答对象;失败返回null。调用方token传空,不发送
        /// </summary>
        public static JObject SendInfoToWebAPI(string url, string token, string method, JToken data)
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), url)
                {
                    Content = new StringContent(data.ToString(Formatting.None), Encoding.UTF8, "application/json")
                };
                var response = HttpHelper.Client.SendAsync(request).GetAwaiter().GetResult();
                response.EnsureSuccessStatusCode();
                return JObject.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
