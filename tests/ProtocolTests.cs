/*
 * Checks the client protocol layer against LocalHttp by pointing Connection.Servers["Game"] at its
 * URL. The first test covers three ServerRequest behaviors. A wrongly typed field is tolerated for
 * one request but fails with Connection.CodeParseError for another, and string fields are
 * percent-escaped in the sent body. The second test reflects over every ReqHeader subclass and
 * routes each one's Action name to an empty success answer. It then calls the generic
 * Connection.Send with the matching response type, to check that each request reaches its route
 * and that the answer parses.
 */
using System;
using System.Linq;
using System.Reflection;
using Delta.Net;
using Delta.Protocol;
using Xunit;

public class ProtocolTests : ServerTest
{
    [Fact]
    public void Marked_requests_escape_their_strings_and_an_unparsed_answer_succeeds_only_where_ignored()
    {
        using (LocalHttp http = new LocalHttp())
        {
            // UpdateUTime is a string here, yet the test expects success with UpdateUTime left at
            // 0 and IntervalSec read as 60.
            http.Routes["/CatcherInfo"] = (request, response) => "{\"ReturnCode\":0,\"Response\":{\"UpdateUTime\":\"soon\",\"IntervalSec\":60}}";
            // Items is a string here, and for this response type the mismatch must surface as a
            // parse error.
            http.Routes["/ItemInfo"] = (request, response) => "{\"ReturnCode\":0,\"Response\":{\"Items\":\"none\"}}";
            Connection.Servers["Game"] = http.Url;

            ServerRequest<CatcherInfoReq, CatcherInfoRes> tolerant = new ServerRequest<CatcherInfoReq, CatcherInfoRes>();
            Run(tolerant.Send());
            Assert.True(tolerant.IsSuccess());
            Assert.Equal((0, 60), (tolerant.res.UpdateUTime, tolerant.res.IntervalSec));

            ServerRequest<ItemInfoReq, ItemInfoRes> strict = new ServerRequest<ItemInfoReq, ItemInfoRes>();
            Run(strict.Send());
            Assert.False(strict.IsSuccess());
            Assert.Equal(Connection.CodeParseError, strict.returnCode);

            http.Routes["/SetOption"] = (request, response) => "{\"ReturnCode\":0,\"Response\":{}}";
            ServerRequest<SetOptionReq, SetOptionRes> escaped = new ServerRequest<SetOptionReq, SetOptionRes>();
            escaped.req.PushId = "a b/c";
            Run(escaped.Send());
            // The space becomes %20 and the slash %2F inside the JSON body recorded by the server.
            Assert.Contains("\"PushId\":\"a%20b%2Fc\"", http.Last("/SetOption").Text);
        }
    }

    [Fact]
    public void Every_request_goes_to_its_action_and_an_answer_parses_into_its_response()
    {
        Type[] requests = typeof(ReqHeader).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ReqHeader))).ToArray();
        // Requiring more than 60 types keeps the loop from passing without checking anything when
        // the reflection query finds few or no types.
        Assert.True(requests.Length > 60);
        using (LocalHttp http = new LocalHttp())
        {
            Connection.Servers["Game"] = http.Url;
            foreach (Type request in requests)
            {
                string action = request.GetCustomAttribute<ActionAttribute>().name;
                http.Routes["/" + action] = (r, response) => "{\"ReturnCode\":0,\"Response\":{}}";
                // The last three characters, "Req", are replaced by "Res":
                // "Delta.Protocol.ItemInfoReq" gives "Delta.Protocol.ItemInfoRes". Without such a
                // type, object is used.
                Type response = request.Assembly.GetType(request.FullName.Substring(0, request.FullName.Length - 3) + "Res") ?? typeof(object);
                object parsed = null;
                Action<int, object> answered = (code, res) => parsed = res;
                MethodInfo send = typeof(Connection).GetMethod("Send").MakeGenericMethod(response);
                // Send needs an Action<int, T> whose T is known only at run time. The closure,
                // which takes object, is rebound to that closed type, and this relies on parameter
                // contravariance for reference-type responses.
                Delegate callback = Delegate.CreateDelegate(typeof(Action<,>).MakeGenericType(typeof(int), response), answered.Target, answered.Method);
                Run((System.Collections.IEnumerator)send.Invoke(null, new object[] { Activator.CreateInstance(request), callback }));
                // The action name is the assertion message, so a failure names the request.
                Assert.True(http.Last("/" + action) != null && response.IsInstanceOfType(parsed), action);
            }
        }
    }
}
