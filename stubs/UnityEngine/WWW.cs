// Stand-in for the Unity engine: WWW does a real HTTP request (GET, or POST when it has post
// data) on a worker and is done when the answer has been read (or, once disposed, stopped). Its
// text can be read only when done. Response header names are upper case, as Unity gives them. A
// coroutine can yield it. WWWForm builds a url-encoded form body.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false });

        volatile bool done;
        readonly CancellationTokenSource cancel = new CancellationTokenSource();

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(postData, headers ?? new Dictionary<string, string>()));
        }

        public string url { get; }

        public bool isDone { get { return done; } }

        public string error { get; private set; }

        public byte[] bytes { get; private set; } = new byte[0];

        public string text
        {
            get
            {
                if (!done)
                    throw new InvalidOperationException("WWW is not ready downloading yet");
                return Encoding.UTF8.GetString(bytes);
            }
        }

        /// <summary>The answer as a picture, named after the URL.</summary>
        public Texture2D texture { get { return new Texture2D { name = url }; } }

        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();

        public override bool keepWaiting { get { return !done; } }

        public void Dispose()
        {
            cancel.Cancel();
        }

        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (request.Content != null && header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        request.Content.Headers.Remove("Content-Type");
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        request.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token))
                {
                    foreach (var header in response.Headers.Concat(response.Content.Headers))
                        responseHeaders[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                    bytes = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            done = true;
        }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));
        }

        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
    }
}
