/*
 * Shows a visited hero's essence-stamp state as a block of five stat labels with their bonus rates
 * and a grid with one item per stamp step. Awake registers the panel and pushes it onto the undo
 * stack. Start runs Coroutine_RefreshBaseInfo, which blocks touch and shows the loading panel,
 * fills the hero slot and stat labels, builds the step grid, then restores both. targetHeroInfo
 * must be assigned before Start runs, because both the labels and the grid read the hero from it.
 */
using UnityEngine;
using System.Collections;
using GameKernel;
[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitEssenceStamp", "Anchor_Center")]
public class UIPanel_VisitEssenceStampInfo : MonoBehaviour
{

  [SerializeField]
  private UIDraggablePanel draggablePanel;

  [SerializeField]
  private UIGrid Grid;

  [SerializeField]
  private GameObject prefabItem;

  public UILabel HeroName;

  public UIItem_PartySlot targetHeroSlot;

  private HeroInfo m_TargetHeroInfo;

  /// <summary>
  /// Holds the created grid item for each step at index step - 1, sized by STEP_MAX.
  /// </summary>
  private GameObject[] StempItemList = new GameObject[HeroEssenceStempInfoDesc.STEP_MAX];

  /// <summary>
  /// The setter also flags the assigned hero as targeted, so assigning null throws on that flag
  /// write.
  /// </summary>
  public HeroInfo targetHeroInfo
  {
    get
    {
      return this.m_TargetHeroInfo;
    }
    set
    {
      this.m_TargetHeroInfo = value;
      this.m_TargetHeroInfo.targeted = true;
    }
  }

  /// <summary>
  /// Indexed by eStatus, so the five slots must be wired in the enum's order.
  /// </summary>
  public UILabel[] Status_Value = new UILabel[5];
  private void Awake()
  {
    PanelRoot.Register<UIPanel_VisitEssenceStampInfo>(this, null);
    UndoRoot.StackPanel<UIPanel_VisitEssenceStampInfo>(this, false);
  }

  private void Start() {
    StartCoroutine(Coroutine_RefreshBaseInfo());
  }

  /// <summary>
  /// Copies the target hero into the slot, then writes each stat label in one of two forms. With a
  /// positive bonus rate the label shows a green "(+rate%)" followed by the value in red; otherwise
  /// it shows the plain value. Example: HpRate 10 and Hp 1200 give "[00ff00](+10%)[-]
  /// [ff0000]1200[-]". Nothing is written when targetHeroSlot is null.
  /// </summary>
  public void UpdateTargetHeroInfo()
  {
    if (null != targetHeroSlot)
    {
      targetHeroSlot.heroInfo = this.targetHeroInfo;
      targetHeroSlot.IsEmpty = false;
      targetHeroSlot.UpdateInfo();

      HeroName.text = this.targetHeroInfo.Name;


      float HpRate = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
      float AttackRate = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
      float DefenceRate = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
      float MagicRate = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
      float MagicDefenceRate = this.targetHeroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);

      if (0 < HpRate)
      {
        Status_Value[(int)eStatus.HpMax].text = "[00ff00](+" + HpRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.Hp.ToString() + "[-]";
      }
      else
      {
        Status_Value[(int)eStatus.HpMax].text = targetHeroSlot.heroInfo.Hp.ToString();
      }

      if (0 < AttackRate)
      {
        Status_Value[(int)eStatus.AttackPower].text = "[00ff00](+" + AttackRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.AttackPower.ToString() + "[-]";
      }
      else
      {
        Status_Value[(int)eStatus.AttackPower].text = targetHeroSlot.heroInfo.AttackPower.ToString();
      }

      if (0 < DefenceRate)
      {
        Status_Value[(int)eStatus.DefensivePower].text = "[00ff00](+" + DefenceRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.DefensivePower.ToString() + "[-]";
      }
      else
      {
        Status_Value[(int)eStatus.DefensivePower].text = targetHeroSlot.heroInfo.DefensivePower.ToString();
      }

      if (0 < MagicRate)
      {
        Status_Value[(int)eStatus.MagicPower].text = "[00ff00](+" + MagicRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.MagicPower.ToString() + "[-]";
      }
      else
      {
        Status_Value[(int)eStatus.MagicPower].text = targetHeroSlot.heroInfo.MagicPower.ToString();
      }

      if (0 < MagicDefenceRate)
      {
        Status_Value[(int)eStatus.MagicDefensivePower].text = "[00ff00](+" + MagicDefenceRate.ToString() + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.MagicDefensivePower.ToString() + "[-]";
      }
      else
      {
        Status_Value[(int)eStatus.MagicDefensivePower].text = targetHeroSlot.heroInfo.MagicDefensivePower.ToString();
      }

    }
  }

  /// <summary>
  /// The member order is the slot order in Status_Value.
  /// </summary>
  public enum eStatus
  { 
      HpMax,
      AttackPower,
      DefensivePower,
      MagicPower,
      MagicDefensivePower,
  }

  /// <summary>
  /// Creates STEP_MAX items, one per 1-based step, named with a zero-padded step, so step 7 becomes
  /// "EssenceStemp_007". A step with no key in the hero's EssenceStempList is shown unlearned, with
  /// option none and value 0. The grid is repositioned once after all the items exist. Nothing is
  /// yielded, so the coroutine runs to its end inside the caller's StartCoroutine.
  /// </summary>
  IEnumerator Coroutine_CreateEssenceStempList()
  {
    for (int i = 0; i < HeroEssenceStempInfoDesc.STEP_MAX; ++i)
    {
      int iStep = i + 1;
      GameObject Object = NGUITools.AddChild(Grid.gameObject, prefabItem);
      Object.transform.name = string.Format("EssenceStemp_{0:D3}", iStep);
      var script = Object.GetComponent<UIItem_EssenceStempInfo>();

      EssenceStempOptionInfo ItemInfo = new EssenceStempOptionInfo();

      ItemInfo.Clear();
      ItemInfo.Step = iStep;

      if (this.targetHeroSlot.heroInfo.EssenceStempList.ContainsKey(iStep))
      {
        ItemInfo.Option = this.targetHeroSlot.heroInfo.EssenceStempList[iStep].OptionType;
        ItemInfo.OptionValue = this.targetHeroSlot.heroInfo.EssenceStempList[iStep].OptionValue;
        ItemInfo.bLearn = true;
      }

      else
      {
        ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.none;
        ItemInfo.OptionValue = 0.0f;
        ItemInfo.bLearn = false;
      }

      script.SetItemInfo_Visit(ItemInfo);

      StempItemList[i] = Object;
    }
    Grid.repositionNow = true;

    yield break;
  }

  /// <summary>
  /// The slot is filled before the grid is built, because the grid reads the hero through
  /// targetHeroSlot.heroInfo.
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

  private void OnClick_Exit()
  {
    PanelRoot.Hide<UIPanel_VisitEssenceStampInfo>();
  }
}
