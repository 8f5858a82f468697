// Stand-in for UnityEngine.WWW and WWWForm: a real HTTP request, made when the object is built
// (so it is done before the first yield). The game's hosts are mapped to this machine by the
// GAME_HOSTS variable ("game-api.example=127.0.0.1:5080,collect.example=127.0.0.1:5081"); a
// request to any host it does not name fails without leaving the machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? "")))); }
        }
    }

    public sealed class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        public string text { get; private set; } = "";
        public string error { get; private set; }

        public WWW(string url) : this(url, (byte[])null) { }

        public WWW(string url, WWWForm form) : this(url, form.data) { }

        public WWW(string url, byte[] postData)
        {
            try
            {
                Uri target = MapHost(new Uri(url));
                HttpResponseMessage response;
                if (postData == null) response = client.GetAsync(target).GetAwaiter().GetResult();
                else
                {
                    var content = new ByteArrayContent(postData);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    response = client.PostAsync(target, content).GetAwaiter().GetResult();
                }
                text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e is HttpRequestException || e is TaskCanceledException || e is InvalidOperationException ? e.Message : e.GetType().Name + ": " + e.Message;
            }
        }

        /// <summary>Points a game host at the address GAME_HOSTS gives it; other hosts are refused.</summary>
        static Uri MapHost(Uri uri)
        {
            string map = Environment.GetEnvironmentVariable("GAME_HOSTS") ?? "";
            foreach (string entry in map.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = entry.Split('=');
                if (pair.Length == 2 && pair[0].Trim() == uri.Host)
                    return new UriBuilder(uri) { Scheme = "http", Host = pair[1].Split(':')[0].Trim(), Port = int.Parse(pair[1].Split(':')[1]) }.Uri;
            }
            throw new InvalidOperationException("Couldn't resolve host name " + uri.Host);
        }

        public void Dispose() { }
    }
}
