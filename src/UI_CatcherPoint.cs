/*
 * Drives one catcher point's visuals through the Start, Ing and Finish states, and opens the
 * matching popup when the point is clicked. SetState switches the finish and in-progress objects,
 * but while the start effect plays it only records Ing. When the effect ends,
 * OnCatcherStartEffectFinish calls SetState(Ing) again to reveal the in-progress object.
 * SetFinishTime starts a timer only in Ing, and after the given seconds it moves the point to
 * Finish.
 */
using UnityEngine;
using System.Collections;

public class UI_CatcherPoint : MonoBehaviour 
{
    public enum eCatcherPointState
    {
        None = -1,

        State_Start = 0,            // 장착해서 채취 시작
        State_Ing,                  // 채취 중
        State_Finish,               // 채취 완료
        State_ImmGet,               // 바로받기 ( 사용 X )

        Type_end,
    }

    public string uiCatcherPopupPrefabName = string.Empty;

    /// <summary>
    /// Starting at None means SetFinishTime is ignored until SetState(Ing) has been called.
    /// </summary>
    private eCatcherPointState      currentState        = eCatcherPointState.None;				// 현재 채취대 상태

    public GameObject finishObject;
    public GameObject ingObject;

    public GameObject               startEffectObject;
    public ParticleSystem		    startEffectParticle;

    public kUITweenPlayer           showTweenPlayer;
    
    uint                            catcherTableID      = 0;
    public uint                     CatcherTableID
    {
        get { return catcherTableID; }
        set { catcherTableID = value; }
    }
    
    int                             catcherIdx          = 0;
    public int                      CatcherIdx
    {
        get { return catcherIdx; }
        set { catcherIdx = value; }
    }

    /// <summary>
    /// Each SetFinishTime call starts its own coroutine without stopping earlier ones. With calls
    /// of 30 and then 10 seconds, the point reaches Finish at 10 seconds.
    /// </summary>
    int                             waitFinishTime      = 0;

    /// <summary>
    /// While this is true, SetState(Ing) leaves both state objects as they are.
    /// </summary>
    bool                            isShowStartEffect   = false;        // 이펙트 출력 중

    void Awake()
    {
        UnityHelper.SetActive(this.finishObject, false);
        UnityHelper.SetActive(this.ingObject, false);
        UnityHelper.SetActive(this.startEffectObject, false);

        if (null == this.showTweenPlayer)
        {
            this.showTweenPlayer = this.gameObject.GetComponent<kUITweenPlayer>();
        }
    }

    public void SetState(eCatcherPointState state)
    {
        currentState = state;

        // None, ImmGet and Type_end only change the stored state and toggle no objects.
        if (state == eCatcherPointState.State_Start)
        {
            UnityHelper.SetActive(this.finishObject, false);
            UnityHelper.SetActive(this.ingObject, false);
        }
        else if (state == eCatcherPointState.State_Ing)
        {
            if (this.isShowStartEffect == false)
            {
                UnityHelper.SetActive(this.finishObject, false);
                UnityHelper.SetActive(this.ingObject, true);
            }
        }
        else if (state == eCatcherPointState.State_Finish)
        {
            UnityHelper.SetActive(this.finishObject, true);
            UnityHelper.SetActive(this.ingObject, false);
        }
    }

    public void SetFinishTime(int secondTime)
    {
        // A value of zero or below, or any state other than Ing, starts no timer.
        if (secondTime > 0 && currentState == eCatcherPointState.State_Ing)
        {
            this.waitFinishTime = secondTime;
            StartCoroutine(cUpdateTime());
        }
    }

    IEnumerator cUpdateTime()
    {
        yield return new WaitForSeconds(this.waitFinishTime);

        // A point that has left Ing during the wait keeps its new state.
        if (currentState == eCatcherPointState.State_Ing)
        {
            SetState(eCatcherPointState.State_Finish);
        }
    }

    // 주의: UnityEngine.GameObject 의 OnClick 과 이름이 다름
    public void OnClick_CatcherPoint()
    {
        // The no-item message appears only in Start, so the other states open the detail popup
        // even when no catcher item is equipped.
        if (Global.myInventory.catcherItem == null && currentState == eCatcherPointState.State_Start)
        {
            UI_PopupManager.sOpenMessagePopup(10016, 27520);
        }
        else
        {
            GameObject popup = UI_PopupManager.single.Open(this.uiCatcherPopupPrefabName, false, false);
            if (null != popup)
            {
                UI_CatcherPopup script = popup.GetComponent<UI_CatcherPopup>();
                // The uint table ID is cast to int for the popup.
                script.Set(this.currentState, this.catcherIdx, (int)this.catcherTableID);
            }
        }
    }

    public void ShowCatcherStartEffect()
    {
        this.isShowStartEffect = true;
        UnityHelper.SetActive(this.startEffectObject, true);

        if (null != this.startEffectObject)
        {
            TweenScale scale = this.startEffectObject.GetComponent<TweenScale>();
            if (null != scale)
            {
                // Resetting before playing restarts both tweens from their first frame on every
                // call.
                scale.ResetToBeginning();
                scale.PlayForward();
            }

            TweenPosition position = this.startEffectObject.GetComponent<TweenPosition>();
            if (null != position)
            {
                position.ResetToBeginning();
                position.PlayForward();
            }
        }

        if (null != this.startEffectParticle)
        {
            this.startEffectParticle.Play();
        }
    }

    public void OnCatcherStartEffectFinish()
    {
        // The flag is cleared before SetState, so the Ing branch shows the in-progress object;
        // this runs even if the point had already reached Finish.
        this.isShowStartEffect = false;
        SetState(eCatcherPointState.State_Ing);
    }
}
