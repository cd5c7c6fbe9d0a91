using System.Collections;

/// <summary>
/// A request a coroutine sends and waits for: fill req, yield return Send(), then read res when
/// IsSuccess(). With openErrorMsgBoxWhenReqFailed a failure also opens a message popup.
/// </summary>
public class ServerRequest<Req, Res>
	where Req : Delta.Protocol.ReqHeader, new()
	where Res : class
{
	public Req req = new Req();
	public Res res;
	public int returnCode = Delta.Net.Connection.CodeNoAnswer;
	public bool openErrorMsgBoxWhenReqFailed;

	public IEnumerator Send()
	{
		return Delta.Net.Connection.Send<Res>(req, (code, answer) =>
		{
			returnCode = code;
			res = answer;
			if (!IsSuccess() && openErrorMsgBoxWhenReqFailed)
			{
				UI_PopupManager.sOpenMessagePopup(10016, 10017);
			}
		});
	}

	public bool IsSuccess()
	{
		return returnCode == 0 && res != null;
	}
}
