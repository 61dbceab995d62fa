// Stand-in for the Unity engine (Unity is not rebuilt): WWW over HttpClient (honours HTTP_PROXY) and file reads; WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        volatile bool done;
        public string url { get; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public bool isDone => done;
        /// <summary>
        /// Progress jumps from 0 to 1 here, while Unity's WWW reports fractions during a download.
        /// </summary>
        public float progress => done ? 1 : 0;
        public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        /// <summary>
        /// This stub returns a new blank 2x2 texture on each read, while Unity decodes the
        /// downloaded image bytes.
        /// </summary>
        public Texture2D texture => new Texture2D(2, 2);

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form.data) { }
        public WWW(string url, byte[] post)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                    {
                        var path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
                        if (File.Exists(path)) bytes = File.ReadAllBytes(path); else error = "Couldn't open file " + path;
                        return;
                    }
                    using var http = new HttpClient();
                    HttpResponseMessage r;
                    if (post == null) r = await http.GetAsync(url);
                    else
                    {
                        var c = new ByteArrayContent(post);
                        c.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                        r = await http.PostAsync(url, c);
                    }
                    bytes = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { error = e.GetBaseException().Message; }
                finally { done = true; }
            });
        }
        public void Dispose() { }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
        public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
    }

    public sealed class WWWForm
    {
        readonly List<string> fields = new List<string>();
        public void AddField(string name, string value) => fields.Add(WWW.EscapeURL(name) + "=" + WWW.EscapeURL(value ?? ""));
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
    }

}
