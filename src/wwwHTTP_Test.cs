/*
 * Offers three on-screen buttons that post fixed test fields through a wwwHTTP component, which
 * Start adds to the same GameObject. Each button takes its path from url, and Send prefixes it
 * with address, so with address "A" and url[0] "/login" the form is posted to "A/login".
 */
using UnityEngine;
using System.Collections.Generic;

public class wwwHTTP_Test : MonoBehaviour
{
    //테스트용... 자신의 URL 기입해서 사용한다.
    public string[] url;
    private wwwHTTP www; 
    public string address = string.Empty;

    public float xPos = 0.6f; //ScreenWidth가 기준

    // Use this for initialization
    void Start()
    {
        www = this.gameObject.AddComponent<wwwHTTP>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //테스트용 Web전송 - 자신의 웹서비스에 맞춰서 수정해야 한다.
    void Send(string _url, Dictionary<string, string> post)
    {
        // A null or empty path sends nothing, but url itself must hold at least three entries, or
        // the third button's indexing fails.
        if (_url == null)
            return;

        if (_url.Length == 0)
            return;

		www.POST(address + _url, post);
    }

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width * xPos, Screen.height * .0f, 100, 50), "wwwHTTP");

        if (GUI.Button(new Rect(Screen.width * xPos, Screen.height * .1f, 200, 50), "wwwHTTP - LOGIN"))
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic["user_id"] = "testuser";
            dic["user_pw"] = "YOUR_PASSWORD";
            dic["secret_key"] = "YOUR_SECRET_KEY";

            Send(url[0], dic);
        }

        if (GUI.Button(new Rect(Screen.width * xPos, Screen.height * .2f, 200, 50), "wwwHTTP - USERINFO"))
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic["temp"] = "test";

            Send(url[1], dic);
        }

        if (GUI.Button(new Rect(Screen.width * xPos, Screen.height * .3f, 200, 50), "wwwHTTP - ITEMINFO"))
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic["temp"] = "test";
            Send(url[2], dic);
        }
    }
}
