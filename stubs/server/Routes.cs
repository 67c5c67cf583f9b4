// Stand-in for the game's servers: the route table, the request and answer types and the JSON
// writer that every game module of the stand-in uses.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// Handlers by (method, host, path). Host is matched without port, path after the host; both
    /// case-insensitive, a trailing slash ignored. Registering the same key again replaces it.
    /// </summary>
    public static class Routes
    {
        /// <summary>Host for routes answered whatever the Host header (e.g. /stub/advance).</summary>
        public const string AnyHost = "*";

        static readonly ConcurrentDictionary<string, Func<StubRequest, StubAnswer>> table =
            new ConcurrentDictionary<string, Func<StubRequest, StubAnswer>>();

        /// <summary>GET route answering the JSON text the handler returns.</summary>
        public static void Get(string host, string path, Func<StubRequest, string> json) =>
            Map("GET", host, path, r => StubAnswer.Json(json(r)));

        /// <summary>POST route (form fields readable through the request) answering JSON.</summary>
        public static void Post(string host, string path, Func<StubRequest, string> json) =>
            Map("POST", host, path, r => StubAnswer.Json(json(r)));

        /// <summary>Route for any method answering JSON.</summary>
        public static void Any(string host, string path, Func<StubRequest, string> json) =>
            Map("*", host, path, r => StubAnswer.Json(json(r)));

        /// <summary>Route with full control of the answer; method "*" (or null) for any.</summary>
        public static void Map(string method, string host, string path, Func<StubRequest, StubAnswer> handler)
        {
            table[Key(method ?? "*", host.ToLowerInvariant(), Normalize(path))] = handler;
        }

        /// <summary>The handler for a request, or null (answered 404).</summary>
        public static Func<StubRequest, StubAnswer> Find(string method, string host, string path)
        {
            method = method.ToUpperInvariant() == "HEAD" ? "GET" : method.ToUpperInvariant();
            foreach (string h in new[] { host, AnyHost })
            {
                foreach (string m in new[] { method, "*" })
                {
                    if (table.TryGetValue(Key(m, h, path), out Func<StubRequest, StubAnswer> handler))
                    {
                        return handler;
                    }
                }
            }
            return null;
        }

        /// <summary>"/Home/GetX/" and "home/getx" both give "/home/getx".</summary>
        public static string Normalize(string path)
        {
            path = (path ?? "").Trim().TrimEnd('/').ToLowerInvariant();
            return path.StartsWith("/") ? path : "/" + path;
        }

        static string Key(string method, string host, string path) => method.ToUpperInvariant() + " " + host + path;
    }

    /// <summary>One request: its host, path, query and form fields.</summary>
    public sealed class StubRequest
    {
        public HttpContext Context { get; }
        public string Host { get; }
        public string Path { get; }
        readonly IFormCollection form;

        public StubRequest(HttpContext context, string host, string path, IFormCollection form)
        {
            Context = context;
            Host = host;
            Path = path;
            this.form = form;
        }

        /// <summary>A query parameter, else a form field (names case-insensitive); null if absent.</summary>
        public string this[string name] => Query(name) ?? Form(name);

        public string Query(string name)
        {
            var values = Context.Request.Query[name];
            return values.Count > 0 ? values[0] : null;
        }

        public string Form(string name)
        {
            if (form == null)
            {
                return null;
            }
            var values = form[name];
            return values.Count > 0 ? values[0] : null;
        }

        public int Int(string name, int fallback) =>
            int.TryParse(this[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : fallback;
    }

    /// <summary>Status, content type and body of an answer.</summary>
    public sealed class StubAnswer
    {
        public int Status { get; }
        public string ContentType { get; }
        public byte[] Body { get; }

        public StubAnswer(int status, string contentType, byte[] body)
        {
            Status = status;
            ContentType = contentType;
            Body = body ?? new byte[0];
        }

        public static StubAnswer Json(string json) =>
            new StubAnswer(200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));

        public static StubAnswer Text(int status, string text) =>
            new StubAnswer(status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));

        public static StubAnswer Bytes(byte[] body, string contentType) => new StubAnswer(200, contentType, body);
    }

    /// <summary>JSON text with the member names exactly as written (the code's classes are case-sensitive).</summary>
    public static class Json
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public static string Of(object value) => JsonSerializer.Serialize(value, options);
    }
}
