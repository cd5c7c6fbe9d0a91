/*
 * Exercises the HTTP helpers against an in-process LocalHttp server and a port where nothing
 * listens. It covers WWWreal's get, post, upload and download methods with their done and error
 * flags and cookie getters. It also covers wwwHTTP's static session cookie and timeout, and the
 * buttons of the HTTP test screen. Each test adds a WWWreal to the scene and lets one frame pass
 * before issuing requests, then polls asynchronous calls with Until on isDone or isError. The
 * routes registered in the constructor are shared by every test, and the server is disposed with
 * the test.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class HttpScriptTests : EngineTest
{
    readonly LocalHttp server = new LocalHttp();
    /// <summary>
    /// No server is started on this port here, so it serves as the address that fails to connect.
    /// </summary>
    readonly string unreachable = "http://127.0.0.1:" + LocalHttp.FreePort() + "/";

    public HttpScriptTests()
    {
        server.Routes["/text"] = (request, response) => "hello";
        // The 5000 single-byte characters give the streamed download a known byte length to check
        // CurrentLength against.
        server.Routes["/big"] = (request, response) => new string('x', 5000);
        server.Routes["/cookie"] = (request, response) =>
        {
            response.Headers.Add("Set-Cookie", "sid=new; Path=/");
            // The reply echoes the request's cookie header and adds 2000 Hangul syllables of three
            // UTF-8 bytes each, so text() must decode a multi-kilobyte UTF-8 body.
            return "cookie for " + request.Cookie + " " + new string('가', 2000);
        };
    }

    public override void Dispose()
    {
        // The local server is stopped before the base cleanup runs.
        server.Dispose();
        base.Dispose();
    }

    WWWreal Real()
    {
        WWWreal real = Scene.Add<WWWreal>("WWWreal");
        // One frame lets the new component start before any request uses it.
        PlayerLoop.Frame();
        return real;
    }

    [Fact]
    public void HttpGet_reads_the_body_and_both_cookie_headers()
    {
        WWWreal real = Real();
        CookieContainer cookies = new CookieContainer();
        cookies.Add(new System.Uri(server.Url), new Cookie("old", "1"));

        real.HttpGet(server.Url + "cookie", cookies);
        Until(real.isDone);

        Assert.Equal("cookie for old=1 " + new string('가', 2000), real.text());
        // The request cookie string may hold several cookies joined by "; ", so only the old one
        // is picked out and checked.
        Assert.Equal("old=1", real.GetRequestCookie().Split("; ").First(c => c.StartsWith("old")));
        Assert.Contains("sid=new", real.GetResponseCookie());
        Assert.False(real.isError());
    }

    [Fact]
    public void HttpGet_to_an_unreachable_url_sets_the_error_flag()
    {
        WWWreal real = Real();
        real.HttpGet(unreachable, new CookieContainer());
        Until(real.isError);
        // A failed request never reports done at the same time.
        Assert.False(real.isDone());
    }

    [Fact]
    public void Posts_send_multipart_fields_and_files()
    {
        WWWreal real = Real();
        NameValueCollection fields = new NameValueCollection { { "user", "kim" } };
        real.HttpPost(server.Url + "text", fields, new CookieContainer());
        // No polling is needed because HttpPost has already finished when it returns.
        Assert.True(real.isDone());
        Assert.Equal("hello", real.text());
        string post = server.Last("/text").Text;
        Assert.Contains("name=\"user\"\r\n\r\nkim", post);
        Assert.StartsWith("multipart/form-data; boundary=", server.Last("/text").ContentType);

        string file = Path.Combine(DataPath, "upload.txt");
        Directory.CreateDirectory(DataPath);
        File.WriteAllText(file, "file body");
        real.HttpUploadFile(server.Url + "big", file, "photo", "text/plain", fields, new CookieContainer());
        string upload = server.Last("/big").Text;
        // The file part carries the full local path as its filename, the given content type and
        // the file's text, and the form fields travel with it.
        Assert.Contains("name=\"photo\"; filename=\"" + file + "\"\r\nContent-Type: text/plain\r\n\r\nfile body", upload);
        Assert.Contains("kim", upload);
        // text() still holds the earlier "hello" instead of the big route's reply, so the upload
        // does not put its response there.
        Assert.Equal("hello", real.text());
    }

    [Fact]
    public void Downloads_write_files_into_new_folders_and_hand_over_data()
    {
        WWWreal real = Real();
        string first = Path.Combine(DataPath, "a", "b", "text.bin");
        real.StartCoroutine(real.HttpDownloadFile_CR(server.Url + "missing", first));
        Until(real.isError);
        // A failed download neither sets done nor creates the file.
        Assert.False(real.isDone() || File.Exists(first));
        // The same nested path succeeds on the next try, so the download creates the missing a/b
        // folders itself.
        real.StartCoroutine(real.HttpDownloadFile_CR(server.Url + "text", first));
        Until(real.isDone);
        Assert.Equal("hello", File.ReadAllText(first));

        byte[] data = null;
        real.StartCoroutine(WWWreal.HttpDownloadData(server.Url + "text", d => data = d));
        Until(() => data != null);
        Assert.Equal("hello", Encoding.UTF8.GetString(data));
        bool called = false;
        // On failure the callback still runs, with null data.
        real.StartCoroutine(WWWreal.HttpDownloadData(server.Url + "missing", d => called = d == null));
        Until(() => called);

        string streamed = Path.Combine(DataPath, "streamed.bin");
        real.HttpDownloadFileAsync(server.Url + "big", streamed);
        Until(real.isDone);
        // CurrentLength reaches all 5000 bytes, counting what the streamed download wrote.
        Assert.Equal(5000, real.CurrentLength);
        Assert.Equal(new string('x', 5000), File.ReadAllText(streamed));

        // A streamed download that cannot reach its server, or cannot write, reports the error.
        real.HttpDownloadFileAsync(unreachable, streamed);
        Until(real.isError);
        WWWreal full = Real();
        // /dev/full accepts the open, but every write to it fails, so the write-failure path sets
        // the error flag; a fresh WWWreal keeps the earlier error from satisfying the wait.
        full.HttpDownloadFileAsync(server.Url + "big", "/dev/full");
        Until(full.isError);
    }

    [Fact]
    public void wwwHTTP_sends_the_session_cookie_and_keeps_the_new_one()
    {
        wwwHTTP http = Scene.Add<wwwHTTP>("http");
        // cookie_id is static, so every wwwHTTP instance sends and updates the same session
        // cookie.
        wwwHTTP.cookie_id = "sid=old";

        WWW get = http.GET(server.Url + "cookie");
        // The whole Set-Cookie value, Path attribute included, replaces the stored cookie.
        Until(() => wwwHTTP.cookie_id == "sid=new; Path=/");
        Assert.StartsWith("cookie for sid=old ", get.text);

        http.POST(server.Url + "text", new Dictionary<string, string> { { "a", "1" }, { "b", "x y" } });
        Until(() => server.Last("/text") != null);
        // POST form-encodes the dictionary with the space escaped as %20 and sends the stored
        // cookie string unchanged.
        Assert.Equal(("POST", "a=1&b=x%20y", "sid=new; Path=/"), (server.Last("/text").Method, server.Last("/text").Text, server.Last("/text").Cookie));

        // An answer later than the timeout is dropped without reading it or its cookie.
        server.Routes["/slow"] = (request, response) => { Thread.Sleep(1000); response.Headers.Add("Set-Cookie", "sid=late"); return "late"; };
        // The route sleeps one second against a 0.2 second timeout, and the 1.5 real seconds of
        // waiting let the late reply arrive well after the timeout fired.
        http.GET(server.Url + "slow", 0.2f);
        float until = Time.realtimeSinceStartup + 1.5f;
        Until(() => Time.realtimeSinceStartup > until);
        Assert.True(Logged("TIMEOUT"));
        Assert.Equal("sid=new; Path=/", wwwHTTP.cookie_id);
        Assert.DoesNotContain(Logs, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void Test_screen_buttons_send_address_plus_their_url_and_skip_empty_slots()
    {
        // The three URL slots hold text, an empty string and big, and the empty slot must send
        // nothing.
        Scene.BuildHttpTestScreen(server.Url, new[] { "text", "", "big" }, server.Url + "text");
        PlayerLoop.Frame();

        GUI.Press("wwwHTTP - LOGIN");
        GUI.Press("wwwHTTP - USERINFO");
        GUI.Press("wwwHTTP - ITEMINFO");
        Until(() => server.Requests.Count == 2);
        // The extra frames give a stray third request time to show up before the check.
        for (int i = 0; i < 5; i++)
            PlayerLoop.Frame();
        // Sorting makes the comparison independent of which request arrived first.
        Assert.Equal(new[] { "/text", "/big" }, server.Requests.Select(r => r.Path).OrderByDescending(p => p));
    }

    [Fact]
    public void Web_test_button_reports_whether_the_url_answers()
    {
        GameObject screen = Scene.BuildHttpTestScreen(server.Url, new[] { "", "", "" }, server.Url + "text");
        PlayerLoop.Frame();
        GUI.Press("Web Test");
        // The button logs True while the URL answers and False once urlString points at the
        // unreachable port.
        Until(() => Logged("Are we connected to the inter webs? True"));

        screen.GetComponent<WebAsyncTest>().urlString = unreachable;
        GUI.Press("Web Test");
        Until(() => Logged("Are we connected to the inter webs? False"));
    }
}
