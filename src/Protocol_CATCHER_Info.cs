/// <summary>
/// The catcher list: the answer replaces the catcher manager's list and its get-new schedule.
/// </summary>
public class Protocol_CATCHER_Info : Util_Protocol.ProtocolBaseGet<Protocol_CATCHER_Info, Delta.Protocol.CatcherInfoReq, Delta.Protocol.CatcherInfoRes>
{
	protected override void OnReceived()
	{
		CatcherDataManager manager = kSingletonPersistent<CatcherDataManager>.Instance;
		manager.getUpdateTime = ResData.UpdateUTime;
		manager.updateIntervalTime = ResData.IntervalSec;
		manager.catcherInfoList.Clear();
		if (null != ResData.List)
		{
			manager.catcherInfoList.AddRange(ResData.List);
		}
	}
}
