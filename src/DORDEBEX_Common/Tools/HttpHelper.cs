/*
 * Sends a JSON body through one shared HttpClient and blocks until the reply text is read;
 * PostByPara is Send with a fixed POST. Any failure comes back as null, whether a 30-second
 * timeout, a network error or a non-success status.
 */
using System;
using System.Net.Http;
using System.Text;

namespace DORDEBEX_Common.Tools
{
    public class HttpHelper
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// POST json,返回应答内容;调用失败返回null
        /// </summary>
        public static string PostByPara(string url, string json)
        {
            return Send("POST", url, json);
        }

        /// <summary>
        /// 以method发送json,返回应答内容;调用失败返回null
        /// </summary>
        internal static string Send(string method, string url, string json)
        {
            try
            {
                // The method is upper-cased, so "post" and "POST" send the same verb.
                var request = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), url)
                {
                    Content = new StringContent(json, Encoding.UTF8, "application/json")
                };
                var response = Client.SendAsync(request).GetAwaiter().GetResult();
                // A non-success status code throws here and ends in the catch.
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
