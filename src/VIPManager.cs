/*
 * Tracks the player's VIP grade and coin balances, maps a gem total onto VIP steps built from a
 * database table, and runs server calls that raise the grade and claim a daily reward. Initialize
 * turns table rows into consecutive gem ranges and per-grade records. GetCurrentStep runs
 * Initialize when no steps exist yet, then matches currentGem against those ranges.
 * Coroutine_Vip_Grade_Check compares that step with the stored grade and calls
 * Coroutine_Check_Grade once per missing level, and each reply overwrites the grade and coin
 * fields. All callers share state through the static instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

/// <summary>
/// VIP grades by name (VIPManager.Vip_grade; 0 is none).
/// </summary>
public enum Vip_grade
{
    VIP_BRONZE = 1,
}

public class VIPManager
{
    /// <summary>
    /// Constructing any VIPManager replaces this shared instance, so the newest object wins.
    /// </summary>
    private static VIPManager _instance;
    private SecureInt vip_grade = 0;
    private SecureInt vip_pig_coin = 0;
    /// <summary>
    /// Rune coin fields are public as well as behind properties; the remaining balance is
    /// overwritten from the upgrade and daily reward replies.
    /// </summary>
    public SecureInt vip_rune_coin = 0;
    public SecureInt vip_remain_rune_coin = 0;
    /// <summary>
    /// Holds the outcome of the most recent Coroutine_Check_Grade call only;
    /// Coroutine_Vip_Grade_Check clears it before starting.
    /// </summary>
    private bool bUpgradeOk;
    /// <summary>
    /// Gem total that GetCurrentStep matches against the step ranges.
    /// </summary>
    private int currentGem;
    public DateTime LastDateReadVip { get; set; }
    /// <summary>
    /// Number of steps, which is the table row count plus one for the open-ended top step, or 0
    /// when the table is missing.
    /// </summary>
    public int MaxStep;

    /// <summary>
    /// Keyed by step from 0 up to the row count; VipItemDictionary is keyed 1 to the row count, so
    /// grade g reads table row g-1.
    /// </summary>
    Dictionary<int, StepValue> VipStepList = new Dictionary<int, StepValue>();
    Dictionary<int, Record_VipInfo> VipItemDictionary = new Dictionary<int, Record_VipInfo>();
    public VIPManager()
    {
        _instance = this;
        LastDateReadVip = DateTime.MinValue;
    }

    public static VIPManager instance
    {
        get
        {
            if (_instance == null)
                new VIPManager();

            return _instance;
        }
    }

    public SecureInt Vip_Rune_Coin
    {
        get { return vip_rune_coin; }
        set { vip_rune_coin = value; }
    }
    
    public SecureInt Vip_grade
    {
        get { return vip_grade; }
        set { vip_grade = value; }
    }

    public SecureInt Vip_pig_coin
    {
        get { return vip_pig_coin; }
        set { vip_pig_coin = value; }
    }

    public bool UpgradeOk
    {
        get { return bUpgradeOk; }
    }

    public int CurrentGem
    {
        get { return currentGem; }
        set { currentGem = value; }
    }

    public void Initialize()
    {
        VipStepList.Clear();
        VipItemDictionary.Clear();
        var tableBase = GameDatabase.FindTable("Table_Vip_info");
        if (tableBase != null)
        {
            // Each row's gemstone value is the first gem count of the next step, so a step ends
            // one below it. With rows 100, 500 and 1000, the steps are 0 for 0–99, 1 for 100–499,
            // 2 for 500–999, and 3 starting at 1000.
            VipStepList.Add(0, new StepValue(0, 0, (int)(tableBase.Values[0] as Record_VipInfo).gemstone - 1));
            VipItemDictionary.Add(1, tableBase.Values[0] as Record_VipInfo);
            for (int index = 1; index < tableBase.Values.Count; index++)
            {
                var item = tableBase.Values[index] as Record_VipInfo;
                VipItemDictionary.Add(index + 1, item);
                // Each range starts one above the previous step's MaxGem, so the ranges never
                // overlap and leave no gaps.
                VipStepList.Add(index, new StepValue(index, VipStepList[index - 1].MaxGem + 1,
                    (int) item.gemstone - 1));
            }
            // The top step has MaxGem 0; GetCurrentStep treats it as having no upper bound.
            VipStepList.Add(tableBase.Values.Count, new StepValue(tableBase.Values.Count,
                VipStepList[VipStepList.Count - 1].MaxGem + 1, 0));
        }

        MaxStep = VipStepList.Count;
    }

    /// <summary>
    /// Returns the step whose range holds currentGem, or null when there are no steps or currentGem
    /// is below 0.
    /// </summary>
    public StepValue GetCurrentStep()
    {
        if (VipStepList.Count == 0)
            Initialize();

        foreach (var stepValue in VipStepList.Values)
        {
            if (stepValue.MinGem <= currentGem && stepValue.MaxGem >= currentGem)
                return stepValue;

            // This handles the top step, whose MaxGem is 0. With the example rows, currentGem 1500
            // fails the range test but matches here as step 3, because MaxStep is 4.
            if ((MaxStep - 1 == stepValue.Step) && stepValue.MinGem <= currentGem)
                return stepValue;
        }

        return null;
    } 

    /// <summary>
    /// Returns null for a step number with no entry.
    /// </summary>
    public StepValue GetStep(int step)
    {
        if (VipStepList.ContainsKey(step))
        {
            StepValue stepValue;
            VipStepList.TryGetValue(step, out stepValue);
            return stepValue;
        }
        return null;
    }

    /// <summary>
    /// Fills the localized text "Lobby.Vip" followed by the grade with the first item values of
    /// that grade's record. The number of values grows from 1 at grade 1 to 8 at grades 8 and 9. It
    /// needs Initialize to have filled VipItemDictionary and enough items in each record. Any grade
    /// outside 1 to 9 returns null.
    /// </summary>
    public string GetCurrentText(int grade)
    {
        switch (grade)
        {
            case 1:
                return string.Format(LocaleString.Find("Lobby.Vip1"), (VipItemDictionary[grade].VipitemList[0].value));
            case 2:
                return string.Format(LocaleString.Find("Lobby.Vip2"), 
                    (VipItemDictionary[grade].VipitemList[0].value), 
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value)
                    );
            case 3:
                return string.Format(LocaleString.Find("Lobby.Vip3"),
                    (VipItemDictionary[grade].VipitemList[0].value),
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value),
                    (VipItemDictionary[grade].VipitemList[4].value)
                    );
            case 4:
                return string.Format(LocaleString.Find("Lobby.Vip4"),
                    (VipItemDictionary[grade].VipitemList[0].value),
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value),
                    (VipItemDictionary[grade].VipitemList[4].value),
                    (VipItemDictionary[grade].VipitemList[5].value)
                    );
            case 5:
                return string.Format(LocaleString.Find("Lobby.Vip5"),
                    (VipItemDictionary[grade].VipitemList[0].value),
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value),
                    (VipItemDictionary[grade].VipitemList[4].value),
                    (VipItemDictionary[grade].VipitemList[5].value)
                    );
            case 6:
                return string.Format(LocaleString.Find("Lobby.Vip6"),
                    (VipItemDictionary[grade].VipitemList[0].value),
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value),
                    (VipItemDictionary[grade].VipitemList[4].value),
                    (VipItemDictionary[grade].VipitemList[5].value)
                    );
            case 7:
                return string.Format(LocaleString.Find("Lobby.Vip7"),
                    (VipItemDictionary[grade].VipitemList[0].value),
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value),
                    (VipItemDictionary[grade].VipitemList[4].value),
                    (VipItemDictionary[grade].VipitemList[5].value),
                    (VipItemDictionary[grade].VipitemList[6].value)
                    );
            case 8:
                return string.Format(LocaleString.Find("Lobby.Vip8"),
                    (VipItemDictionary[grade].VipitemList[0].value),
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value),
                    (VipItemDictionary[grade].VipitemList[4].value),
                    (VipItemDictionary[grade].VipitemList[5].value),
                    (VipItemDictionary[grade].VipitemList[6].value),
                    (VipItemDictionary[grade].VipitemList[7].value)
                    );
            case 9:
                return string.Format(LocaleString.Find("Lobby.Vip9"),
                    (VipItemDictionary[grade].VipitemList[0].value),
                    (VipItemDictionary[grade].VipitemList[1].value),
                    (VipItemDictionary[grade].VipitemList[2].value),
                    (VipItemDictionary[grade].VipitemList[3].value),
                    (VipItemDictionary[grade].VipitemList[4].value),
                    (VipItemDictionary[grade].VipitemList[5].value),
                    (VipItemDictionary[grade].VipitemList[6].value),
                    (VipItemDictionary[grade].VipitemList[7].value)
                    );
        }
        return null;
    }




    /// <summary>
    /// The server is asked for one level at a time. With step 3 and grade 1, count is 2 and the
    /// calls ask for 1→2 and then 2→3. A count of zero or less makes no call.
    /// </summary>
    public IEnumerator Coroutine_Vip_Grade_Check()
    {
        bUpgradeOk = false;
        int count = GetCurrentStep().Step - instance.Vip_grade;
        for (int i = 0; i < count; i++)
        {
            // Each call updates Vip_grade on success, so the next iteration requests the level
            // after it. A failure leaves the grade as it was, and the next iteration asks for the
            // same level again.
            yield return RootScript.StartRootCoroutine(Coroutine_Check_Grade());
        }
        
        // The VIP panel is refreshed whether or not an upgrade succeeded.
        if (PanelRoot.Contains<UIPanel_VIP>())
            PanelRoot.Get<UIPanel_VIP>().Refesh_Vip();

        // The confirmation and mail refresh depend only on the last call's result.
        if (bUpgradeOk)
        {
            PanelRoot.Show<UIPanel_Message_Confirm_VIP>();
            yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, true, true));
            PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
        }
        yield break;
    }

    private IEnumerator Coroutine_Check_Grade()
    {
        // Each call uses a new facade, with the shared header from CryptoFacade.
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var async = CryptoFacade.EncryptCallServiceEx<o_member_vip_grade_u, i_member_vip_grade_u, Mailbox>(
            webFacade,
            webFacade.Service.P_MEMBER_VIP_GRADE_U,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_member_vip_grade_u
            {
                i_user_no = Player_Info.instance.User_no,
                i_old_vip_grade = (sbyte) Vip_grade,
                i_new_vip_grade = (sbyte)(Vip_grade+1)
            });
        yield return async.coroutine;


        o_member_vip_grade_u result = async.Value;

        // A nonzero result counts as a failure; the grade and coins keep their values and the
        // error goes to the shared handler.
        if (result.o_result != 0)
        {
            bUpgradeOk = false;
            yield return RootScript.HandleLogicErrorWebService(result);
            yield break;
        }

        // The server's grade, pig coin and rune conversion values replace the local ones.
        Vip_grade = result.o_cur_vip_grade;
        Vip_pig_coin = result.o_remain_pig_coin;
        vip_remain_rune_coin = result.o_rune_convert_coin;
        bUpgradeOk = true;
        
        yield break;
    }

    
    /// <summary>
    /// Claims the daily VIP reward only when the grade is above 0 and LastDateReadVip has been set.
    /// The constructor's MinValue means no claim is made until that date is set elsewhere.
    /// </summary>
    public IEnumerator Coroutine_P_MAILBOX_VIP_DAILY_REWARD_C()
    {
        if (0 < Vip_grade)
        {
            if(LastDateReadVip != DateTime.MinValue)
            {

                DateTime nextRefreshTime = LastDateReadVip;
                nextRefreshTime = nextRefreshTime.AddDays(1d);
                // The next claim opens at local midnight after the last read. A read at 14:30 on
                // one day unlocks at 00:00 on the next day.
                DateTime nextAbleTime = new DateTime(nextRefreshTime.Year, nextRefreshTime.Month, nextRefreshTime.Day, 0, 0, 0);

                if (nextAbleTime > System.DateTime.Now)
                {
                    Debug.Log("already Vip Reward");
                    yield break;
                }
            }
            else yield break;


            WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
            webFacade.Service.EShdValue = CryptoFacade._header;

            var async = CryptoFacade.EncryptCallServiceEx<o_mailbox_vip_daily_reward_c, i_mailbox_vip_daily_reward_c, Mailbox>(
                webFacade,
                webFacade.Service.P_MAILBOX_VIP_DAILY_REWARD_C,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_mailbox_vip_daily_reward_c
                    {
                        i_user_no = Player_Info.instance.User_no,
                        i_vip_grade = (sbyte) GetCurrentStep().Step,
                    });
            yield return async.coroutine;


            o_mailbox_vip_daily_reward_c result = async.Value;

            // A missing reply ends the call without changing state, so the reward can be tried
            // again.
            if ( result == null )
                yield break;

            if (result.o_result != 0)
            {
                yield return RootScript.HandleLogicErrorWebService(result);
                yield break;
            }
            instance.vip_remain_rune_coin = result.o_rune_convert_coin;
            // The claim time is recorded only after success, which blocks another claim until the
            // next midnight.
            LastDateReadVip = System.DateTime.Now;
        }
        yield break;
    }

   
    /// <summary>
    /// Gem range for one VIP step, inclusive at both ends. On the top step, MaxGem is 0 and is not
    /// used as a bound.
    /// </summary>
    public class StepValue
    {
        public int Step;
        public int MinGem;
        public int MaxGem;

        public StepValue()
        {

        }

        public StepValue(int step,int minGem,int maxGem)
        {
            Step = step;
            MinGem = minGem;
            MaxGem = maxGem;
        }
    }
}
