/*
 * JSON helpers over Newtonsoft.Json. Two of them convert between text, objects and JObject;
 * SendInfoToWebAPI sends a JToken through HttpHelper.Send and parses the reply.
 */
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
            // The body is sent without indentation; a null data throws here, before any request is
            // made.
            string answer = HttpHelper.Send(method, url, data.ToString(Formatting.None));
            try
            {
                // A reply that is an array or a scalar also fails parsing and yields null.
                return answer == null ? null : JObject.Parse(answer);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
