/*
 * A small HTTP server for tests, built on HttpListener. The constructor claims a free loopback
 * port, starts listening, and launches a background loop that stores each request body in Bodies
 * and replies with the fixed answer. Dispose closes the listener, which stops it taking requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace RaldaDex.Tests
{
    /// <summary>
    /// A test's own MES on a free loopback port: answers every request with the given JSON and keeps
    /// the bodies it received.
    /// </summary>
    public sealed class FakeMes : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public List<string> Bodies { get; } = new List<string>();
        /// <summary>
        /// The URL, and so the port, is chosen when the object is built, before the constructor
        /// registers it as a prefix.
        /// </summary>
        public string Url { get; } = $"http://127.0.0.1:{FreePort()}/";

        public FakeMes(string answer)
        {
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // The loop is not awaited, so the constructor returns as soon as the listener has
            // started.
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    var context = await _listener.GetContextAsync();
                    // Bodies is locked while appending, since this loop runs on a pool thread
                    // while the test reads the list.
                    lock (Bodies) Bodies.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                    // Every request gets the same answer, whatever its path or body.
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes);
                    context.Response.Close();
                }
            });
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping the listener frees the port so the caller can bind it.
            listener.Stop();
            return port;
        }

        public void Dispose() => _listener.Close();
    }
}
