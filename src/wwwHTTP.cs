/*
 * Sends GET and POST requests with Unity's WWW, attaching cookie_id as the Cookie header and
 * starting a coroutine that watches each request. The WWW is returned at once, so callers poll it
 * themselves. WaitForRequest disposes the WWW after the timeout; on success it stores the
 * response's SET-COOKIE value in the static cookie_id, which every later request from any wwwHTTP
 * then sends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class wwwHTTP : MonoBehaviour
{
    /// <summary>
    /// Empty until a response sets a cookie; being static, one value is shared by every instance.
    /// </summary>
    public static string cookie_id = string.Empty;

    void Start()
    {

    }

    public WWW GET(string url, float timeout = 5.0f)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Cookie", cookie_id);

        WWW www = new WWW(url, null, header);
        StartCoroutine(WaitForRequest(www, timeout));
        return www;
    }

    public WWW POST(string url, Dictionary<string, string> post, float timeout = 5.0f)
    {
        Debug.Log("WWW.POST: " + url);

        // Normal TEXT
        WWWForm form = new WWWForm();
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("Cookie", cookie_id);

        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }

        WWW www = new WWW(url, form.data, header);
        StartCoroutine(WaitForRequest(www, timeout));
        return www;
    }

    private IEnumerator WaitForRequest(WWW www, float timeout = 5.0f)
    {
        // WWW의 자체 Timeout 기능은 timeout 설정을 못하고 있다. 그래서 일정 시간 이상 반응이 없으면 강제 종료를 시키도록 한다.
        float startTime = Time.realtimeSinceStartup;
        Debug.Log(string.Format("wwwHTTP.WaitForRequest startTime={0}", startTime));

        // Past the timeout the request is disposed, which stops it, and nothing below runs.
        while (www.isDone == false)
        {
            // realtimeSinceStartup ignores timeScale, so a paused game still times out; with
            // timeout 5 and startTime 12.0, the request is dropped on the first frame after 17.0.
            if (Time.realtimeSinceStartup - startTime > timeout)
            {
                Debug.Log(string.Format("wwwHTTP.WaitForRequest TIMEOUT({0}) startTime={1} Time.realtimeSinceStartup={2}", timeout, startTime, Time.realtimeSinceStartup));
                www.Dispose();
                yield break;
            }
            yield return null;
        }
        Debug.Log("WWW Ok!(" + ((www.isDone == true) ? "Done" : "Failed") + ")");

        string msg = string.Empty;
        if (string.IsNullOrEmpty(www.error))
        {
            msg = "WWW Ok!(" + ((www.isDone == true) ? "Done" : "Failed") + "): " + www.text;
            Debug.Log(msg);

            // Only a response with this exact key replaces the cookie, and the whole header value
            // is sent back as it came, attributes included.
            if (www.responseHeaders.ContainsKey("SET-COOKIE"))
                cookie_id = www.responseHeaders["SET-COOKIE"];

        }
        else
        {
            msg = "WWW Error: " + www.error;
            Debug.LogError(msg);
        }
    }

}
