/*
 * Lists every soul stone hero list in Table_SoulStone_Hero_List as a shop row and keeps the
 * player's soul stone balance on screen. Once the show animation ends, onStart hides Panel_Frame,
 * destroys the old rows and builds one UIItem_SoulStoneShop row per record, so reopening does not
 * duplicate rows.
 */
using UnityEngine;
using System.Collections;
using GameKernel;
using WebAPI;
using PROTOCOL.GAME.RQST;
using PROTOCOL.GAME.ANS;
using PROTOCOL.GAME;

/// <summary>
/// 소울스톤 뽑기 UI.
/// </summary>
[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStoneShop", "Anchor_Center")]
public class UIPanel_SoulStoneShop : MonoBehaviour
{
    void Awake()
    {
        // Registered with PanelRoot, and onExit is stacked for the undo/back step.
        PanelRoot.Register<UIPanel_SoulStoneShop>(this);

        ShowHidePanel panel = GetComponent<ShowHidePanel>();

        panel.onShowFinished = onStart;

        UndoRoot.StackCommand(this, onExit);
    }

    public UILabel label_SoulStone;
    public GameObject DragPanel;
    public GameObject Grid;
    public GameObject Panel_Frame;
    public GameObject SoulStoneShopItem_Prefab;

    void Start()
    {
    }
    void Update()
    {
        // Refreshed every frame with group separators, so a balance change from a draw shows at
        // once.
        label_SoulStone.text = Player_Info.instance.SoulStone.ToString("#,0");
    }
    void onStart()
    {
        StartCoroutine (Coroutine_RefreshSoulStoneShopList());
    }
    void onExit()
    {
        PanelRoot.Hide(this);
    }
    IEnumerator Coroutine_RefreshSoulStoneShopList()
    {
        Panel_Frame.SetActive(false);
        yield return StartCoroutine (Coroutine_DeleteAllSoulStoneShopList());
        yield return StartCoroutine (Coroutine_AddSoulStoneShopList());
        yield break;
    }
    IEnumerator Coroutine_AddSoulStoneShopList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);

        bool widgetsAreStatic = panel.widgetsAreStatic;

        // Static widgets are switched off while rows are added and restored after Refresh.
        panel.widgetsAreStatic = false;
        
        Record_SoulStoneHeroList recordSoulStoneHeroList = null;
        TableBase table = GameDatabase.FindTable("Table_SoulStone_Hero_List");
        GameObject itemInfo = null;
       
        // Records that are not Record_SoulStoneHeroList are skipped. Each match gets its own row,
        // which receives the record and then draws itself.
        foreach (IRecord record in table.Values)
        {
            recordSoulStoneHeroList = record as Record_SoulStoneHeroList;

            if (recordSoulStoneHeroList != null)
            {                                     
                itemInfo    = NGUITools.AddChild(Grid, SoulStoneShopItem_Prefab);
                itemInfo.GetComponent<UIItem_SoulStoneShop>().recordSoulStoneHeroList = recordSoulStoneHeroList;                
                itemInfo.GetComponent<UIItem_SoulStoneShop>().UpdateInfo();
            }
        }

        Grid.GetComponent<UIGrid>().Reposition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
        yield break;    
    }
    IEnumerator Coroutine_DeleteAllSoulStoneShopList()
    {
        int childCount = Grid.transform.childCount;

        // An empty grid returns before the panel lookup.
        if( childCount <= 0 )
            yield break;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);

        bool widgetsAreStatic = panel.widgetsAreStatic;

        panel.widgetsAreStatic = false;

        // Children are destroyed from the last index down, because DestroyImmediate removes each
        // one from the grid at once and would shift the indexes of the children after it.
        for( int i = childCount - 1; i >= 0; --i )
        {
            Transform childTransform = Grid.transform.GetChild(i);
            
            if( childTransform == null )
                continue;

            GameObject child = childTransform.gameObject;

            if( child == null )
                continue;       

            NGUITools.DestroyImmediate( child );
        }
        
        // Detaches anything still parented, so the grid has no children before new rows are added.
        Grid.transform.DetachChildren();
      
        panel.widgetsAreStatic = widgetsAreStatic;
        yield break;
    }
    void OnClick_Button_Close()  { PanelRoot.Hide(this);  }   
}
