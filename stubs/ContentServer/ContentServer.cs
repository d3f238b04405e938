// Stand-in for the content web service that the app's data sources name. It is not that service:
// it serves the JSON files under data/ in the shapes the app's models read, on a loopback port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ContentServer
{
    /// <summary>
    /// Routes: /{service}/page/{n}/ (the whole feed), /{service}/{path}/page/{n}/ (the items whose
    /// topics hold the path), with events/future and events/past as services and events as both;
    /// /topics/; /{segment}/api/{service}/collections/{name}. Pages hold PageSize items, and
    /// nextPage is null on the last one.
    /// </summary>
    public sealed class ContentServer : IDisposable
    {
        public const int PageSize = 4;

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDirectory;

        public ContentServer(string dataDirectory = null)
        {
            this.dataDirectory = dataDirectory ?? Path.Combine(AppContext.BaseDirectory, "data");
            var port = FreePort();
            BaseUrl = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public string BaseUrl { get; }

        /// <summary>
        /// Every request path served, in order.
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        /// <summary>
        /// The headers of the last request.
        /// </summary>
        public WebHeaderCollection LastHeaders { get; private set; }

        public ContentServer Start()
        {
            listener.Start();
            Task.Run(Serve);
            return this;
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                var path = context.Request.Url.AbsolutePath;
                lock (Requests)
                {
                    Requests.Add(path);
                    LastHeaders = (WebHeaderCollection)context.Request.Headers;
                }

                var body = Answer(path.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries));
                context.Response.StatusCode = body == null ? 404 : 200;
                context.Response.ContentType = "application/json";
                var bytes = Encoding.UTF8.GetBytes(body ?? "{}");
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(string[] segments)
        {
            if (segments.Length == 1 && segments[0] == "topics")
            {
                return Read("topics.json");
            }

            if (segments.Length == 5 && segments[1] == "api" && segments[3] == "collections")
            {
                return Read(Path.Combine("collections", segments[2], segments[4] + ".json"));
            }

            var pageIndex = Array.LastIndexOf(segments, "page");
            if (pageIndex < 1 || pageIndex != segments.Length - 2 || !int.TryParse(segments[pageIndex + 1], out var page) || page < 1)
            {
                return null;
            }

            var feedLength = segments[0] == "events" && pageIndex > 1 && (segments[1] == "future" || segments[1] == "past") ? 2 : 1;
            var feeds = feedLength == 2 ? new[] { $"events-{segments[1]}" } : segments[0] == "events" ? new[] { "events-future", "events-past" } : new[] { segments[0] };
            var items = new List<JToken>();
            foreach (var feed in feeds)
            {
                var text = Read(feed + ".json");
                if (text == null)
                {
                    return null;
                }

                items.AddRange(JArray.Parse(text));
            }

            var topic = string.Join("/", segments.Skip(feedLength).Take(pageIndex - feedLength));
            if (topic.Length > 0)
            {
                items = items.Where(i => i["topics"]?.Values<string>().Contains(topic, StringComparer.OrdinalIgnoreCase) == true).ToList();
            }

            var last = Math.Max(1, (items.Count + PageSize - 1) / PageSize);
            return JsonConvert.SerializeObject(new
            {
                title = topic.Length > 0 ? topic : segments[0],
                path = topic.Length > 0 ? topic : null,
                page,
                value = items.Skip((page - 1) * PageSize).Take(PageSize),
                nextPage = page < last ? page + 1 : (int?)null,
            });
        }

        private string Read(string name)
        {
            var file = Path.Combine(dataDirectory, name);
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }
    }
}
