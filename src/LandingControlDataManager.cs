/*
 * Holds the tuning numbers for the fish landing minigame as a scene component that other code
 * reaches through the static singletone field, which Awake sets. SetDataToPlayInfoTable copies
 * shared values from the play-info table. SetDataToFishTable derives per-catch values by placing
 * the fish's size within fish and rod table ranges. Any value that neither method touches keeps
 * its field default. When isEasyLanding is on, a debug overlay is found or instantiated under the
 * playing UI root, kept in step with the flag each frame, and fed text by the Set* methods.
 */
using UnityEngine;
using Newtonsoft.Json;

public class LandingControlDataManager : MonoBehaviour
{
    /// <summary>
    /// Every Awake overwrites this, so with several instances the last one awakened is the one
    /// returned.
    /// </summary>
    public static LandingControlDataManager singletone = null;

    // 쉬운 퍼즐 view 를 사용할 것인지? (개발자 테스트용도)
    public bool isEasyLanding = false;


    [HideInInspector] public bool isForcePreSignal = false;    
    [HideInInspector] public bool isForceRealSignal = false;    

    [HideInInspector] public bool isLandingFailedOnOrOff = false;


    /// <summary>
    /// While this is null, Update retries creating the overlay every frame, so the overlay appears
    /// once the flag is on and the playing UI exists.
    /// </summary>
    private GameObject debugEasyLandingGameObject = null;
    private DebugEasyLanding debugEasyLanding = null;

    // 너무 멀어서 실패시키는 거리.
    private float landingFailedFar = 8f;
    // 너무 가까워서 성공시키는 거리.
    private float landingSuccessNear = -1f;

    // 실패나 성공의 메시지 애니 작동후 접속 끊는 시간.
    // 이 시간 사이에 접을 경우 메시지 애니 통과.
    private float notInputLandingFailTime = 2f;


    // 낚시대에 설정되어있는 공격력의 가중치 
    private float pullMoveMaxForce = 50f;
    // 추가 되어가는 시간당 공격력의 가중치
    private float secondAddPullMoveForce = 1.1f;
    // 전체의 속도에 대한 가중치
    private float startLerfAniSpeedRange = 100f;
    private float endLerfAniSpeedRange = 10f;

    // 낚시대와 붙었을때의 낮아지는 속도
    private float startSpeedDownRange = 1f;
    private float endSpeedDownRange = 0.8f;
    
    // 최소 최대중 하나를 정해서 변경
    private float patternChangeTimeMin = 3f;
    private float patternChangeTimeMax = 3f;

    // 텐션의 값 변경
    private float addSecondTensionValue = 1f;
    // 끌어 당기면 추가되는 텐션
    private float patternChangeTension = 1f;
    // 물고기 실패시키는 텐션
    private float landingFailedTension = 90f;

    // 게이지 딜레이 시간
    private float landingFailedTensionTime = 2.5f;


    // 물고기의 시작 애니메이션 속도
    private float startAnimationSpeed = 0.5f;

    // 물고기의 일반 무브 애니메이션 속도
    private float moveAnimationSpeed = 1f;
    
    // 물고기의 낚시대와 붙었을때의 애니메이션 속도
    private float risingAnimationSpeed = 1f;


    /// <summary>
    /// These give the landing logic read access to the values. Only NotInputLandingFailTime also
    /// has a setter, so other code can change that delay directly.
    /// </summary>
    public float LandingFailedFar { get { return this.landingFailedFar; } }
    public float LandingSuccessNear { get { return this.landingSuccessNear; } }
    public float NotInputLandingFailTime { get { return this.notInputLandingFailTime; } set { this.notInputLandingFailTime = value; } }

    public float PullMoveMaxForce { get { return this.pullMoveMaxForce; } }
    public float SecondAddPullMoveForce { get { return this.secondAddPullMoveForce; } }
    public float StartLerfAniSpeedRange { get { return this.startLerfAniSpeedRange; } }
    public float EndLerfAniSpeedRange { get { return this.endLerfAniSpeedRange; } }
    public float StartSpeedDownRange { get { return this.startSpeedDownRange; } }
    public float EndSpeedDownRange { get { return this.endSpeedDownRange; } }

