/// <summary>
/// New catchers: the answer's catchers join the catcher manager's list (replacing any with the same
/// idx) and its time restarts the get-new schedule.
/// </summary>
public class Protocol_CATCHER_GetNew : Util_Protocol.ProtocolBaseGet<Protocol_CATCHER_GetNew, Delta.Protocol.CatcherGetNewReq, Delta.Protocol.CatcherGetNewRes>
{
	protected override void OnReceived()
	{
		CatcherDataManager manager = kSingletonPersistent<CatcherDataManager>.Instance;
		manager.getUpdateTime = ResData.UpdateUTime;
		if (null != ResData.List)
		{
			foreach (Delta.Protocol.CatcherInfo info in ResData.List)
			{
				manager.catcherInfoList.RemoveAll(x => x.idx == info.idx);
				manager.catcherInfoList.Add(info);
			}
		}
	}
}
