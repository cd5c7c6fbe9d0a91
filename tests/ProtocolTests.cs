using System;
using System.Linq;
using System.Reflection;
using Delta.Net;
using Delta.Protocol;
using Newtonsoft.Json.Linq;
using Xunit;

public class ProtocolTests : ServerTest
{
    class ItemInfoProtocol : Util_Protocol.ProtocolBaseGet<ItemInfoProtocol, ItemInfoReq, ItemInfoRes> { }

    class BagExpandProtocol : Util_Protocol.ProtocolBaseGet<BagExpandProtocol, BagExpandReq, BagExpandRes> { }

    [Fact]
    public void A_protocol_sent_on_its_own_reaches_its_action_and_parses_the_answer()
    {
        Server.State["Items"] = new JArray(new JObject(), new JObject());
        object handed = null;
        bool success = false;
        ItemInfoProtocol protocol = ItemInfoProtocol.Send(new ItemInfoReq(), (p, ok) => { handed = p; success = ok; });
        Until(() => protocol.bDone);

        Assert.True(success);
        Assert.Same(protocol, handed);
        Assert.Equal(0, protocol.returnCode);
        Assert.Equal(2, protocol.ResData.Items.Length);
    }

    [Fact]
    public void A_failing_return_code_reaches_the_callback_as_failure()
    {
        bool? success = null;
        BagExpandProtocol protocol = BagExpandProtocol.Send(new BagExpandReq(), (p, ok) => success = ok);
        Until(() => protocol.bDone);

        Assert.False(success);
        Assert.Equal(GameServer.UnknownAction, protocol.returnCode);
        Assert.Null(protocol.ResData);
    }

    [Fact]
    public void A_server_request_escapes_its_strings_when_its_class_says_so()
    {
        ServerRequest<SetOptionReq, SetOptionRes> request = new ServerRequest<SetOptionReq, SetOptionRes>();
        request.req.isNotiAds = 1;
        request.req.PushId = "a b/c";
        Run(request.Send());

        Assert.True(request.IsSuccess());
        Assert.Equal((1, 1), (request.res.isNotiAds, request.res.isNotiPush));
        Assert.Equal("a%20b%2Fc", (string)Server.State["Options"]["PushId"]);
    }

    [Fact]
    public void An_answer_that_does_not_parse_succeeds_only_where_parsing_errors_are_ignored()
    {
        using (LocalHttp http = new LocalHttp())
        {
            http.Routes["/CatcherInfo"] = (request, response) => "{\"ReturnCode\":0,\"Response\":{\"UpdateUTime\":\"soon\",\"IntervalSec\":60}}";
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
        }
    }

    [Fact]
    public void Every_request_goes_to_its_action_and_an_answer_parses_into_its_response()
    {
        Type[] requests = typeof(ReqHeader).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ReqHeader))).ToArray();
        Assert.True(requests.Length > 60);
        using (LocalHttp http = new LocalHttp())
        {
            Connection.Servers["Game"] = http.Url;
            foreach (Type request in requests)
            {
                string action = request.GetCustomAttribute<ActionAttribute>().name;
                http.Routes["/" + action] = (r, response) => "{\"ReturnCode\":0,\"Response\":{}}";
                Type response = request.Assembly.GetType(request.FullName.Substring(0, request.FullName.Length - 3) + "Res") ?? typeof(object);
                object parsed = null;
                Action<int, object> answered = (code, res) => parsed = res;
                MethodInfo send = typeof(Connection).GetMethod("Send").MakeGenericMethod(response);
                Delegate callback = Delegate.CreateDelegate(typeof(Action<,>).MakeGenericType(typeof(int), response), answered.Target, answered.Method);
                Run((System.Collections.IEnumerator)send.Invoke(null, new object[] { Activator.CreateInstance(request), callback }));
                Assert.True(http.Last("/" + action) != null && response.IsInstanceOfType(parsed), action);
            }
        }
    }
}
