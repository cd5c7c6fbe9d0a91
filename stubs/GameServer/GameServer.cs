// Stand-in for the game server: an HTTP server on 127.0.0.1 holding one player's state, seeded
// from a JSON file. Each action the game posts to /<Action> is answered from that state and the
// request as {"ReturnCode": code, "Response": {...}}; an action it does not know gets code 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameServer : IDisposable
{
    public const int UnknownAction = 404;

    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, Func<JObject, JToken>> actions = new Dictionary<string, Func<JObject, JToken>>();

    /// <summary>The player's state; tests may read it, under a lock on it.</summary>
    public readonly JObject State;

    public string Url { get; private set; }

    /// <summary>An answer with a failing return code.</summary>
    public class Refusal : Exception
    {
        public readonly int Code;

        public Refusal(int code, string message) : base(message)
        {
            Code = code;
        }
    }

    public GameServer(string seedFile)
    {
        State = JObject.Parse(File.ReadAllText(seedFile));
        actions["ItemInfo"] = req => new JObject { ["Items"] = State["Items"] };
        actions["UserInfo"] = req => new JObject { ["Info"] = State["UserInfo"] };
        actions["CatcherInfo"] = req => new JObject { ["UpdateUTime"] = State["Catcher"]["UpdateUTime"], ["IntervalSec"] = State["Catcher"]["IntervalSec"], ["List"] = State["Catcher"]["List"] };
        actions["CatcherGetNew"] = CatcherGetNew;
        actions["ContestEnter"] = ContestEnter;
        actions["StageStart"] = StageStart;
        actions["UserInfoBrief"] = UserInfoBrief;

        // A seeded catcher with "finishIn" started just now and finishes that many seconds from now.
        foreach (JObject catcher in State["Catcher"]["List"])
        {
            if (catcher.Remove("finishIn", out JToken finishIn))
            {
                catcher["stTime"] = Now() - 10;
                catcher["fiTime"] = Now() + (long)finishIn;
            }
        }
    }

    public const int TooEarly = 617, NotVip = 618, NotEnoughCash = 619, NoEmptySlot = 620;
    public const int NoSuchContest = 621, LevelOutOfTier = 622, NotEnoughGold = 623, NoSuchUser = 624, NoStamina = 625;

    /// <summary>Enters a contest tier the player's level is in and whose fee the gold covers. The
    /// fee is taken when the stage starts; the answer gives the gold as it will then be.</summary>
    JToken ContestEnter(JObject req)
    {
        JObject user = (JObject)State["UserInfo"];
        JToken contest = State["Contests"][(string)req["tiIndex"]] ?? throw new Refusal(NoSuchContest, "no such contest");
        int tier = (int)req["ClassOfLevel"];
        int level = (int)user["Level"];
        if (tier < 1 || tier > 4 || level < (int)contest["EntryLevel"][tier - 1] || (tier < 4 && level >= (int)contest["EntryLevel"][tier]))
            throw new Refusal(LevelOutOfTier, "level not in this tier");
        int fee = (int)contest["EntryFee"][tier - 1];
        if ((int)user["Gold"] < fee)
            throw new Refusal(NotEnoughGold, "not enough gold");
        State["PendingFee"] = fee;
        DateTime today = DateTime.Now;
        return new JObject
        {
            ["key"] = new JObject { ["Year"] = today.Year, ["Month"] = today.Month, ["Day"] = today.Day, ["tiIndex"] = req["tiIndex"], ["ClassOfLevel"] = tier },
            ["Gold"] = (int)user["Gold"] - fee,
        };
    }

    /// <summary>Starts a stage: takes a pending contest fee and one stamina (none left: 625).</summary>
    JToken StageStart(JObject req)
    {
        JObject user = (JObject)State["UserInfo"];
        if ((int)user["Stamina"] < 1)
            throw new Refusal(NoStamina, "no stamina");
        user["Gold"] = (int)user["Gold"] - (int)(State["PendingFee"] ?? 0);
        State["PendingFee"] = 0;
        user["Stamina"] = Math.Max(0, (int)user["Stamina"] - 1);
        return new JObject { ["Stamina"] = user["Stamina"], ["StaminaUTime"] = Now(), ["MyTopFishSize"] = 0 };
    }

    /// <summary>A player's profile by UID: the player's own or another's.</summary>
    JToken UserInfoBrief(JObject req)
    {
        string uid = (string)req["UID"];
        JToken user = new[] { State["UserInfo"] }.Concat(State["Users"]).FirstOrDefault(u => (string)u["UID"] == uid) ?? throw new Refusal(NoSuchUser, "no such user");
        return new JObject { ["Info"] = new JObject { ["UID"] = user["UID"], ["NickName"] = user["NickName"], ["Level"] = user["Level"], ["ProfileImgUrl"] = user["ProfileImgUrl"] } };
    }

    /// <summary>Fills the empty catcher slots of the type asked for. Normal ones come once an
    /// interval after the last time (too early: 617) and restart it; VIP ones need a VIP level; cash
    /// ones cost cash unless free.</summary>
    JToken CatcherGetNew(JObject req)
    {
        JObject catcher = (JObject)State["Catcher"];
        JObject user = (JObject)State["UserInfo"];
        int type = (int)req["Type"];
        bool free = (int)req["IsFree"] != 0;
        JObject answer = new JObject();
        if (type == 0)
        {
            if (!free && Now() < (long)catcher["UpdateUTime"] + (long)catcher["IntervalSec"])
                throw new Refusal(TooEarly, "the next catcher comes later");
            catcher["UpdateUTime"] = Now();
        }
        JArray list = (JArray)catcher["List"];
        JArray added = new JArray();
        foreach (JObject slot in catcher["Slots"])
        {
            if ((int)slot["type"] == type && !list.Any(c => (int)c["idx"] == (int)slot["idx"]))
                added.Add(new JObject(slot) { ["stTime"] = 0, ["fiTime"] = 0 });
        }
        if (type != 0 && added.Count == 0)
            throw new Refusal(NoEmptySlot, "no empty catcher slot");
        if (type == 1 && (int)user["VipLevel"] < 1)
            throw new Refusal(NotVip, "VIP only");
        if (type > 1 && !free)
        {
            int cost = (int)catcher["Cost"][type.ToString()];
            if ((int)user["Cash"] < cost)
                throw new Refusal(NotEnoughCash, "not enough cash");
            user["Cash"] = (int)user["Cash"] - cost;
            answer["Cash"] = user["Cash"];
        }
        foreach (JToken c in added)
            list.Add(c);
        answer["UpdateUTime"] = catcher["UpdateUTime"];
        answer["List"] = added;
        return answer;
    }

    public static long Now()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public void Start(int port)
    {
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            string action = context.Request.Url.AbsolutePath.Trim('/');
            JObject answer = new JObject();
            try
            {
                JObject req = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                if (!actions.TryGetValue(action, out var handle))
                    throw new Refusal(UnknownAction, "unknown action " + action);
                lock (State)
                    answer["Response"] = handle(req);
                answer["ReturnCode"] = 0;
            }
            catch (Refusal r)
            {
                answer["ReturnCode"] = r.Code;
                answer["Message"] = r.Message;
            }
            catch (Exception e) when (e is JsonException || e is InvalidCastException || e is NullReferenceException)
            {
                answer["ReturnCode"] = 400;
                answer["Message"] = e.Message;
            }
            Console.WriteLine("[GameServer] " + action + " -> " + answer["ReturnCode"]);
            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
