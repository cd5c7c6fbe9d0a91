/*
 * Runs a loopback HTTP server on a background task so tests can play the game server. The
 * constructor picks a free port, starts the listener and launches the serve loop. For each
 * request, the loop reads the whole body, records the request under a lock, then answers from
 * Routes or with a 404 "not found". Tests register handlers in Routes and read what was sent
 * through Last, which takes the same lock. Dispose stops the listener, which ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>A loopback HTTP server for tests: answers each path from Routes (else 404) and keeps
/// every request it got.</summary>
public sealed class LocalHttp : IDisposable
{
    public sealed class Request
    {
        public string Method, Path, Cookie, ContentType;
        public byte[] Body;
        /// <summary>
        /// Body comes from MemoryStream.ToArray, so it is never null for a recorded request, and an
        /// empty body decodes to an empty string.
        /// </summary>
        public string Text { get { return Encoding.UTF8.GetString(Body); } }
    }

    readonly HttpListener listener = new HttpListener();
    public readonly string Url;
    public readonly List<Request> Requests = new List<Request>();
    /// <summary>
    /// Keys are absolute paths with a leading slash, such as "/ItemInfo". A handler may set the
    /// status or headers on the response, and it returns the text written as the body.
    /// </summary>
    public readonly Dictionary<string, Func<Request, HttpListenerResponse, string>> Routes = new Dictionary<string, Func<Request, HttpListenerResponse, string>>();

    public LocalHttp()
    {
        Url = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        // The loop is not awaited and runs for the server's lifetime.
        Task.Run(Serve);
    }

    public static int FreePort()
    {
        // Port 0 lets the system pick an unused loopback port. The probe is stopped so
        // HttpListener can then bind that number.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            MemoryStream body = new MemoryStream();
            // The body is copied before any route runs, so handlers and later checks see it
            // complete.
            context.Request.InputStream.CopyTo(body);
            Request request = new Request { Method = context.Request.HttpMethod, Path = context.Request.Url.AbsolutePath, Cookie = context.Request.Headers["Cookie"], ContentType = context.Request.ContentType, Body = body.ToArray() };
            // The serve loop runs on another thread than the test that reads Requests.
            lock (Requests)
                Requests.Add(request);
            string answer = "not found";
            // Matching uses AbsolutePath, so a query string is ignored: "/SetOption?x=1" still
            // finds "/SetOption".
            if (Routes.TryGetValue(request.Path, out var route))
                answer = route(request, context.Response);
            else
                context.Response.StatusCode = 404;
            // The status stays at its default unless the route or the 404 branch changed it.
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// Returns the newest request with exactly this path, or null if none arrived.
    /// </summary>
    public Request Last(string path)
    {
        lock (Requests)
            return Requests.FindLast(r => r.Path == path);
    }

    public void Dispose()
    {
        listener.Stop();
    }
}
