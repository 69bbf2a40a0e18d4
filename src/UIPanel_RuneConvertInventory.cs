/*
 * Builds the scrollable rune list for the conversion screen from the player's rune collection and
 * keeps its count label current. A refresh copies every owned rune and filters it by the convert
 * panel's current tab or by a stored compose or evolution target. It then filters by the sort
 * panel's color and orders by class, before rebuilding the rows through UIDraggablePanel2, which
 * is given UpdateItem to bind each row. Touch is disabled and a loading panel is shown for the
 * whole refresh. A target class of 0 means no target. Selection flags live on the RuneInfo objects
 * shared with Player_Info.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using GameKernel;

[UIPanelPrefab( "Prefabs/UI/RuneSetting/Panel_RuneConvertInventory", "Anchor_Center" )]
public class UIPanel_RuneConvertInventory : MonoBehaviour 
{
    #region inspector
    public GameObject DragPanel;
    public GameObject Grid;

    public UILabel Own_Value;

    public UIPanel_RuneInvenSort panel_RuneInvenSort;
    #endregion

    #region member
    /// <summary>
    /// 목표 클래스 번호
    /// </summary>
    private int targetComposeClass = 0;

    /// <summary>
    /// 타겟 클래스 타입
    /// </summary>
    private Record_Rune_Info.eType targetComposeType = Record_Rune_Info.eType.red;


    /// <summary>
    /// 목표 클래스 번호
    /// </summary>
    private int targetEvolutionClass = 0;

    /// <summary>
    /// 타겟 클래스 타입
    /// </summary>
    private Record_Rune_Info.eType targetEvolutionType = Record_Rune_Info.eType.red;
    
    /// <summary>
    /// Filtered, sorted view over the same RuneInfo objects held by Player_Info.RuneList; removing
    /// entries here never touches the player's collection, but changing their fields does.
    /// </summary>
    List<RuneInfo> m_RuneInfoList = new List<RuneInfo>();
    #endregion

    #region properties
    /// <summary>
    /// Setting a target through these properties does not refresh; the next ReFreshRuneList or
    /// ReFreshRuneList_Sort uses it.
    /// </summary>
    public int TargetComposeClass
    {
        get
        {
            return targetComposeClass;
        }
        set
        {
            targetComposeClass = value;
        }
    }

    public Record_Rune_Info.eType TargetComposeType
    {
        get
        {
            return targetComposeType;
        }
        set
        {
            targetComposeType = value;
        }
    }


    public int TargetEvolutionClass
    {
        get
        {
            return targetEvolutionClass;
        }
        set
        {
            targetEvolutionClass = value;
        }
    }

    public Record_Rune_Info.eType TargetEvolutionType
    {
        get
        {
            return targetEvolutionType;
        }
        set
        {
            targetEvolutionType = value;
        }
    }
    #endregion



    #region method
    void Awake()
    {
        PanelRoot.Register<UIPanel_RuneConvertInventory>( this );

        GetComponent<ShowHidePanel>().onShowFinished = new ShowHidePanel.onEventHandler( startRefreshRuneList );
    }

    void Start()
    {

    }

    private void startRefreshRuneList()
    {
    }

    /// <summary>
    /// Recomputes the owned total every frame from the filtered list, so the label counts only
    /// runes that passed the current filters; counts 2, 3 and 1 show "6".
    /// </summary>
    void Update()
    {
        int iOwnValue = 0;

        // 가지고 있는 룬 갯수
        foreach( RuneInfo info in m_RuneInfoList )
        {
            iOwnValue += ( int ) info.count;
        }
        
        Own_Value.text = iOwnValue.ToString();
    }

    private IEnumerator Coroutine_ReFreshRuneList()
    {
        // Input stays off until the last line of this coroutine, after the rows are rebuilt.
        Player_Info.instance.useTouch( false );
        PanelRoot.Show<UIPanel_SyncLoading>();

        // 처음에 다 지우고 
        m_RuneInfoList.Clear();


        // 플레이어가 가진 룬 정보를 리스트로 복사
        m_RuneInfoList = new List<RuneInfo>( Player_Info.instance.RuneList.Values );

        // With RuneClassOpen at 5, the compose tab keeps classes below 5, while the convert tab
        // keeps classes up to and including 5.
        int OpenClass = ( int ) ConsoleValue.Find( "RuneClassOpen" );

        // 만약 합성탭이면,
        if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eCompose )
        {

            // 오픈한 클래스보다 크거나 같으면, 
            for( int i = 0; i < m_RuneInfoList.Count; )
            {
                // The index advances only when an entry is kept, because RemoveAt shifts the next
                // entry into slot i; every filter loop below uses this pattern.
                if( m_RuneInfoList[i].recordRuneInfo.Class >= OpenClass )
                {
                    m_RuneInfoList.RemoveAt( i );
                }
                else
                {
                    i++;
                }
            }
        }
        else if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eEvolution )
        {
            // 진화할 수 없으면
            for( int i = 0; i < m_RuneInfoList.Count; )
            {
                // Evolution hides runes already at their ClassMax and king runes; a tab matching
                // none of the three branches keeps every rune.
                if( m_RuneInfoList[i].recordRuneInfo.Class == m_RuneInfoList[i].recordRuneInfo.ClassMax )
                {
                    m_RuneInfoList.RemoveAt( i );
                    continue;
                }

                if( m_RuneInfoList[i].recordRuneInfo.IsKing == true )
                {
                    m_RuneInfoList.RemoveAt( i );
                    continue;
                }

                i++;
            }
        }
        else if( PanelRoot.Get<UIPanel_RuneConvert>().CurrentTabState == UIPanel_RuneConvert.eTabState.eConvert )
        {
            // Convert keeps non-king runes whose class lies between RuneConvertEnableClass and
            // OpenClass inclusive; with 3 and 5, classes 3, 4 and 5 survive.
            int iConvertEnableClass = ( int ) ConsoleValue.Find( "RuneConvertEnableClass" );

            for( int i = 0; i < m_RuneInfoList.Count; )
            {
                // 변환 가능 클래스보다 작으면, 삭제
                if( ( int ) m_RuneInfoList[i].recordRuneInfo.Class < iConvertEnableClass )
                {
                    m_RuneInfoList.RemoveAt( i );
                    continue;
                }

                // 킹 룬이면 삭제
                if( m_RuneInfoList[i].recordRuneInfo.IsKing == true )
                {
                    m_RuneInfoList.RemoveAt( i );
                    continue;
                }

                // 오픈한 클래스보다 크면
                if( ( int ) m_RuneInfoList[i].recordRuneInfo.Class > OpenClass )
                {
                    m_RuneInfoList.RemoveAt( i );
                    continue;
                }

                i++;
            }
        }


        // Sorting runs before the count label update and before the rows are rebuilt, so both see
        // the final list; the old rows are removed before new ones are created for the new count.
        yield return StartCoroutine( Coroutine_Sort() );
        UpdateRuneInventory();

        yield return StartCoroutine( Coroutine_DeleteAllRuneList() );
        yield return StartCoroutine( Coroutine_AddRuneList() );

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch( true );
    }
    
    /// <summary>
    /// Lists compose candidates: runes of exactly i_iClass, gold only when the target type is gold,
    /// otherwise every non-gold color. A red class-3 target shows red, green or blue class-3 runes
    /// alike, unless the sort panel narrows the color. Unlike the general refresh, selections are
    /// kept and redrawn at the end.
    /// </summary>
    private IEnumerator Coroutine_ReFreshRuneList_ComposeClass( Record_Rune_Info.eType i_iType, int i_iClass )
    {
        Player_Info.instance.useTouch( false );
        PanelRoot.Show<UIPanel_SyncLoading>();

        // 처음에 다 지우고 
        m_RuneInfoList.Clear();


        // 플레이어가 가진 룬 정보를 리스트로 복사
        m_RuneInfoList = new List<RuneInfo>( Player_Info.instance.RuneList.Values );

        int i = 0;
        
        // 만약 클래스가 다르면 제거
        for( i = 0; i < m_RuneInfoList.Count; )
        {
            if( m_RuneInfoList[i].recordRuneInfo.Class != i_iClass )
            {
                m_RuneInfoList.RemoveAt( i );
            }
            else
            {
                i++;
            }
        }


        // 합성타입이 다르면 제거
        if( i_iType == Record_Rune_Info.eType.gold )
        {
            for( i = 0; i < m_RuneInfoList.Count; )
            {
                if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold )
                {
                    m_RuneInfoList.RemoveAt( i );
                }
                else
                {
                    i++;
                }
            }
        }
        else
        {
            for( i = 0; i < m_RuneInfoList.Count; )
            {
                if( m_RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold )
                {
                    m_RuneInfoList.RemoveAt( i );
                }
                else
                {
                    i++;
                }
            }
        }

        yield return StartCoroutine( Coroutine_Sort() );
        UpdateRuneInventory();

        yield return StartCoroutine( Coroutine_DeleteAllRuneList() );
        yield return StartCoroutine( Coroutine_AddRuneList() );
        // The rows were rebuilt from scratch, so their choice marks are reapplied from the
        // RuneInfo flags after creation.
        UpdateChoicedRuneList();

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch( true );
    }
    
    /// <summary>
    /// Same as the compose variant but matches class i_iClass + 1, so an evolution target of class
    /// 2 lists class-3 runes.
    /// </summary>
    private IEnumerator Coroutine_ReFreshRuneList_EvolutionClass( Record_Rune_Info.eType i_iType, int i_iClass )
    {
        Player_Info.instance.useTouch( false );
        PanelRoot.Show<UIPanel_SyncLoading>();

        // 처음에 다 지우고 
        m_RuneInfoList.Clear();


        // 플레이어가 가진 룬 정보를 리스트로 복사
        m_RuneInfoList = new List<RuneInfo>( Player_Info.instance.RuneList.Values );

        int i = 0;

        // 만약 클래스가 다르면 제거
        for( i = 0; i < m_RuneInfoList.Count; )
        {
            if( m_RuneInfoList[i].recordRuneInfo.Class != i_iClass + 1 )
            {
                m_RuneInfoList.RemoveAt( i );
            }
            else
            {
                i++;
            }
        }


        // 합성타입이 다르면 제거
        if( i_iType == Record_Rune_Info.eType.gold )
        {
            for( i = 0; i < m_RuneInfoList.Count; )
            {
                if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold )
                {
                    m_RuneInfoList.RemoveAt( i );
                }
                else
                {
                    i++;
                }
            }
        }
        else
        {
            for( i = 0; i < m_RuneInfoList.Count; )
            {
                if( m_RuneInfoList[i].recordRuneInfo.Type == Record_Rune_Info.eType.gold )
                {
                    m_RuneInfoList.RemoveAt( i );
                }
                else
                {
                    i++;
                }
            }
        }

        yield return StartCoroutine( Coroutine_Sort() );
        UpdateRuneInventory();

        yield return StartCoroutine( Coroutine_DeleteAllRuneList() );
        yield return StartCoroutine( Coroutine_AddRuneList() );
        UpdateChoicedRuneList();

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch( true );
    }

    /// <summary>
    /// First drops every rune whose type differs from the selected color filter; a sort type with
    /// no case here keeps all types. It then orders by class with the lower or upper comparer. The
    /// whole body runs in its first step.
    /// </summary>
    private IEnumerator Coroutine_Sort()
    {
        // 타입별로 솔팅
        switch( panel_RuneInvenSort.CurrentSortType )
        {
            case UIPanel_RuneInvenSort.eSortType.eRed:
                for( int i = 0; i < m_RuneInfoList.Count; )
                {
                    if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.red )
                    {
                        m_RuneInfoList.RemoveAt( i );
                    }
                    else
                    {
                        i++;
                    }
                }
                break;

            case UIPanel_RuneInvenSort.eSortType.eGreen:
                for( int i = 0; i < m_RuneInfoList.Count; )
                {
                    if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.green )
                    {
                        m_RuneInfoList.RemoveAt( i );
                    }
                    else
                    {
                        i++;
                    }
                }
                break;

            case UIPanel_RuneInvenSort.eSortType.eBlue:
                for( int i = 0; i < m_RuneInfoList.Count; )
                {
                    if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.blue )
                    {
                        m_RuneInfoList.RemoveAt( i );
                    }
                    else
                    {
                        i++;
                    }
                }
                break;

            case UIPanel_RuneInvenSort.eSortType.eGold:
                for( int i = 0; i < m_RuneInfoList.Count; )
                {
                    if( m_RuneInfoList[i].recordRuneInfo.Type != Record_Rune_Info.eType.gold )
                    {
                        m_RuneInfoList.RemoveAt( i );
                    }
                    else
                    {
                        i++;
                    }
                }
                break;
        }


        // 클래스별로 솔팅
        if( panel_RuneInvenSort.CurrentClassSortLowUpper == UIPanel_RuneInvenSort.eClassSortLowUpper.eLower )
        {
            m_RuneInfoList.Sort( new RuneInfoComparer_Class() );
        }
        else
        {
            m_RuneInfoList.Sort( new RuneInfoComparer_Class_Upper() );
        }

        yield break;
    }

    /// <summary>
    /// Row binding callback for UIDraggablePanel2. Rows are reused, so a row is rebound only when
    /// it has no rune yet or its rune Index differs, which spares UpdateInfo on unchanged rows. An
    /// index past the list leaves the row as it is.
    /// </summary>
    private void UpdateItem( UIListItem item, int index )
    {
        if( index >= m_RuneInfoList.Count )
            return;

        UIItem_RuneConvert itemConvert = item.Target.GetComponent<UIItem_RuneConvert>();
        if( null != itemConvert )
        {
            // 같은 정보가 아니면 갱신
            
            if( itemConvert.runeInfo != null )
            {
                if( itemConvert.runeInfo.Index != m_RuneInfoList[index].Index )
                {
                    itemConvert.runeInfo = m_RuneInfoList[index];
                    itemConvert.UpdateInfo();
                }
            }
            else
            {
                itemConvert.runeInfo = m_RuneInfoList[index];
                itemConvert.UpdateInfo();
            }
        }
    }

    private IEnumerator Coroutine_AddRuneList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>( DragPanel );

        // The panel's static flag is cleared while rows are created and positioned, so NGUI
        // recomputes the new widgets; it is restored at the end.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Init gets the row count and UpdateItem; the loop below then keeps waiting at the end of
        // each frame until InitComplete reports true.
        yield return StartCoroutine( DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init( m_RuneInfoList.Count,
                                               ( UIDraggablePanel2.ChangeIndexDelegate ) UpdateItem, new WaitForEndOfFrame() ) );

        while( !DragPanel.GetComponent<UIDraggablePanel2>().InitComplete )
        {
            yield return new WaitForEndOfFrame();
        }
        
        // The grid layout is redone and the scroll view reset to its start only after every row
        // exists.
        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();
        
        panel.Refresh();
        
        panel.widgetsAreStatic = widgetsAreStatic;
    }

    private IEnumerator Coroutine_DeleteAllRuneList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        
        yield break;
    }



    /// <summary>
    /// Rune Convert Inventory 초기화 작업
    /// </summary>
    public void ResetRuneConvertInventory()
    {
        // Zero in both target classes makes ReFreshRuneList take the general path, which also
        // clears all selections.
        targetComposeClass = 0;
        targetComposeType = Record_Rune_Info.eType.red;
        targetEvolutionClass = 0;
        targetEvolutionType = Record_Rune_Info.eType.red;

        ReFreshRuneList();
	}



    /// <summary>
    /// 룬 리스트를 갱신시켜주는 함수.
    /// 외부에서 호출해서 사용
    /// </summary>
    public void ReFreshRuneList()
    {
        // A compose target wins over an evolution target; if both are non-zero, the evolution
        // target is ignored. Only the general path resets choices.
        if( targetComposeClass != 0 )
        {
            StartCoroutine( Coroutine_ReFreshRuneList_ComposeClass( targetComposeType, targetComposeClass ) );
        }
        else if( targetEvolutionClass != 0 )
        {
            StartCoroutine( Coroutine_ReFreshRuneList_EvolutionClass( targetEvolutionType, targetEvolutionClass ) );
        }
        else
        {
            ResetChoice();
            StartCoroutine( Coroutine_ReFreshRuneList() );
        }
    }

    /// <summary>
    /// 합성을 위한 리스트를 갱신시켜주는 함수.
    /// </summary>
    public void ReFreshRuneList_ComposeClass( Record_Rune_Info.eType i_iType, int i_iClass )
    {
        // Only the compose target is stored; an earlier evolution target stays set but is shadowed
        // while this one is non-zero.
        targetComposeClass = i_iClass;
        targetComposeType = i_iType;

        StartCoroutine( Coroutine_ReFreshRuneList_ComposeClass( targetComposeType, targetComposeClass ) );
    }

    /// <summary>
    /// 진화를 위한 리스트를 갱신시켜주는 함수.
    /// </summary>
    public void ReFreshRuneList_EvolutionClass( Record_Rune_Info.eType i_iType, int i_iClass )
    {
        // Stores the evolution target; ReFreshRuneList still prefers a non-zero compose target
        // over it.
        targetEvolutionClass = i_iClass;
        targetEvolutionType = i_iType;

        StartCoroutine( Coroutine_ReFreshRuneList_EvolutionClass( targetEvolutionType, targetEvolutionClass ) );
    }
    
    /// <summary>
    /// 활성화된 아이템들의 선택 상태 갱신
    /// </summary>
    public void UpdateChoicedRuneList()
    {
        // Walks the grid's children rather than the list, skipping inactive rows, and asks each
        // active row to redraw its choice mark.
        int iMax = Grid.transform.childCount;

        // 1개 이상의 자식이 있으면, 
        if( iMax <= 0 )
            return;

        for( int i = 0; i < iMax; i++ )
        {
            Transform item = Grid.transform.GetChild( i );

            if( item == null )
                continue;

            GameObject obj = item.gameObject;

            // 자식 오브젝트 체크
            if( obj == null )
                continue;

            if( obj.activeSelf == false )
                continue;

            // 룬 정보 체크
            UIItem_RuneConvert runeInfo = obj.GetComponent<UIItem_RuneConvert>();

            if( null != runeInfo )
            {
                runeInfo.Update_Item_ChoicedCheck();
            }
        }
    }


    public void ClearAllChoicedRuneList()
    {
        //Choice 리셋
        foreach( RuneInfo runeInfo in Player_Info.instance.RuneList.Values )
        {
            // Only chosen runes are reset. Runes in the filtered list are the same objects, so the
            // second loop mostly finds them already cleared.
            if( runeInfo.choiced == true )
            {
                runeInfo.choiced = false;
                runeInfo.choicedCount = ( SecureInt ) 0;
            }
        }

        foreach( RuneInfo runeInfo in m_RuneInfoList )
        {
            if( runeInfo.choiced == true )
            {
                runeInfo.choiced = false;
                runeInfo.choicedCount = ( SecureInt ) 0;
            }
        }


        // Unlike ResetChoice, this also redraws the active rows so their marks disappear at once.
        int iMax = Grid.transform.childCount;

        // 1개 이상의 자식이 있으면, 
        if( iMax <= 0 )
            return;

        for( int i = 0; i < iMax; i++ )
        {
            Transform item = Grid.transform.GetChild( i );

            if( item == null )
                continue;

            GameObject obj = item.gameObject;

            // 자식 오브젝트 체크
            if( obj == null )
                continue;

            if( obj.activeSelf == false )
                continue;

            // 룬 정보 체크
            UIItem_RuneConvert runeInfo = obj.GetComponent<UIItem_RuneConvert>();

            if( null != runeInfo )
            {
                runeInfo.Update_Item_ChoicedCheck();
            }
        }
    }


    /// <summary>
    /// 룬 인벤토리를 업데이트 시킨다. 라벨 갱신
    /// </summary>
    public void UpdateRuneInventory()
    {
        // Calls Update directly, so the count label changes now instead of on the next frame.
        Update();
    }

    /// <summary>
    /// 룬 선택 초기화
    /// </summary>
    public void ResetChoice()
    {
        // Clears every rune unconditionally but leaves the rows' marks as they are.
        foreach( RuneInfo info in Player_Info.instance.RuneList.Values )
        {
            info.choiced = false;
            info.choicedCount = ( SecureInt ) 0;
        }

        foreach( RuneInfo info in m_RuneInfoList )
        {
            info.choiced = false;
            info.choicedCount = ( SecureInt ) 0;
        }
    }

    /// <summary>
    /// 룬 진화 룬 선택 화면으로 나갈 때 호출
    /// </summary>
    public void OnCloseRuneConvert()
    {
        // Choices are cleared before the scene's receiver handles the close.
        ResetChoice();
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseRuneConvert();
    }

    /// <summary>
    /// Same dispatch as ReFreshRuneList, except that the general path keeps selections, so changing
    /// the sort order does not discard them.
    /// </summary>
    public void ReFreshRuneList_Sort()
    {
        if( targetComposeClass != 0 )
        {
            StartCoroutine( Coroutine_ReFreshRuneList_ComposeClass( targetComposeType, targetComposeClass ) );
        }
        else if( targetEvolutionClass != 0 )
        {
            StartCoroutine( Coroutine_ReFreshRuneList_EvolutionClass( targetEvolutionType, targetEvolutionClass ) );
        }
        else
        {
            StartCoroutine( Coroutine_ReFreshRuneList() );
        }
    }
    #endregion
}
