using System;
using System.Collections;
using System.Collections.Generic;
using Delta.Protocol;

/// <summary>
/// Other players' profiles, asked of the game server by UID and kept once known.
/// </summary>
public class UserDataManager : kSingletonPersistent<UserDataManager>
{
	Dictionary<string, UserInfoBrief> profiles = new Dictionary<string, UserInfoBrief>();

	/// <summary>
	/// Hands the profile to onResponse: at once when it is kept (unless refresh), else when the
	/// server answers.
	/// </summary>
	public void RequestByFbId(string uid, Action<RequestData<string, UserInfoBrief>> onResponse, bool refresh)
	{
		UserInfoBrief profile;
		if (!refresh && profiles.TryGetValue(uid, out profile))
		{
			onResponse(new RequestData<string, UserInfoBrief>(profile, true));
		}
		else
		{
			StartCoroutine(cRequest(uid, onResponse));
		}
	}

	IEnumerator cRequest(string uid, Action<RequestData<string, UserInfoBrief>> onResponse)
	{
		ServerRequest<UserInfoBriefReq, UserInfoBriefRes> request = new ServerRequest<UserInfoBriefReq, UserInfoBriefRes>();
		request.req.UID = uid;
		yield return request.Send();

		UserInfoBrief profile = request.IsSuccess() ? request.res.Info : null;
		if (null != profile)
		{
			profiles[uid] = profile;
		}
		onResponse(new RequestData<string, UserInfoBrief>(profile, null != profile));
	}
}
