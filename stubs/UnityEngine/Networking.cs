// Stand-in for the Unity engine: WWWForm and UnityWebRequest (real HTTP with HttpClient, GAME_SERVER redirect).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] data = Array.Empty<byte>();

        public string text => Encoding.UTF8.GetString(data);

        /// <summary>Takes the body of a successful response; returns an error text if it cannot be used.</summary>
        internal virtual string Receive(byte[] body)
        {
            data = body;
            return null;
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }

        /// <summary>A PNG becomes a texture of its real size (read from the IHDR header).</summary>
        internal override string Receive(byte[] body)
        {
            data = body;
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (body.Length < 24 || !body.AsSpan(0, 8).SequenceEqual(signature) || Encoding.ASCII.GetString(body, 12, 4) != "IHDR")
                return "Failed to decode texture";
            texture = new Texture2D(BigEndian(body, 16), BigEndian(body, 20));
            return null;
        }

        static int BigEndian(byte[] b, int at) => (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false })
        { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        readonly string url;
        readonly HttpMethod method;
        readonly WWWForm form;

        UnityWebRequest(string url, HttpMethod method, WWWForm form)
        {
            this.url = url;
            this.method = method;
            this.form = form;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, HttpMethod.Get, null);
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, HttpMethod.Post, formData ?? new WWWForm());

        /// <summary>Seconds; 0 means no limit.</summary>
        public int timeout { get; set; }

        /// <summary>Null on success; the failure otherwise (network error, or "HTTP/1.1 404 Not Found" for a non-2xx status).</summary>
        public string error { get; private set; }

        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();

        /// <summary>Performs the request now; the returned operation is already done.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            error = Perform();
            return new UnityWebRequestAsyncOperation { webRequest = this, isDone = true };
        }

        string Perform()
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri)) return "Malformed URL";
            var request = new HttpRequestMessage(method, Redirect(uri));
            if (!ReferenceEquals(request.RequestUri, uri)) request.Headers.Host = uri.IsDefaultPort ? uri.Host : uri.Authority;
            if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
            using var cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            try
            {
                using var response = client.Send(request, HttpCompletionOption.ResponseContentRead, cancel.Token);
                var body = new MemoryStream();
                response.Content.ReadAsStream().CopyTo(body);
                if (!response.IsSuccessStatusCode)
                {
                    downloadHandler.data = body.ToArray();
                    return "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                return downloadHandler.Receive(body.ToArray());
            }
            catch (OperationCanceledException) { return "Request timeout"; }
            catch (HttpRequestException e) when (e.HttpRequestError == HttpRequestError.NameResolutionError) { return "Cannot resolve destination host"; }
            catch (HttpRequestException) { return "Cannot connect to destination host"; }
        }

        /// <summary>With GAME_SERVER set, the same path and query on that origin (http).</summary>
        static Uri Redirect(Uri uri)
        {
            var server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server)) return uri;
            var origin = new Uri(server);
            var target = new UriBuilder(uri) { Scheme = "http", Host = origin.Host, Port = origin.Port };
            return target.Uri;
        }

        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            var request = UnityWebRequest.Get(uri);
            request.downloadHandler = new DownloadHandlerTexture();
            return request;
        }
    }
}
