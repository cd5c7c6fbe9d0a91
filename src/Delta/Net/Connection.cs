using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Delta.Protocol;

namespace Delta.Net
{
    /// <summary>
    /// The one transport to the game server. A request is posted as JSON to &lt;server&gt;/&lt;Action&gt;;
    /// the answer is {"ReturnCode": code, "Response": {...}}, code 0 meaning success. The instance
    /// only hosts the coroutines of requests sent on their own.
    /// </summary>
    public class Connection : kSingletonPersistent<Connection>
    {
        public const int CodeNoAnswer = -1;  // no answer, or an answer that is not JSON
        public const int CodeParseError = -2;  // the response does not parse into its class

        static Dictionary<string, string> servers;

        /// <summary>
        /// Server addresses by ServerTypeAttribute.Type name, from the setting Resources/ServerSetting.
        /// </summary>
        public static Dictionary<string, string> Servers
        {
            get
            {
                if (servers == null)
                {
                    servers = JsonConvert.DeserializeObject<Dictionary<string, string>>(Resources.Load<TextAsset>("ServerSetting").text);
                }
                return servers;
            }
        }

        /// <summary>
        /// Sends the request and waits for its answer, then hands the return code and the parsed
        /// response (null unless the code is 0 and it parsed) to answered.
        /// </summary>
        public static IEnumerator Send<Res>(ReqHeader req, Action<int, Res> answered) where Res : class
        {
            Type type = req.GetType();
            string server = Servers[type.GetCustomAttribute<ServerTypeAttribute>().type.ToString()];
            string url = server.TrimEnd('/') + "/" + type.GetCustomAttribute<ActionAttribute>().name;

            JObject body = JObject.FromObject(req);
            if (type.IsDefined(typeof(EscapeDataStringAttribute)))
            {
                foreach (JValue value in body.DescendantsAndSelf().OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
                {
                    value.Value = Uri.EscapeDataString((string)value.Value);
                }
            }

            WWW www = new WWW(url, Encoding.UTF8.GetBytes(body.ToString(Formatting.None)), new Dictionary<string, string> { { "Content-Type", "application/json" } });
            yield return www;

            int code = CodeNoAnswer;
            Res res = null;
            if (string.IsNullOrEmpty(www.error))
            {
                try
                {
                    JObject answer = JObject.Parse(www.text);
                    code = answer.Value<int>("ReturnCode");
                    if (code == 0)
                    {
                        bool ignoreErrors = type.IsDefined(typeof(IgnoreParsingErrorAttribute));
                        JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings { Error = (sender, e) => e.ErrorContext.Handled = ignoreErrors });
                        res = (answer["Response"] ?? new JObject()).ToObject<Res>(serializer);
                    }
                }
                catch (JsonException e)
                {
                    code = code == 0 ? CodeParseError : CodeNoAnswer;
                    Debug.LogWarning(string.Format("{0}: {1}", url, e.Message));
                }
            }
            else
            {
                Debug.LogWarning(string.Format("{0}: {1}", url, www.error));
            }
            answered(code, res);
        }
    }
}
