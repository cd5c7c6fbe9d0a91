using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player's profile picture, loaded from its URL; kept pictures are reused by UID.
/// </summary>
public class UI_UserPicture : MonoBehaviour
{
	static Dictionary<string, Texture> kept = new Dictionary<string, Texture>();

	public UITexture pictureTexture;
	public GameObject noPicture;

	public void SetNoPicture()
	{
		UnityHelper.SetActive(pictureTexture, false);
		UnityHelper.SetActive(noPicture, true);
	}

	/// <summary>
	/// Shows the picture at url; with keep, it is kept for this uid and not loaded again.
	/// </summary>
	public void Set(string url, string uid, bool keep)
	{
		Texture picture;
		if (kept.TryGetValue(uid, out picture))
		{
			Show(picture);
		}
		else
		{
			StartCoroutine(cLoad(url, uid, keep));
		}
	}

	IEnumerator cLoad(string url, string uid, bool keep)
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			SetNoPicture();
			yield break;
		}
		Texture picture = www.texture;
		if (keep)
		{
			kept[uid] = picture;
		}
		Show(picture);
	}

	void Show(Texture picture)
	{
		UnityHelper.SetActive(noPicture, false);
		UnityHelper.SetActive(pictureTexture, true);
		pictureTexture.mainTexture = picture;
	}
}
