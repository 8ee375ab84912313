using System;
using System.Net.Http;
using System.Text;

namespace DORDEBEX_Common.Tools
{
    public class HttpHelper
    {
        internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// POST json,返回应答内容;调用失败返回null
        /// </summary>
        public static string PostByPara(string url, string json)
        {
            try
            {
                var response = Client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
