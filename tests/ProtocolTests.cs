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
}
