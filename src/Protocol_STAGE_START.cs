/// <summary>
/// Starts a stage; the stamina the server sends back replaces the account's (kept when absent).
/// </summary>
public class Protocol_STAGE_START : Util_Protocol.ProtocolBaseGet<Protocol_STAGE_START, Delta.Protocol.StageStartReq, Delta.Protocol.StageStartRes>
{
	protected override void OnReceived()
	{
		if (ResData.Stamina.HasValue)
		{
			Global.account.userInfo.Stamina = ResData.Stamina.Value;
		}
	}
}
