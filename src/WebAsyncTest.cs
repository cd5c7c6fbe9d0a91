/*
 * Shows an on-screen button that sends a GET to urlString through a WebAsync helper and logs
 * whether it succeeded. The helper's GetResponse enumerator is stepped inside this coroutine,
 * passing on each value it yields, so the request ends before requestState.errorMessage is read; a
 * null message counts as connected.
 */
using UnityEngine;
using System.Net;
using System.Collections; 

public class WebAsyncTest : MonoBehaviour
{
    WebAsync webAsync = new WebAsync();
    public string urlString = string.Empty;

    public float xPos = 0.4f;

    IEnumerator AreWeConnectedToInternet()
    {
        HttpWebRequest requestAnyURL = (HttpWebRequest)WebRequest.Create(urlString);
        requestAnyURL.Method = "GET";

        IEnumerator ienum = webAsync.GetResponse(requestAnyURL);
        while (ienum.MoveNext())
            yield return ienum.Current;

        bool areWe = (webAsync.requestState.errorMessage == null) ? true : false;
        Debug.Log("Are we connected to the inter webs? " + areWe);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width * xPos, Screen.height * 0.0f, 100, 50), "WebAsync");

        if (GUI.Button(new Rect(Screen.width * xPos, Screen.height * 0.1f, 100, 50), "Web Test"))
            StartCoroutine(AreWeConnectedToInternet());
    }
}
