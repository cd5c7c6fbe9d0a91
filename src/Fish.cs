/*
 * Holds the combat state of a hooked fish: HP, a steel-scale pool that absorbs non-penetrating
 * damage before HP, and a stress meter checked against a randomly drawn limit. Awake registers the
 * instance in the static current, creates its CustomTime and attaches the size prefab. HP values
 * are only computed in Init, so before it maxHP is 100 and currentHP is 0, which makes SetDamage
 * return at once. SetDamage, AddHP and SetHPByRate change HP and push ratios to the
 * PlayingUISystem bars, while Update warns the rod as stress nears the limit and forwards stress
 * to LandingControlDataManager.
 */
using UnityEngine;

public class Fish : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened fish; nothing in this class clears it.
    /// </summary>
    public static Fish current = null;

    public FishRope fishRope;

    public Transform fishObject;
    public int deviceVibrationMillisecond = 200;
    public float farDistance = 2.0f;
    public float nearDistance = 0.5f;
    public float comminingSpeed = 1.0f;
    public float commingDistance = -3.0f;
    public float comminingVelocity = 1.0f;
    [HideInInspector]
    public float getFishSize;
    [HideInInspector]
    public int getFishGrade;
    [HideInInspector]
    public uint getLandingTensionTableIndex;
    public Table.delta_T_Fish.Data fishTable;
    /// <summary>
    /// Stays null if the size prefab fails to instantiate, and SetFishLength then does nothing.
    /// </summary>
    FishSize fishSize;
    public string fishSizePrefab = string.Empty;
    float currentHP;

    float maxHP = 100.0f;

    /// <summary>
    /// Absorbs damage before currentHP; HaveSteelScale and SetDamage treat any value at or below
    /// 0.01 as gone.
    /// </summary>
    float steelScaleHp;
    float maxSteelScaleHp = 100.0f;

    CustomTime customTime;

    #region stress
    [Range(1.0f, 1000.0f)]
    public float stressStrength = 1.0f;
    [Range(0.0f, 1000.0f)]
    public float stressDecay = 3.0f;
    [Range(1.0f, 1000.0f)]
    public float stressMax = 5.0f;
    [Range(0f, 1.0f)]
    public float stressRelieveRateAtFishTurn = 0.1f;
    float stress;
    /// <summary>
    /// Null means no limit has been drawn yet; IsOverStressLimit draws one lazily, and Update shows
    /// the warning effect only while a limit exists.
    /// </summary>
    float? stressLimit;
    public float stressLimitRandomMin = 3.0f;
    public float stressLimitRandomMax = 5.0f;
    /// <summary>
    /// The warning plays once stress exceeds the limit minus this offset, e.g. a drawn limit of 4.2
    /// with offset 1 warns above 3.2.
    /// </summary>
    public float stressWarnOffset = 1.0f;

    #region charge
    [Range(1f, 100f)]
    public float chargeSpeedRandomMin = 1.5f;
    [Range(1f, 100f)]
    public float chargeSpeedRandomMax = 3.0f;
    [Range(1f, 100f)]
    public float chargeSpeedDragRandomMin = 1.0f;
    [Range(1f, 100f)]
    public float chargeSpeedDragRandomMax = 2.0f;
    #endregion charge

    /// <summary>
    /// Draws a limit between stressLimitRandomMin and stressLimitRandomMax when none exists; once
    /// stress passes it the limit is cleared, so the next call draws a fresh one.
    /// </summary>
    public bool IsOverStressLimit()
    {
        if (stressLimit == null)
        {
            stressLimit = UnityEngine.Random.Range(stressLimitRandomMin, stressLimitRandomMax);
        }

        if (this.stress > stressLimit.Value)
        {
            stressLimit = null;
            return true;
        }
        return false;
    }

    public void RelieveStress()
    {
        // Keeps this fraction of the stress, e.g. the default 0.1 turns 5 into 0.5.
        this.stress *= stressRelieveRateAtFishTurn;
    }

    public void AddStress(float stressStrength)
    {
        // The parameter shadows the field; both are multiplied with deltaTime, so argument 2,
        // strength 1 and a 0.02 s frame add 0.04, clamped at stressMax.
        this.stress += stressStrength * this.stressStrength * Time.deltaTime;

        if (this.stress > this.stressMax)
        {
            this.stress = this.stressMax;
        }
    }

    public void FreeStress()
    {
        if (this.stress > 0f)
        {
            // Decays by stressDecay per second and is clamped at zero.
            this.stress -= Time.deltaTime * stressDecay;
            if (this.stress < 0f)
            {
                this.stress = 0f;
            }
        }
    }

    public void ResetStress()
    {
        this.stress = 0f;
    }

    public float GetStress()
    {
        return stress;
    }
    #endregion stress

    #region HP
    public float CurrentHP
    {
        get
        {
            return currentHP;
        }
    }

    public bool HaveSteelScale()
    {
        return steelScaleHp > 0.01f ? true : false;
    }

    public CustomTime CustomTime
    {
        get
        {
            return customTime;
        }
    }
    #endregion HP

    GameObject hpTarget = null;

    void Awake()
    {
        current = this;
        customTime = new CustomTime(true);

        // Snaps the fish to its parent's origin.
        transform.localPosition = Vector3.zero;

        var go = ResourcesManager.Instantiate(fishSizePrefab);
        if (null != go)
        {
            go.transform.parent = transform;
            fishSize = go.GetComponent<FishSize>();
        }

        // Falls back to this object's own transform when none is assigned.
        if (null == fishObject)
        {
            fishObject = transform;
        }
    }

    public void Init(Table.delta_T_Fish.Data newFishTable, float fishSize, int fishGrade, float initialHpRate, bool noSteelScale = false)
    {
        getFishSize = fishSize;
        getFishGrade = fishGrade;
        fishTable = newFishTable;

        // Runs before the table check, so the landing tension index is set even when the HP
        // calculation below is skipped.
        SetLandingTansionTableIndex();

        Table.delta_T_FormulaValue.Data formulaValuData = kSingletonPersistent<TableManager>.Instance.formulaValue.GetData(1);
        // If either table row is missing, all HP values keep their previous state and no bars are
        // updated.
        if (null != fishTable && null != formulaValuData)
        {
            var fHpContValadd = 1f;

            // The size is multiplied by 10 before it is passed on.
            maxHP = GlobalFunction.GetFishToHP(formulaValuData, this.getFishSize * 10f, this.getFishGrade, fishTable.FishCarpTrue);

            if (null != Stage.current && null != Stage.current.stageTableData)
            {
                fHpContValadd = Stage.current.stageTableData.FHpContValadd;
            }

            // For example base 1000 × FHpContVal 1.2 × FHpContValadd 1.5 gives 1800. With no stage
            // data the multiplier stays 1.
            maxHP = maxHP * fishTable.FHpContVal * fHpContValadd;

            var fishingLineItem = Global.myInventory.GetFishingLineInSlot();
            if (null != fishingLineItem)
            {
                if (null != fishingLineItem.itemTableData)
                {
                    var fishingLinedata = kSingletonPersistent<TableManager>.Instance.fishingLine.GetData(fishingLineItem.itemTableData.uiID);
                    if (null != fishingLinedata)
                    {
                        // The chance is the fish's ResStPr minus the line's ResMinusPr on a 10000
                        // scale; on success maxHP grows by an amount derived from maxHP and
                        // ResPer.
                        if (Probability.JustTime(fishTable.ResStPr - fishingLinedata.ResMinusPr, 10000))
                        {
                            maxHP += GlobalFunction.GetGlobalRateToCeilFloat(maxHP, fishTable.ResPer, 10000);
                        }
                    }
                }
            }

            // Computed after the bonus, so the steel-scale pool scales with the final maxHP.
            maxSteelScaleHp = GlobalFunction.GetGlobalRateToCeilFloat(maxHP, fishTable.StrScPer, 10000);

            if (noSteelScale)
            {
                steelScaleHp = 0f;
            }
            else
            {
                steelScaleHp = maxSteelScaleHp;
            }

            // For example maxHP 1800 with initialHpRate 0.5 starts the fish at 900.
            currentHP = maxHP * initialHpRate;

            UpdateHP_Bar();
            UpdateSteelScaleHp_Bar();
        }
    }

    public void SetFishLength(float length)
    {
        if (null != fishSize)
        {
            fishSize.SetFishLength(length, transform);
        }
    }

    void SetLandingTansionTableIndex()
    {
        getLandingTensionTableIndex = GlobalFunction.GetLandingTensionTableIndex(getFishSize);
    }

    public void OnPause()
    {
        customTime.Pause();
    }

    public void OnResume()
    {
        customTime.Resume();
    }

    void OnEnable()
    {
        if (null != fishRope)
        {
            fishRope.gameObject.SetActive(true);
        }
    }

    void OnDisable()
    {
        if (null != fishRope)
        {
            fishRope.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // OnPause and OnResume pause and resume this timer.
        customTime.Update();

        if (FishingRod.current != null && stressLimit.HasValue)
        {
            if (GetStress() > stressLimit.Value - stressWarnOffset)
            {
                FishingRod.current.PlayLandingForceMaxEffect();
            }
            else
            {
                FishingRod.current.StopLandingForceMaxEffect();
            }
        }

        if (null != LandingControlDataManager.singletone)
        {
            LandingControlDataManager.singletone.SetFishStress(GetStress());
        }
    }

    public void SetHPTarget(Transform target)
    {
        // The marker is created once and parented to the fish; every call places it at the fish's
        // x and z and at the target's height plus the water-surface offset.
        if (null == hpTarget)
        {
            hpTarget = new GameObject("hp_target");
            if (null != hpTarget)
            {
                hpTarget.transform.position = new Vector3(transform.position.x, target.position.y + PlayingMainSystem.Instance.hpTargetOffsetHeightOnWaterSuface, transform.position.z);
                hpTarget.transform.parent = transform;
            }
        }
        if (null != hpTarget)
        {
            hpTarget.transform.position = new Vector3(transform.position.x, target.position.y + PlayingMainSystem.Instance.hpTargetOffsetHeightOnWaterSuface, transform.position.z);
        }
        PlayingUISystem.Instance.SetLandingFishInfo_Target(hpTarget.transform);
    }

    void UpdateHP_Bar()
    {
        PlayingUISystem.Instance.SetFishHP(currentHP / maxHP);
    }

    void UpdateSteelScaleHp_Bar()
    {
        PlayingUISystem.Instance.SetFishSteelScaleHp(steelScaleHp / maxSteelScaleHp);
    }

    /// <summary>
    /// Does nothing once HP is 0. Non-penetrating damage goes wholly to the steel scale while it
    /// holds more than 0.01, and any excess is not carried to HP; penetrating damage, or damage
    /// with no scale left, hits HP and zeroes the scale.
    /// </summary>
    public void SetDamage(float damage, bool penetrateDamage = false, bool isCriticalHit = false, bool isCriticalDoubleHit = false)
    {
        if (currentHP <= 0)
        {
            return;
        }

        // dmgrate is a percentage and defaults to 100, e.g. dmgrate 50 turns 40 damage into 20.
        damage = damage * (Wenzil.Console.AdminOverride.dmgrate ?? 100) / 100f;

        if (!penetrateDamage && steelScaleHp > 0.01f)
        {
            steelScaleHp -= damage;
        }
        else
        {
            currentHP -= damage;
            this.steelScaleHp = 0;
        }

        if (currentHP <= 0)
        {
            currentHP = 0;
        }

        if (damage > 0)
        {
            // Shown negated and truncated, e.g. 12.7 damage displays as -12.
            PlayDamageEffect((int)(-damage), isCriticalHit, isCriticalDoubleHit);
        }

        UpdateHP_Bar();
        UpdateSteelScaleHp_Bar();
    }

    public float GetCurrentHpRate()
    {
        return (currentHP / maxHP);
    }

    public void AddHP(float rate)
    {
        // Not capped at maxHP, so HP can rise above it.
        currentHP += maxHP * rate;
        PlayRecoveryEffect((int)(maxHP * rate));

        UpdateHP_Bar();
    }

    public void SetHPByRate(float rate)//회복없음
    {
        // Unlike AddHP, shows no recovery text.
        currentHP = maxHP * rate;

        UpdateHP_Bar();
    }

    public bool IsFullHP()
    {
        // Counts as full only at 105% of maxHP, e.g. 1050 for a max of 1000, which AddHP can reach
        // since it has no cap.
        if (currentHP >= maxHP + maxHP * 0.05)
        {
            return true;
        }
        return false;
    }

    #region damage effect
    void PlayDamageEffect(int _damage, bool isCriticalHit, bool isCriticalDoubleHit)
    {
        PlayingUISystem.Instance.ShowFishDamageText(_damage, isCriticalHit, isCriticalDoubleHit);
        // A double-critical flag without a critical hit falls into the normal effect.
        if (!isCriticalHit)
        {
            PlayingUISystem.Instance.ShowDamageEffect(true);
        }
        else if (isCriticalDoubleHit)
        {
            PlayingUISystem.Instance.ShowDoubleCriticalDamageEffect(true);
        }
        else
        {
            PlayingUISystem.Instance.ShowCriticalDamageEffect(true);
        }
    }

    void PlayRecoveryEffect(int _recovery)
    {
        PlayingUISystem.Instance.ShowFishRecoveryText(_recovery);
    }
    #endregion
}
