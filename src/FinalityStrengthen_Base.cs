/*
 * Shows the base view of the strengthen panel for the hero held in
 * UIPanel_FinalityStrengthen.TargetHeroInfo: the hero's slot, name and five stat labels, plus a
 * grid with one item per stamp step. Coroutine_RefreshBaseInfo is the entry point. It blocks touch
 * and shows a loading panel, refreshes the stat labels, then rebuilds the grid by destroying the
 * old children and instantiating prefabItem once per step. Each step item is filled from the
 * hero's EssenceStempList when that step key exists, and is otherwise marked unlearned with no
 * option.
 */
using UnityEngine;
using System.Collections;
public class FinalityStrengthen_Base : MonoBehaviour {
    [SerializeField]
    private UIDraggablePanel draggablePanel;
    [SerializeField]
    private UIGrid Grid;

    [SerializeField]
    private GameObject prefabItem;

    public UILabel HeroName;
    public UIItem_PartySlot targetHeroSlot;
    /// <summary>
    /// The indices used below follow eStatus order: 0 HP, 1 attack, 2 defense, 3 magic, 4 magic
    /// defense. UpdateTargetHeroInfo writes exactly these five slots.
    /// </summary>
    public UILabel[] Status_Value = new UILabel[5];

    public enum eStatus
    {
        HpMax,
        AttackPower,
        DefensivePower,
        MagicPower,
        MagicDefensivePower,
    }