    public float PatternChangeTimeMin { get { return this.patternChangeTimeMin; } }
    public float PatternChangeTimeMax { get { return this.patternChangeTimeMax; } }

    public float AddSecondTensionValue { get { return this.addSecondTensionValue; } }
    public float PatternChangeTension { get { return this.patternChangeTension; } }
    public float LandingFailedTension { get { return this.landingFailedTension; } }
    /// <summary>
    /// Neither loader below assigns LandingFailedTensionTime, so it stays at its 2.5 default.
    /// </summary>
    public float LandingFailedTensionTime { get { return this.landingFailedTensionTime; } }

    public float StartAnimationSpeed { get { return this.startAnimationSpeed; } }
    public float MoveAnimationSpeed { get { return this.moveAnimationSpeed; } }
    public float RisingAnimationSpeed { get { return this.risingAnimationSpeed; } }


    public void SetFishChargeSpeed(float speed)
    {
        // Text is pushed only while the flag is on and the overlay component was found; otherwise
        // the call does nothing, so callers need no debug checks of their own.
        if (null != debugEasyLanding && isEasyLanding == true)
            debugEasyLanding.SetFishChargeSpeedText(string.Format("FishChargeSpeed: {0}", speed));
    }


    public void SetRodSpeed(float speed)
    {
        if (null != debugEasyLanding && isEasyLanding == true)
            debugEasyLanding.SetRodSpeedText(string.Format("RodSpeed: {0}", speed));
    }


    public void SetFishStress(float stress)
    {
        if (null != debugEasyLanding && isEasyLanding == true)
            debugEasyLanding.SetFishStressText(string.Format("FishStress: {0}", stress));
    }


	void Awake()
    {
        singletone = this;

        // This picks up an overlay already present in the UI at start; if the UI is not ready yet,
        // Update retries.
        CreateDebugEasyLanding();
	}


    private void CreateDebugEasyLanding()
    {
        // With the flag off nothing is created, and Update then skips activation because the game
        // object field stays null.
        if (true == isEasyLanding &&
            true == PlayingUISystem.HasInstance())
        {
            // Transform.Find with a plain name searches only the direct children of uiRoot.
            Transform debugTransform = PlayingUISystem.Instance.uiRoot.transform.Find("Debug_EasyLanding");

            // If a child with this name already exists under uiRoot, that overlay is used.
            if (null == debugTransform)
            {
				debugEasyLandingGameObject = ResourcesManager.InstantiateFromResources("Debug_EasyLanding");
                // SetParent keeps world position by default, so local scale and position are reset
                // afterwards to place the overlay at uiRoot's origin at unit scale.
                debugEasyLandingGameObject.transform.SetParent(PlayingUISystem.Instance.uiRoot.transform);
                debugEasyLandingGameObject.transform.localScale = Vector3.one;
                debugEasyLandingGameObject.transform.localPosition = Vector3.zero;

                debugEasyLanding = debugEasyLandingGameObject.GetComponent<DebugEasyLanding>();
            }
            else
            {
                debugEasyLandingGameObject = debugTransform.gameObject;
                debugEasyLanding = debugTransform.GetComponent<DebugEasyLanding>();
            }
        }
    }
	

	void Update()
    {
        if (null == debugEasyLandingGameObject)
        {
            CreateDebugEasyLanding();
        }
        else
        {
            // Once the overlay exists, toggling isEasyLanding at runtime shows or hides it instead
            // of recreating it.
            if (isEasyLanding != UnityHelper.IsActive(debugEasyLandingGameObject))
            {
                UnityHelper.SetActive(debugEasyLandingGameObject, isEasyLanding);
            }
        }
	}


