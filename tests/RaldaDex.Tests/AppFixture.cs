/*
 * An xUnit fixture that builds and starts the web app once for every test in the app collection
 * and gives tests ways to reach it. Post sends a JSON request and parses the reply, Status returns
 * only the status code, and Db runs database work through a fresh VOLContext. InitializeAsync must
 * finish before Post or Status is called, because it creates the client. Parallel test runs are
 * turned off for the assembly, so tests sharing this app and database run one at a time.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DORDEBEX_Core.EFDbContext;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaldaDex.Tests
{
    /// <summary>
    /// The app as Program builds it, on a free loopback port, over the database of setup-db.sh.
    /// </summary>
    public class AppFixture : IAsyncLifetime
    {
        public WebApplication App { get; private set; }
        private HttpClient _client;

        public async Task InitializeAsync()
        {
            App = Program.CreateApp(new[] { "--urls=http://127.0.0.1:0" });
            await App.StartAsync();
            // Port 0 let the OS pick a free port, so the bound address can only be read from
            // App.Urls after StartAsync.
            _client = new HttpClient { BaseAddress = new Uri(App.Urls.First()) };
        }

        /// <summary>
        /// Stopping the app is the only teardown, and the client is not disposed here.
        /// </summary>
        public Task DisposeAsync() => App.StopAsync();

        public async Task<JToken> Post(string path, object body = null, string token = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, path)
            {
                Content = new StringContent(body == null ? "" : JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            // Without a token, no Authorization header is sent.
            if (token != null) request.Headers.Add("Authorization", "Bearer " + token);
            var response = await _client.SendAsync(request);
            // A non-success status throws here, so callers only see parsed bodies from 2xx
            // replies.
            response.EnsureSuccessStatusCode();
            string text = await response.Content.ReadAsStringAsync();
            // An empty or non-JSON reply makes JToken.Parse throw.
            return JToken.Parse(text);
        }

        public async Task<int> Status(string path)
        {
            // Unlike Post, this checks no status, so error codes come back as plain numbers.
            return (int)(await _client.PostAsync(path, new StringContent(""))).StatusCode;
        }

        /// <summary>
        /// Reads or writes the database through a context of its own, as the back end's own code does.
        /// </summary>
        public static T Db<T>(Func<VOLContext, T> work)
        {
            using var context = new VOLContext();
            T result = work(context);
            // SaveChanges runs after every call, reads included, so work may stage changes and
            // leave the saving to this method.
            context.SaveChanges();
            return result;
        }
    }

    /// <summary>
    /// Test classes marked with Collection("app") share this one fixture instance.
    /// </summary>
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
