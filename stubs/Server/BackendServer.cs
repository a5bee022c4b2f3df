// Stand-in for the app's backend (a game's server, not rebuilt): one HTTP app on 127.0.0.1 that answers
// the REST API under /api in the envelopes the client parses, serves blank placeholders for the resource
// host (images, audio, video, articles, asset bundles) and the two web pages, and runs the WebSocket.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    public sealed class BackendServer : IAsyncDisposable
    {
        private readonly WebApplication app;
        private readonly ConcurrentDictionary<WebSocket, string> sockets = new ConcurrentDictionary<WebSocket, string>();

        private readonly SemaphoreSlim sending = new SemaphoreSlim(1);

        public Store Store { get; }
        public string Address { get; private set; }
        public TextWriter Log { get; }

        /// <summary>When set, every request is written to the log.</summary>
        public bool Verbose { get; set; }

        private BackendServer(WebApplication app, Store store, TextWriter log)
        {
            this.app = app;
            Store = store;
            Log = log;
        }

        /// <summary>Starts the server on 127.0.0.1:port (0 = a free port) with the seed data file.</summary>
        public static BackendServer Start(int port, string seedFile = null, TextWriter log = null)
        {
            log = TextWriter.Synchronized(log ?? Console.Out);
            seedFile = seedFile ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
            var store = new Store(JObject.Parse(File.ReadAllText(seedFile)), log);
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();
            app.UseWebSockets();
            var server = new BackendServer(app, store, log);
            app.Run(server.Handle);
            app.StartAsync().GetAwaiter().GetResult();
            server.Address = app.Urls.First();
            return server;
        }

        private async Task Handle(HttpContext context)
        {
            var request = context.Request;
            if (context.WebSockets.IsWebSocketRequest)
            {
                await RunSocket(context);
                return;
            }
            string body;
            using (var reader = new StreamReader(request.Body, Encoding.UTF8)) body = await reader.ReadToEndAsync();
            string path = request.Path.Value ?? "/";
            string scenic = request.Headers["Scenic"].ToString();
            if (Verbose) Log.WriteLine(request.Method + " " + path + request.QueryString + (body.Length > 0 ? " " + body : "") + (scenic.Length > 0 ? " [Scenic " + scenic + "]" : ""));
            if (path.StartsWith("/api"))
            {
                var call = new Call(request.Method, path.Substring(4), request.Query.ToDictionary(q => q.Key.Trim(), q => q.Value.ToString()),
                    body, request.Headers.Authorization.ToString().Replace("Bearer ", "").Trim(), scenic);
                var envelope = Store.Answer(call);
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(envelope.ToString(Formatting.None));
                return;
            }
            await ServeResource(context, path);
        }

        /// <summary>The blank placeholder of a scenic area's map bundle or of its manifest; not empty, so its download has a size.</summary>
        public static byte[] AreaFile(string name)
        {
            return name.EndsWith(".manifest") ? Encoding.UTF8.GetBytes("ManifestFileVersion: 0\n") : new byte[64 * 1024];
        }

        /// <summary>The asset-bundle list: each scenic area's bundle and manifest, with the size and MD5 of the placeholder served.</summary>
        private string CloudInfos()
        {
            var infos = new JArray();
            long total = 0;
            foreach (var area in Store.List("LIST /index/scenics"))
                foreach (var name in new[] { "area_" + area["id"], "area_" + area["id"] + ".manifest" })
                {
                    var bytes = AreaFile(name);
                    var md5 = string.Concat(System.Security.Cryptography.MD5.HashData(bytes).Select(b => b.ToString("x2")));
                    infos.Add(new JObject { ["FileName"] = name, ["FileSize"] = bytes.Length, ["MD5"] = md5 });
                    total += bytes.Length;
                }
            return new JObject { ["TotalSize"] = total, ["CreateTimestamp"] = 0, ["AbFileInfos"] = infos }.ToString(Formatting.None);
        }

        /// <summary>The resource host and the web pages: blank placeholders of the kind the path names; an image-text
        /// article that the seed holds under "FILE /path".</summary>
        private async Task ServeResource(HttpContext context, string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            string file = Path.GetFileName(path);
            byte[] bytes;
            if (path.EndsWith("/AbCloudInfos.json"))
                bytes = Encoding.UTF8.GetBytes(CloudInfos());
            else if (path.StartsWith("/assetBundles/") && file.StartsWith("area_"))
                bytes = AreaFile(file);
            else if (ext == ".json")
                bytes = Encoding.UTF8.GetBytes(Store.Data("FILE " + path)?.ToString(Formatting.None) ?? "{\"Content\":[]}");
            else if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
                bytes = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAQAAAC1HAwCAAAAC0lEQVR42mP8/x8AAwMCAO+ip1sAAAAASUVORK5CYII=");
            else if (path == "/travel-report" || path == "/package-agreement")
            {
                context.Response.ContentType = "text/html";
                bytes = Encoding.UTF8.GetBytes("<html><body>" + path.Substring(1) + "</body></html>");
            }
            else bytes = new byte[0];
            context.Response.ContentLength = bytes.Length;
            if (!HttpMethods.IsHead(context.Request.Method)) await context.Response.Body.WriteAsync(bytes);
        }

        private async Task RunSocket(HttpContext context)
        {
            string token = context.Request.Query["token"].ToString();
            var socket = await context.WebSockets.AcceptWebSocketAsync();
            bool known = Store.IsKnownToken(token);
            await Send(socket, Frame("connect", null, known, known ? "" : "token refused"));
            if (!known)
            {
                await socket.CloseAsync(WebSocketCloseStatus.PolicyViolation, "token refused", CancellationToken.None);
                return;
            }
            sockets[socket] = token;
            if (Verbose) Log.WriteLine("socket open");
            var buffer = new byte[64 * 1024];
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    var text = new StringBuilder();
                    WebSocketReceiveResult result;
                    do
                    {
                        result = await socket.ReceiveAsync(buffer, CancellationToken.None);
                        text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    } while (!result.EndOfMessage);
                    if (result.MessageType == WebSocketMessageType.Close) break;
                    var frame = JObject.Parse(text.ToString());
                    string mode = (string)frame["mode"];
                    Log.WriteLine("socket <- " + mode);
                    if (mode == "heart") await Send(socket, Frame("heart", null, true, ""));
                }
            }
            catch (WebSocketException) { }
            finally
            {
                sockets.TryRemove(socket, out _);
                if (Verbose) Log.WriteLine("socket closed");
            }
        }

        private static JObject Frame(string mode, JToken data, bool status, string message, int code = 0)
        {
            return new JObject { ["status"] = status, ["message"] = message, ["mode"] = mode, ["data"] = data, ["code"] = code };
        }

        private async Task Send(WebSocket socket, JObject frame)
        {
            await sending.WaitAsync();
            try { await socket.SendAsync(Encoding.UTF8.GetBytes(frame.ToString(Formatting.None)), WebSocketMessageType.Text, true, CancellationToken.None); }
            catch (WebSocketException) { }
            finally { sending.Release(); }
        }

        /// <summary>Sends a push to every connected app: a mode with its data, or (mode empty) a bare code such as 10401.</summary>
        public async Task<int> Push(string mode, JToken data, int code = 0)
        {
            var frame = Frame(mode, data, true, "", code);
            foreach (var socket in sockets.Keys.ToList()) await Send(socket, frame);
            return sockets.Count;
        }

        public int ConnectedApps => sockets.Count;

        public void WaitForShutdown() => app.Lifetime.ApplicationStopping.WaitHandle.WaitOne();

        public void Stop() => app.Lifetime.StopApplication();

        public async ValueTask DisposeAsync()
        {
            foreach (var socket in sockets.Keys) socket.Abort();
            await app.StopAsync();
            await app.DisposeAsync();
        }
    }
}