    /// <summary>
    /// Slot i holds the item object for step i+1. Entries are overwritten each time the list is
    /// rebuilt.
    /// </summary>
    private GameObject[] StempItemList = new GameObject[(int)HeroEssenceStempInfoDesc.STEP_MAX];

	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// Does nothing when the panel has no target hero. Otherwise it fills the slot and name, then
    /// formats each stat. When the hero's stamp rate for that option is above zero, the label shows
    /// the rate in green and the value in red. For example, a rate of 5 and Hp of 1200 gives "(+5%)
    /// 1200" wrapped in NGUI color tags.
    /// </summary>
    public void UpdateTargetHeroInfo()
    {
        HeroInfo targetHero = PanelRoot.Get<UIPanel_FinalityStrengthen>().TargetHeroInfo;

        if (targetHero != null)
        {
            targetHeroSlot.heroInfo = targetHero;
            targetHeroSlot.IsEmpty = false;
            targetHeroSlot.UpdateInfo();
            HeroName.text = targetHero.Name;
            // All five rates are read before formatting. A rate of zero or below leaves the label
            // as the bare stat number.
            float IncreaseHpRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
            float IncreaseAttackPowerRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
            float IncreaseDefensivePowerRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
            float IncreaseMagicPowerRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
            float IncreaseMagicDefensivePowerRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);
            
            //HP
            if (0 < IncreaseHpRate)
            {
                Status_Value[0].text = "[00ff00](+" + IncreaseHpRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.Hp.ToString() + "[-]";
            }
            else
            {
                Status_Value[0].text = targetHeroSlot.heroInfo.Hp.ToString();
            }

            //AttackPower
            if (0 < IncreaseAttackPowerRate)
            {
                Status_Value[1].text = "[00ff00](+" + IncreaseAttackPowerRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.AttackPower.ToString() + "[-]";
            }
            else
            {
                Status_Value[1].text = targetHeroSlot.heroInfo.AttackPower.ToString();
            }

            //DefensivePower
            if (0 < IncreaseDefensivePowerRate)
            {
                Status_Value[2].text = "[00ff00](+" + IncreaseDefensivePowerRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.DefensivePower.ToString() + "[-]";
            }
            else
            {
                Status_Value[2].text = targetHeroSlot.heroInfo.DefensivePower.ToString();
            }

            //MagicPower
            if (0 < IncreaseMagicPowerRate)
            {
                Status_Value[3].text = "[00ff00](+" + IncreaseMagicPowerRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.MagicPower.ToString() + "[-]";
            }
            else
            {
                Status_Value[3].text = targetHeroSlot.heroInfo.MagicPower.ToString();
            }

            //MagicDefensivePower
            if (0 < IncreaseMagicDefensivePowerRate)
            {
                Status_Value[4].text = "[00ff00](+" + IncreaseMagicDefensivePowerRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.MagicDefensivePower.ToString() + "[-]";
            }
            else
            {
                Status_Value[4].text = targetHeroSlot.heroInfo.MagicDefensivePower.ToString();
            }

        }
    }

    /// <summary>
    /// Order matters here. The stats are refreshed before the list is rebuilt, and touch and the
    /// loading panel are restored only after the list coroutine has finished.
    /// </summary>
    public IEnumerator Coroutine_RefreshBaseInfo()
    {
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();
        UpdateTargetHeroInfo();
        yield return StartCoroutine(Coroutine_CreateEssenceStempList());
        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);

        yield break;
    }

    /// <summary>
    /// Clears the grid, then adds one item per step from 1 up to STEP_MAX. Each item is named with
    /// its step padded to three digits, so step 7 becomes EssenceStemp_007.
    /// </summary>
    private IEnumerator Coroutine_CreateEssenceStempList()
    {
        DeleteAllList();

        HeroInfo targetHero = PanelRoot.Get<UIPanel_FinalityStrengthen>().TargetHeroInfo;

        for (int i = 0; i < (int)HeroEssenceStempInfoDesc.STEP_MAX; ++i )
        {
            int iStep = i+1;
            GameObject Obj_StempInfo = NGUITools.AddChild(Grid.gameObject, prefabItem);
            Obj_StempInfo.transform.name = string.Format("EssenceStemp_{0:D3}", iStep);
            UIItem_EssenceStempInfo script = Obj_StempInfo.GetComponent<UIItem_EssenceStempInfo>();

            EssenceStempOptionInfo ItemInfo = new EssenceStempOptionInfo();
            ItemInfo.Clear();
            ItemInfo.Step = iStep;
            // EssenceStempList is keyed by the 1-based step, the same numbering as iStep.
            if (targetHero.EssenceStempList.ContainsKey(iStep))
            {
                ItemInfo.Option = targetHero.EssenceStempList[iStep].OptionType;
                ItemInfo.OptionValue = targetHero.EssenceStempList[iStep].OptionValue;
                ItemInfo.bLearn = true;
            }
            else
            {
                ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.none;
                ItemInfo.OptionValue = 0f;
                ItemInfo.bLearn = false;
            }

            //祈源进度作用方式(祈源进阶到哪段,只能够设定与其相等段数或减一段数的祈源效果);
            if(targetHeroSlot.heroInfo.EssenceStemp_Step + 1 >= ItemInfo.Step)
            {
                // Example: a hero at EssenceStemp_Step 3 gets steps 1 to 4 marked possible, and
                // steps 5 onward marked not possible.
                ItemInfo.bStempPossible = true;
            }
            else
            {
                ItemInfo.bStempPossible = false;
            }

            script.SetItemInfo(ItemInfo);
            StempItemList[i] = Obj_StempInfo;
        }

        // Asks the UIGrid to lay out the new children on its next update.
        Grid.repositionNow = true;

        yield break;
    }


    /// <summary>
    /// Destroys every child of the grid, working from the last to the first so the remaining
    /// indices stay valid. While it does this, the parent UIPanel's widgetsAreStatic is switched
    /// off, and it is restored afterward. When the grid is already empty, the method returns before
    /// looking up the panel.
    /// </summary>
    private void DeleteAllList()
    {

        int ChildCount = Grid.transform.childCount;

        if (ChildCount <= 0) return;

        UIPanel dragPanel =  NGUITools.FindInParents<UIPanel>(Grid.gameObject);
        // The previous flag value is saved so the panel returns to its earlier state once the
        // children are gone.
        bool wasStatic = dragPanel.widgetsAreStatic;


        dragPanel.widgetsAreStatic = false; 

        for (int i = ChildCount - 1; 0 <= i; --i)
        {
            Transform child = Grid.transform.GetChild(i);

            if(child == null)
                continue;
            
            GameObject obj_child = child.gameObject;

            if (obj_child == null)
                continue;

            NGUITools.DestroyImmediate(obj_child);

        }

        // Detaches any children still under the grid transform before the flag is restored.
        Grid.transform.DetachChildren();
        dragPanel.widgetsAreStatic = wasStatic;

    }


}
