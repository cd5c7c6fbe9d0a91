using UnityEngine;

/// <summary>
/// The play scene's HUD: the hooked fish's HP and armour, damage and recovery numbers, hit
/// effects, and the fish info that follows the fish on screen.
/// </summary>
public class PlayingUISystem : MonoBehaviour
{
	public static PlayingUISystem Instance { get; private set; }

	public GameObject uiRoot;
	public UILabel fishHpLabel;
	public UILabel steelScaleHpLabel;
	public UILabel damageLabel;
	public UILabel recoveryLabel;
	public GameObject damageEffect;
	public GameObject criticalDamageEffect;
	public GameObject doubleCriticalDamageEffect;
	public Crossbar landingFishInfo;

	public static bool HasInstance()
	{
		return null != Instance;
	}

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	static string Percent(float rate)
	{
		return Mathf.Ceil(rate * 100f) + "%";
	}

	public void SetFishHP(float rate)
	{
		Util_NGUI.Label_SetText(fishHpLabel, Percent(rate));
	}

	public void SetFishSteelScaleHp(float rate)
	{
		Util_NGUI.Label_SetText(steelScaleHpLabel, Percent(rate));
	}

	/// <summary>
	/// The damage as given (negative), marked ! for a critical hit and !! for a double one.
	/// </summary>
	public void ShowFishDamageText(int damage, bool isCriticalHit, bool isCriticalDoubleHit)
	{
		Util_NGUI.Label_SetText(damageLabel, damage + (isCriticalHit ? (isCriticalDoubleHit ? "!!" : "!") : ""));
	}

	public void ShowDamageEffect(bool show)
	{
		UnityHelper.SetActive(damageEffect, show);
	}

	public void ShowCriticalDamageEffect(bool show)
	{
		UnityHelper.SetActive(criticalDamageEffect, show);
	}

	public void ShowDoubleCriticalDamageEffect(bool show)
	{
		UnityHelper.SetActive(doubleCriticalDamageEffect, show);
	}

	public void ShowFishRecoveryText(int recovery)
	{
		Util_NGUI.Label_SetText(recoveryLabel, "+" + recovery);
	}

	public void SetLandingFishInfo_Target(Transform target)
	{
		if (null != landingFishInfo)
		{
			landingFishInfo.worldTarget = target;
		}
	}
}
