// Stand-in for the WebAsync helper: GetResponse runs an HttpWebRequest as a coroutine, a frame
// at a time until it is answered, and leaves the outcome in requestState (errorMessage stays
// null when the request succeeded).
using System;
using System.Collections;
using System.Net;

public class RequestState
{
    public WebResponse webResponse;
    public string errorMessage;
}

public class WebAsync
{
    public RequestState requestState;

    public IEnumerator GetResponse(HttpWebRequest request)
    {
        requestState = new RequestState();
        IAsyncResult result = null;
        try
        {
            result = request.BeginGetResponse(null, null);
        }
        catch (Exception e)
        {
            requestState.errorMessage = e.Message;
            yield break;
        }
        while (!result.IsCompleted)
            yield return null;
        try
        {
            requestState.webResponse = request.EndGetResponse(result);
            requestState.webResponse.Close();
        }
        catch (Exception e)
        {
            requestState.errorMessage = e.Message;
        }
    }
}
