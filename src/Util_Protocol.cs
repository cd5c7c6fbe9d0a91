using System;
using UnityEngine;

public static class Util_Protocol
{
	/// <summary>
	/// A request sent on its own. Send starts it and returns at once; when the answer comes,
	/// returnCode and ResData are set, a successful answer is handed to the manager that keeps it
	/// (OnReceived), bDone turns true and the callback gets (this protocol, success). A coroutine
	/// waits with: while (!protocol.bDone) yield return protocol.Wait();
	/// </summary>
	public class ProtocolBaseGet<P, Req, Res>
		where P : ProtocolBaseGet<P, Req, Res>, new()
		where Req : Delta.Protocol.ReqHeader
		where Res : class
	{
		public Req ParamData;
		public Res ResData;
		public int returnCode = Delta.Net.Connection.CodeNoAnswer;
		public bool bDone;

		Coroutine running;

		public static P Send(Req req, Action<object, bool> callback)
		{
			P protocol = new P();
			protocol.ParamData = req;
			protocol.running = Delta.Net.Connection.Instance.StartCoroutine(Delta.Net.Connection.Send<Res>(req, (code, res) =>
			{
				protocol.returnCode = code;
				protocol.ResData = res;
				bool success = code == 0;
				if (success)
				{
					protocol.OnReceived();
				}
				protocol.bDone = true;
				if (callback != null)
				{
					callback(protocol, success);
				}
			}));
			return protocol;
		}

		/// <summary>
		/// Hands a successful answer to the manager that keeps its data, before the callback runs.
		/// </summary>
		protected virtual void OnReceived()
		{
		}

		public Coroutine Wait()
		{
			return running;
		}
	}
}
