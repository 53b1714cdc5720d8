// Stands in for UnityEngine.Networking (UnityWebRequest, DownloadHandler, DownloadHandlerFile) and UnityEngine.WWWForm, over HttpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        /// <summary>
        /// ToString joins the pairs without escaping them; Unity's WWWForm has no such override,
        /// and the request itself still sends the fields URL-encoded through FormUrlEncodedContent.
        /// </summary>
        public override string ToString() => string.Join("&", fields.Select(f => f.Key + "=" + f.Value));
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient http = new HttpClient();
        readonly string url;
        readonly WWWForm form;
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        volatile bool done;

        UnityWebRequest(string url, WWWForm form) { this.url = url; this.form = form; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, null);
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, formData);

        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public bool isDone => done;
        public Result result { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public float downloadProgress => done ? 1 : downloadHandler.size > 0 ? (float)downloadHandler.received / downloadHandler.size : 0;

        public void SetRequestHeader(string name, string value) => headers.Add(new KeyValuePair<string, string>(name, value));

        // The request runs on a worker thread; the operation is done when it ends.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Each call starts the request again here, while Unity's SendWebRequest throws when
            // the same request has already been sent.
            Task.Run(Run);
            return new UnityWebRequestAsyncOperation(this);
        }

        async Task Run()
        {
            try
            {
                var req = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, MapHost(url));
                if (form != null) req.Content = new FormUrlEncodedContent(form.fields);
                foreach (var h in headers) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using var res = await http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead);
                responseCode = (long)res.StatusCode;
                downloadHandler.size = res.Content.Headers.ContentLength ?? -1;
                await downloadHandler.Receive(await res.Content.ReadAsStreamAsync());
                if (res.IsSuccessStatusCode) result = Result.Success;
                else { error = $"HTTP/1.1 {responseCode} {res.ReasonPhrase}"; result = Result.ProtocolError; }
            }
            catch (Exception e)
            {
                error = e.Message;
                result = Result.ConnectionError;
            }
            done = true;
        }

        // UNITY_HOST_MAP ("host=host:port,...") points fixed addresses of the code (http or https) at this machine's plain-HTTP server stand-in.
        static Uri MapHost(string url)
        {
            var u = new UriBuilder(url);
            foreach (var pair in (Environment.GetEnvironmentVariable("UNITY_HOST_MAP") ?? "203.0.113.10=127.0.0.1:3000").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = pair.Trim().Split('=');
                if (kv.Length != 2 || kv[0] != u.Host && kv[0] != u.Host + ":" + u.Port) continue;
                var to = kv[1].Split(':');
                u.Host = to[0];
                u.Scheme = "http";
                if (to.Length > 1) u.Port = int.Parse(to[1]);
                break;
            }
            return u.Uri;
        }

        /// <summary>
        /// Disposing does nothing here, where Unity's Dispose frees the request's native resources
        /// and leaves the request unusable.
        /// </summary>
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly UnityWebRequest request;
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { this.request = request; }
        public override bool isDone => request.isDone;
    }

    public class DownloadHandler
    {
        internal long size = -1, received;
        byte[] data;
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);

        internal virtual async Task Receive(Stream body)
        {
            var m = new MemoryStream();
            await Copy(body, m);
            data = m.ToArray();
        }

        protected async Task Copy(Stream from, Stream to)
        {
            var buf = new byte[81920];
            for (int n; (n = await from.ReadAsync(buf, 0, buf.Length)) > 0; received += n)
                await to.WriteAsync(buf, 0, n);
        }
    }

    public class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;
        public DownloadHandlerFile(string path) { this.path = path; }

        internal override async Task Receive(Stream body)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using var f = File.Create(path);
            await Copy(body, f);
        }
    }
}