    public void SetDataToFishTable(Table.delta_T_Fish.Data _fishTable, 
                                   Table.delta_T_FishingRod.Data _rodTable,
                                   float _fishSize,
                                   int _fishGrade)
    {
        // A missing table logs an error and leaves every derived value at its previous setting.
        if (null == _fishTable)
        {
            Debug.LogError("Not Found Fish Table!!");
            return;
        }

        if (null == _rodTable)
        {
            Debug.LogError("Not Found Rod Table!!");
            return;
        }


        // This is the size's position within the table's size range: with limits 20 and 60 and a
        // size of 50, rateSize is 0.75. Mathf.Lerp clamps it to 0..1, so sizes outside the limits
        // give the end values.
        float rateSize = (_fishSize - _fishTable.LimitMinSize) / (_fishTable.LimitMaxSize - _fishTable.LimitMinSize);

        // Each value takes the same fraction of its own min..max range; with landMinSpeed 1 and
        // landMaxSpeed 2 at rateSize 0.75, moveAnimationSpeed becomes 1.75.
        moveAnimationSpeed = Mathf.Lerp(_fishTable.landMinSpeed, _fishTable.landMaxSpeed, rateSize);
        secondAddPullMoveForce = Mathf.Lerp(_rodTable.landMinPullForcePerSec, _rodTable.landMaxPullForcePerSec, rateSize);
        pullMoveMaxForce = Mathf.Lerp(_rodTable.landMinPullForce, _rodTable.landMaxPullForce, rateSize);

        addSecondTensionValue = Mathf.Lerp(_fishTable.landMinTensionIncPerSec, _fishTable.landMaxTensionIncPerSec, rateSize);

        patternChangeTimeMin = Mathf.Lerp(_fishTable.landMinMovingChangeTime1, _fishTable.landMaxMovingChangeTime1, rateSize);
        patternChangeTimeMax = Mathf.Lerp(_fishTable.landMinMovingChangeTime2, _fishTable.landMaxMovingChangeTime2, rateSize);

        // This uses a fresh lookup rather than the cached field and does not check isEasyLanding,
        // so the info text is written whenever the overlay object exists, even while it is hidden.
        if (null != debugEasyLandingGameObject)
        {
            DebugEasyLanding debugEasyLanding = debugEasyLandingGameObject.GetComponent<DebugEasyLanding>();
            if (null != debugEasyLanding)
            {
				string fishInfoText = kSingletonPersistent<TableManager>.Instance.GetLanguageString(_fishTable.FishNameTableId);

                // The text is name, then size in cm to two decimals, then grade; size 42.5 and
                // grade 3 give "... / 42.50cm / 3".
                fishInfoText = string.Format("{0} / {1:F2}cm / {2}", fishInfoText, _fishSize, _fishGrade);

                debugEasyLanding.SetFishInfoText(fishInfoText);
            }
        }
    }


    public void SetDataToPlayInfoTable()
    {
        // This reads the play-info row with key 1; if that row is absent, every field below keeps
        // its current value.
        Table.delta_T_PlayInfo.Data playInfoData = kSingletonPersistent<TableManager>.Instance.playInfo.GetData(1);
        if (null != playInfoData)
        {
            startAnimationSpeed = playInfoData.startAnimationSpeed;
            risingAnimationSpeed = playInfoData.risingAnimationSpeed;

            // Only distance, delay, speed-range, animation and tension settings are overwritten
            // here. The per-fish values from SetDataToFishTable are left alone, so the two loaders
            // can run in either order.
            landingFailedFar = playInfoData.landingFailedFarDis;
            landingSuccessNear = playInfoData.landingSuccessNearDis;

            notInputLandingFailTime = playInfoData.notInputLandingFailTime;

            startLerfAniSpeedRange = playInfoData.startLerfAniSpeedRange;
            endLerfAniSpeedRange = playInfoData.endLerfAniSpeedRange;

            startSpeedDownRange = playInfoData.startSpeedDownRange;
            endSpeedDownRange = playInfoData.endSpeedDownRange;

            landingFailedTension = playInfoData.landingFailedTension;
            patternChangeTension = playInfoData.patternChangeTension;
        }
    }
}
