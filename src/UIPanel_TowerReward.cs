/*
 * Shows the tower reward panel with one reward card, filled from the first entry of Reward_Info's
 * list and opened and selected at start. Pressing OK fades the panel and card out, then runs the
 * exit callback and hides the panel.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerReward", "Anchor_Center")]
class UIPanel_TowerReward : MonoBehaviour {

    public delegate void on_Callback();
    public on_Callback _onExitcallBack;

    public UILabel label_Title;
    public GameObject celebrate;
    public GameObject Button_OK;

    [SerializeField]
    UIRewardCardItem rewardCardItem;

    /// <summary>
    /// Set on the first OK press, so later presses do not start a second fade.
    /// </summary>
    bool exiting = false;

    void Awake()
    {
        PanelRoot.Register<UIPanel_TowerReward>(this);
    }

    void Start()
    {
        StartCoroutine(Coroutine_Start_RewardEvent());
    }

    public void SetEventCoin(int CoinCount) {
        rewardCardItem.SetEventCoin(CoinCount);
    }

    void OnClick_OK()
    {
        if (exiting) {
            return;
        }

        exiting = true;

        StartCoroutine(Coroutine_FadeOut());
    }

    public IEnumerator Coroutine_Start_RewardEvent() {
        // Only the first entry is used; an empty list leaves the card unassigned.
        foreach (var rewarditem in Reward_Info.instance.RewardItemList) {
            rewardCardItem.RewardItemInfo = rewarditem.Value;
            break;
        }


        // The open event assigns the same first entry again before showing the card.
        yield return StartCoroutine(Coroutine_Card_Open_Event(0));
    }

    public IEnumerator Coroutine_Card_Open_Event(int i_index) {
        foreach (var rewarditem in Reward_Info.instance.RewardItemList) {
            rewardCardItem.RewardItemInfo = rewarditem.Value;
            break;
        }

        label_Title.gameObject.SetActive(false);
        Button_OK.SetActive(true);
        celebrate.SetActive(true);

        rewardCardItem.OpenCard(true);
        rewardCardItem.OnSelect();
        yield break;
    }

    public IEnumerator Coroutine_FadeOut()
    {
        UIPanel thispanel = GetComponent<UIPanel>();

        UIPanel cardpanel = rewardCardItem.GetComponent<UIPanel>();

        foreach (float factor in Loops.LinearFactor(0.7f, 1.0f) )
        {
            // Both panels fade together to alpha 1 - factor, one step per frame.
            thispanel.alpha = 1f - factor;
            cardpanel.alpha = 1f - factor;
            yield return new WaitForEndOfFrame();
        }
        OnExit();
    }
    
    void OnExit()
    {
        // The callback runs before the panel is hidden.
        if ( _onExitcallBack != null )
            _onExitcallBack();

        PanelRoot.Hide(this);
    }
}
