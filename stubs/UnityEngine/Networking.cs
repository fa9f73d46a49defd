// Stand-in for Unity: web requests as real HTTP, each sent to this machine (the setting GAME_SERVER)
// with the script's own host name kept in its Host header.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Task task;
        internal override bool keepWaiting => !task.IsCompleted;
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>Where every request goes: the game server stand-in on this machine.</summary>
        public static string server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://localhost:5080";
        static readonly HttpClient client = new HttpClient();

        string url;
        HttpContent content;
        public int timeout;
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest { url = uri, content = new FormUrlEncodedContent(formData.fields) };

        public void Dispose() => content?.Dispose();

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Send() };

        async Task Send()
        {
            try
            {
                var original = new Uri(url);
                var request = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, new Uri(new Uri(server), original.PathAndQuery)) { Content = content };
                request.Headers.Host = original.Host;
                using var cancel = new CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : Timeout.InfiniteTimeSpan);
                var response = await client.SendAsync(request, cancel.Token);
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if ((int)response.StatusCode >= 400) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
