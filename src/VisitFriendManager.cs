/*
 * Loads another player's profile and current party from the server so the lobby can show a visit
 * view of them. OnVisit and OnVisit_GUildUser refuse a visit to the player's own user number, then
 * start a request coroutine on RootScript. Each coroutine calls the party-info web service and, on
 * success, clears and refills the shared visit state: a profile struct, a hero map keyed by
 * character number, and a party map keyed by slot. It then hides panels according to which ones
 * are open and, unless told not to move, waits for the visit screen coroutine. RequestVisiterOK
 * turns false when a request starts and true only after a successful pass completes, so callers
 * can poll it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;


public class VisitFriendManager
{
  private static VisitFriendManager _instance;
  /// <summary>
  /// Lazily creates the singleton: the getter discards the new object because the constructor
  /// itself stores this in _instance. Constructing any other instance anywhere replaces the one
  /// this getter returns.
  /// </summary>
  public static VisitFriendManager instance
  {
    get
    {
      if (_instance == null)
        new VisitFriendManager();
      return _instance;
    }
  }

  /// <summary>
  /// Every hero built from the last successful response, keyed by char_no; if char_no repeats, the
  /// first hero is kept.
  /// </summary>
  private Dictionary<long, HeroInfo> m_VisitHeroList = new Dictionary<long, HeroInfo>();
  public Dictionary<long, HeroInfo> VisitHeroList { get { return m_VisitHeroList; } }

  /// <summary>
  /// Holds only the heroes the response placed in slot 0, 1 or 2, keyed by party slot.
  /// </summary>
  private Dictionary<Player_Info.ePartySlot, HeroInfo> m_VisitPartyList = new Dictionary<Player_Info.ePartySlot, HeroInfo>();
  public Dictionary<Player_Info.ePartySlot, HeroInfo> VisitPartyList { get { return m_VisitPartyList; } }

  /// <summary>
  /// False from the start of a request until a successful response has been fully applied; stays
  /// false after a server error.
  /// </summary>
  private bool requestVisiterOK = false;
  public bool RequestVisiterOK { get { return requestVisiterOK; } }

  /// <summary>
  /// Kept as a struct field so Clear and InsertStatus change it in place; the VisitUserInfo getter
  /// returns a copy, but that copy shares the same status dictionary reference.
  /// </summary>
  private stVisitInfo m_VisitUserInfo;
  public stVisitInfo VisitUserInfo { get { return m_VisitUserInfo; } }
  
  public VisitFriendManager()
  {
    _instance = this;
  }

  /// <summary>
  /// Resets all visit state. Clear on the struct also allocates the status dictionary, which
  /// InsertStatus needs because a default struct has none. Always returns true.
  /// </summary>
  public bool Initialize()
  {
    m_VisitUserInfo.Clear();
    m_VisitHeroList.Clear();
    m_VisitPartyList.Clear();

    return true;
  }

  /// <summary>
  /// Performs the same reset as Initialize, without a result.
  /// </summary>
  public void Release()
  {
    m_VisitUserInfo.Clear();
    m_VisitHeroList.Clear();
    m_VisitPartyList.Clear();
  }

  /// <summary>
  /// Visiting one's own user number shows a localized confirm message and returns without starting
  /// a request, so RequestVisiterOK keeps its previous value.
  /// </summary>
  public void OnVisit(long i_targetUserNo, bool i_noMove = false)
  {
    if (Player_Info.instance.User_no == i_targetUserNo)
    {
      // 자신의 자리 방문하면 안돼....      
      UIPanel_Message_Confirm message = PanelRoot.Show<UIPanel_Message_Confirm>();
      message.ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null);
      return;
    }

    RootScript.StartRootCoroutine(Coroutine_RequestVisiter(i_targetUserNo, i_noMove));
  }


  public IEnumerator Coroutine_RequestVisiter(long i_targetUserNo, bool i_noMove = false)
  {
    // Reset first so that a caller polling the flag cannot mistake the previous visit's completion
    // for this one.
    requestVisiterOK = false;

    // Calls the current-party web service through CryptoFacade with the caller's and the target's
    // user numbers; the header value is set on the service before the call is built.
    WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
    webFacade.Service.EShdValue = CryptoFacade._header;
    var arEncrypt = CryptoFacade.EncryptCallServiceEx(
                                                        webFacade,
                                                        webFacade.Service.P_CURRENT_PARTY_CHAR_INFOS_R,
                                                        webFacade.Service.BeginSP_CALL_RAW,
                                                        webFacade.Service.EndSP_CALL_RAW,
                                                        new i_current_party_char_infos_r()
                                                        {
                                                          i_user_no = Player_Info.instance.User_no,
                                                          i_target_user_no = i_targetUserNo
                                                        });
    // Waits for the call to finish; Value is read only after the coroutine completes.
    yield return arEncrypt.coroutine;
    o_current_party_char_infos_r output = arEncrypt.Value;

    // A nonzero result hands the response to the shared error handler and ends here, so the
    // previous visit data stays intact and RequestVisiterOK stays false.
    if (output.o_result != 0)
    {
      yield return RootScript.HandleLogicErrorWebService(output);
      yield break;
    }   

    // Old data is cleared only after a successful response.
    m_VisitHeroList.Clear();
    m_VisitPartyList.Clear();
    m_VisitUserInfo.Clear();

    // The profile image comes from the local friend list, not from the response. It is set only
    // when the target is a known friend whose image is not blocked and whose link is not empty;
    // otherwise it stays the empty string that Clear set.
    FriendInfo friend = CommunityManager.instance.FindFriendInfo(i_targetUserNo);
    if (friend != null
        && friend.KakaoProfileImageBlocked == false
        && string.IsNullOrEmpty(friend.Img_Link_Url) == false)
    {
      m_VisitUserInfo.ProfileImageUrl = friend.Img_Link_Url;
    } 
       

    m_VisitUserInfo.NickName = output.o_nick_name;
    m_VisitUserInfo.AccountLV = output.o_user_level;
    m_VisitUserInfo.GuildNo = output.o_clan_no;
    m_VisitUserInfo.GuildName = output.o_clan_name;
    m_VisitUserInfo.markBack_icon_index = output.o_mark_back;
    m_VisitUserInfo.mark_icon_index = output.o_mark_icon;
    m_VisitUserInfo.user_no = i_targetUserNo;

    // Each status counter is stored under its fixed key only when it is nonzero, so
    // FindStatusCount later reports 0 for any key that is missing.
    if (output.o_R1 != 0)
    {
      m_VisitUserInfo.InsertStatus("R1", output.o_R1);
    }

    if (output.o_R2 != 0)
    {
      m_VisitUserInfo.InsertStatus("R2", output.o_R2);
    }

    if (output.o_R3 != 0)
    {
      m_VisitUserInfo.InsertStatus("R3", output.o_R3);
    }

    if (output.o_R4 != 0)
    {
      m_VisitUserInfo.InsertStatus("R4", output.o_R4);
    }

    if (output.o_B1 != 0)
    {
      m_VisitUserInfo.InsertStatus("B1", output.o_B1);
    }

    if (output.o_B2 != 0)
    {
      m_VisitUserInfo.InsertStatus("B2", output.o_B2);
    }

    if (output.o_B3 != 0)
    {
      m_VisitUserInfo.InsertStatus("B3", output.o_B3);
    }

    if (output.o_B4 != 0)
    {
      m_VisitUserInfo.InsertStatus("B4", output.o_B4);
    }

    if (output.o_G1 != 0)
    {
      m_VisitUserInfo.InsertStatus("G1", output.o_G1);
    }

    if (output.o_G2 != 0)
    {
      m_VisitUserInfo.InsertStatus("G2", output.o_G2);
    }

    if (output.o_G3 != 0)
    {
      m_VisitUserInfo.InsertStatus("G3", output.o_G3);
    }

    if (output.o_G4 != 0)
    {
      m_VisitUserInfo.InsertStatus("G4", output.o_G4);
    }
      
    // A single descriptor is reused for every character, and Clear resets it before each one is
    // filled.
    CreateHeroDesc createDesc = new CreateHeroDesc();    

    foreach (current_party_char_info charInfo in output.char_infos)
    {
      createDesc.Clear();
      createDesc.char_no = charInfo.char_no;
      createDesc.char_index = charInfo.char_index;
      createDesc.char_level = charInfo.char_level;
      // The enchant level is narrowed to a byte; in C#'s default unchecked context a value of 300
      // would become 44.
      createDesc.enchant_lv = (byte)charInfo.enchant_level;
      createDesc.transcend_Step = charInfo.enchant_level2;
      createDesc.ultimate_dataField = charInfo.ultimate_data;
      
      // A character that the player data cannot build is skipped entirely, including its runes and
      // its slot.
      HeroInfo targetHero = Player_Info.instance.CreateHero(createDesc);

      if (targetHero == null)
        continue;

      // Twelve rune ids in position order; the array index is the rune position passed to
      // InsertRuneInfo.
      long[] arrRune = {  charInfo.rune_0,  charInfo.rune_1,  charInfo.rune_2,  charInfo.rune_3,  charInfo.rune_4,  charInfo.rune_5,
                          charInfo.rune_6,  charInfo.rune_7,  charInfo.rune_8,  charInfo.rune_9,  charInfo.rune_10, charInfo.rune_11};

      for (int i = 0; i < arrRune.Length; ++i)
      {
        // Empty positions (id 0) are skipped, so if only rune_3 is nonzero the hero gets one rune
        // at position 3.
        if (arrRune[i] == 0)
          continue;

        RuneInfo rune = Player_Info.instance.CreateRune((int)arrRune[i], 1);
        // A rune that cannot be created is skipped without affecting the other positions.
        if (rune != null)
          targetHero.InsertRuneInfo(i, rune);
      }

      // Every hero receives the same dictionary reference, so all heroes of this visit share one
      // status table. The next request's Clear allocates a new dictionary, so heroes from earlier
      // visits keep the old one.
      targetHero.ExtensionStatus = m_VisitUserInfo.CurrentStatus;

      // On a duplicate char_no the first hero stays in the map, but the later one can still be
      // placed in a party slot below.
      if (m_VisitHeroList.ContainsKey(targetHero.char_no) == false)
        m_VisitHeroList.Add(targetHero.char_no, targetHero);

      // Slot numbers 0, 1 and 2 map to leader, party 1 and party 2; any other slot leaves the hero
      // out of the party map. Dictionary.Add throws if two characters report the same slot.
      if (charInfo.slot_no == 0)
      {
        targetHero.used = true;
        m_VisitPartyList.Add(Player_Info.ePartySlot.eLeader, targetHero);
      }
      else if (charInfo.slot_no == 1)
      {
        targetHero.used = true;
        m_VisitPartyList.Add(Player_Info.ePartySlot.eParty_1, targetHero);
      }
      else if (charInfo.slot_no == 2)
      {
        targetHero.used = true;
        m_VisitPartyList.Add(Player_Info.ePartySlot.eParty_2, targetHero);
      }
    }

    // 길드 UI 에서 방문시 이전 UI 를 해지 해야 한다.
    if (PanelRoot.Contains<UIPanel_Community>() == true)
    {
      PanelRoot.Hide<UIPanel_Community>();
    }
    
    // Each open panel is hidden together with its companion. For the wave and monster panels the
    // check is on the main panel; for the network arena it is on the reward panel.
    if (PanelRoot.Contains<UIPanel_BattleArena>() == true)
    {
      PanelRoot.Hide<UIPanel_BattleArena>();
      PanelRoot.Hide<UIPanel_BattleRanking>();
    }

    if (PanelRoot.Contains<UIPanel_Revenge>() == true)
    {
      PanelRoot.Hide<UIPanel_Revenge>();
    }

    if (PanelRoot.Contains<UIPanel_Wave>() == true)
    {
      PanelRoot.Hide<UIPanel_WaveRanking>();
      PanelRoot.Hide<UIPanel_Wave>();
    }

    if (PanelRoot.Contains<UIPanel_Chatting>() == true)
    {
      PanelRoot.Hide<UIPanel_Chatting>();
    }

    if (PanelRoot.Contains<UIPanel_MonsterBattle>() == true)
    {
      PanelRoot.Hide<UIPanel_MonsterBattle>();
      PanelRoot.Hide<UIPanel_MonsterRanking>();
    }
    
    if (PanelRoot.Contains<UIPanel_BattleArenaNetReward>() == true)
    {
      PanelRoot.Hide<UIPanel_BattleArenaNet>();
      PanelRoot.Hide<UIPanel_BattleArenaNetReward>();
    }

    // 최적화기능 개선시 이전 UI 를 해지 시점과 동일하게 이동 최적화
    if (i_noMove == false)
    {
      // With i_noMove false, the visit screen opens and this coroutine waits for it before setting
      // the flag. With true, only the data is loaded.
      yield return RootScript.StartRootCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenVisit(false, false));
    }
    
    requestVisiterOK = true;
  }

  /// <summary>
  /// Guild-member counterpart of OnVisit, with the same self-visit check.
  /// </summary>
  public void OnVisit_GUildUser(long i_targetUserNo, bool i_noMove = false)
  {
    if (Player_Info.instance.User_no == i_targetUserNo)
    {
      // 자신의 자리 방문하면 안돼....      
      UIPanel_Message_Confirm message = PanelRoot.Show<UIPanel_Message_Confirm>();
      message.ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null);
      return;
    }

    RootScript.StartRootCoroutine(Coroutine_RequestVisiter_GUildUser(i_targetUserNo, i_noMove));
  }
  /// <summary>
  /// Uses the same request and data mapping as Coroutine_RequestVisiter. It differs in two ways:
  /// the existing visit party is destroyed before the old data is cleared, and which panels are
  /// closed and which back state is recorded depend on the guild panels that are open.
  /// </summary>
  public IEnumerator Coroutine_RequestVisiter_GUildUser(long i_targetUserNo, bool i_noMove = false)
  {
    // 길드원 방문은 다른 방문과 다른 네트워크 처리를 한다.
    requestVisiterOK = false;
    WebServiceFacade<Community> webFacade = new WebServiceFacade<Community>();
    webFacade.Service.EShdValue = CryptoFacade._header;
    var arEncrypt = CryptoFacade.EncryptCallServiceEx(
                                                        webFacade,
                                                        webFacade.Service.P_CURRENT_PARTY_CHAR_INFOS_R,
                                                        webFacade.Service.BeginSP_CALL_RAW,
                                                        webFacade.Service.EndSP_CALL_RAW,
                                                        new i_current_party_char_infos_r()
                                                        {
                                                          i_user_no = Player_Info.instance.User_no,
                                                          i_target_user_no = i_targetUserNo
                                                        });
    yield return arEncrypt.coroutine;
    o_current_party_char_infos_r output = arEncrypt.Value;

    if (output.o_result != 0)
    {
      yield return RootScript.HandleLogicErrorWebService(output);
      yield break;
    }

    // 길드원 방문에서는 방문중인 UI 를 초기화한다.
    yield return RootScript.StartRootCoroutine(RootScript.Get<SceneState_SelectChar>().Coroutine_DestroyVisitParty());

    // Runs only after Coroutine_DestroyVisitParty has finished, so the scene's visit party is torn
    // down before the data it was built from is replaced.
    m_VisitHeroList.Clear();
    m_VisitPartyList.Clear();
    m_VisitUserInfo.Clear();

    FriendInfo friend = CommunityManager.instance.FindFriendInfo(i_targetUserNo);
    if (friend != null
        && friend.KakaoProfileImageBlocked == false
        && string.IsNullOrEmpty(friend.Img_Link_Url) == false)
    {
      m_VisitUserInfo.ProfileImageUrl = friend.Img_Link_Url;
    }

    m_VisitUserInfo.NickName = output.o_nick_name;
    m_VisitUserInfo.AccountLV = output.o_user_level;
    m_VisitUserInfo.user_no = i_targetUserNo;
    m_VisitUserInfo.GuildNo = output.o_clan_no;
    m_VisitUserInfo.GuildName = output.o_clan_name;
    m_VisitUserInfo.markBack_icon_index = output.o_mark_back;
    m_VisitUserInfo.mark_icon_index = output.o_mark_icon;
    m_VisitUserInfo.user_no = i_targetUserNo;

    // Uses the same nonzero-only status keys as the non-guild path.
    if (output.o_R1 != 0)
    {
      m_VisitUserInfo.InsertStatus("R1", output.o_R1);
    }

    if (output.o_R2 != 0)
    {
      m_VisitUserInfo.InsertStatus("R2", output.o_R2);
    }

    if (output.o_R3 != 0)
    {
      m_VisitUserInfo.InsertStatus("R3", output.o_R3);
    }

    if (output.o_R4 != 0)
    {
      m_VisitUserInfo.InsertStatus("R4", output.o_R4);
    }

    if (output.o_B1 != 0)
    {
      m_VisitUserInfo.InsertStatus("B1", output.o_B1);
    }

    if (output.o_B2 != 0)
    {
      m_VisitUserInfo.InsertStatus("B2", output.o_B2);
    }

    if (output.o_B3 != 0)
    {
      m_VisitUserInfo.InsertStatus("B3", output.o_B3);
    }

    if (output.o_B4 != 0)
    {
      m_VisitUserInfo.InsertStatus("B4", output.o_B4);
    }

    if (output.o_G1 != 0)
    {
      m_VisitUserInfo.InsertStatus("G1", output.o_G1);
    }

    if (output.o_G2 != 0)
    {
      m_VisitUserInfo.InsertStatus("G2", output.o_G2);
    }

    if (output.o_G3 != 0)
    {
      m_VisitUserInfo.InsertStatus("G3", output.o_G3);
    }

    if (output.o_G4 != 0)
    {
      m_VisitUserInfo.InsertStatus("G4", output.o_G4);
    }

    CreateHeroDesc createDesc = new CreateHeroDesc();

    foreach (current_party_char_info charInfo in output.char_infos)
    {
      createDesc.Clear();
      createDesc.char_no = charInfo.char_no;
      createDesc.char_index = charInfo.char_index;
      createDesc.char_level = charInfo.char_level;
      createDesc.enchant_lv = (byte)charInfo.enchant_level;
      createDesc.transcend_Step = charInfo.enchant_level2;
      createDesc.ultimate_dataField = charInfo.ultimate_data;

      HeroInfo targetHero = Player_Info.instance.CreateHero(createDesc);

      if (targetHero == null)
        continue;

      long[] arrRune = {  charInfo.rune_0,  charInfo.rune_1,  charInfo.rune_2,  charInfo.rune_3,  charInfo.rune_4,  charInfo.rune_5,
                          charInfo.rune_6,  charInfo.rune_7,  charInfo.rune_8,  charInfo.rune_9,  charInfo.rune_10, charInfo.rune_11};

      for (int i = 0; i < arrRune.Length; ++i)
      {
        if (arrRune[i] == 0)
          continue;

        RuneInfo rune = Player_Info.instance.CreateRune((int)arrRune[i], 1);
        if (rune != null)
          targetHero.InsertRuneInfo(i, rune);
      }

      // Uses the same shared status dictionary as the non-guild path.
      targetHero.ExtensionStatus = m_VisitUserInfo.CurrentStatus;

      if (m_VisitHeroList.ContainsKey(targetHero.char_no) == false)
        m_VisitHeroList.Add(targetHero.char_no, targetHero);

      if (charInfo.slot_no == 0)
      {
        targetHero.used = true;
        m_VisitPartyList.Add(Player_Info.ePartySlot.eLeader, targetHero);
      }
      else if (charInfo.slot_no == 1)
      {
        targetHero.used = true;
        m_VisitPartyList.Add(Player_Info.ePartySlot.eParty_1, targetHero);
      }
      else if (charInfo.slot_no == 2)
      {
        targetHero.used = true;
        m_VisitPartyList.Add(Player_Info.ePartySlot.eParty_2, targetHero);
      }
    }


    //UI가 열린 상태에서 방문을 시작하면 어려가지 처리 방식이 달라 진다.
    if (PanelRoot.Contains<UIPanel_Guild>() == true)
    {
      // 만약 길드 정보 UI 가 열려 있다면 이를 갱신 해주어야 한다.
      if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
      {
        // With both the guild panel and the visit-info panel open, the back state is set to the
        // guild-join visit state before the visit-info panel is hidden.
        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_Join_Visit;
        PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
      }
      PanelRoot.Hide<UIPanel_Guild>();
    }
    else if (PanelRoot.Contains<UIPanel_Guild_Info>() == true)
    {
      // From the guild info panel, the back state depends on whether the visit-info panel is also
      // open: search-visit when it is, my-guild otherwise.
      if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
      {
        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_Search_Visit;
        PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
      }
      // 길드원 들에 대한 정보 UI 이다.
      else
      {
        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_MyGulid;
      }

      PanelRoot.Hide<UIPanel_Guild_Info>();
    }
    else if (PanelRoot.Contains<UIPanel_GuildGiantBoss>() == true)
    {
      // Both branches set the giant-boss back state; they differ only in whether the visit-info
      // panel is hidden.
      if (PanelRoot.Contains<UIPanel_Guild_Visit_Info>() == true)
      {
        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_GiantBoss;
        PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
      }
      else
      {
        RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_GiantBoss;
      }
      PanelRoot.Hide<UIPanel_GuildGiantBoss>();
    }
    else
    {
      // 여타 다른 UI 에서 방문 중이라면, 이 UI 는 해지 된다.
      PanelRoot.Hide<UIPanel_Guild_Visit_Info>();
    }

    // 최적화기능 개선시 이전 UI 를 해지 시점과 동일하게 이동 최적화 
    if (i_noMove == false)
    {
      // As in the non-guild path, opening the visit screen is skipped when i_noMove is true.
      yield return RootScript.StartRootCoroutine(RootScript.Get<UIEventReceiver_SelectCharState>().Coroutine_OpenVisit(false, false));
    }

    requestVisiterOK = true;
  }

  // 방문 친구에 대한 keyValue 
  // 방문 한 유저의 기능 때문에 상태 이상을 자리마다 넣어 주어야 한다.
  public struct stVisitInfo
  {
    /// <summary>
    /// Null in a default struct until Clear or ClearStatus runs; FindStatusCount and InsertStatus
    /// rely on it being set.
    /// </summary>
    private Dictionary<string, SecureInt> currentStatus;
    public Dictionary<string, SecureInt> CurrentStatus { get { return currentStatus; } }

    public long user_no;
    public string ProfileImageUrl;

    public int AccountLV;
    public string NickName;

    public int GuildNo;
    public string GuildName;

    public int mark_icon_index;
    public int markBack_icon_index;
        
    /// <summary>
    /// Returns the stored value for a key, or 0 when the key is absent.
    /// </summary>
    public SecureInt FindStatusCount(string i_PointType)
    {
      if (currentStatus.ContainsKey(i_PointType))
      {
        return (SecureInt)currentStatus[i_PointType].Value;
      }

      return (SecureInt)0;
    }    

    /// <summary>
    /// Keeps the first value for a key; a repeated insert is ignored rather than overwriting it.
    /// </summary>
    public void InsertStatus(string i_PointType, int i_Count)
    {
      if (currentStatus.ContainsKey(i_PointType) == false)
      {
        currentStatus.Add(i_PointType, (SecureInt)i_Count);
      }
    }

    /// <summary>
    /// Clears the existing dictionary in place and creates one only if none exists. Unlike Clear,
    /// this means heroes holding this dictionary as ExtensionStatus see it empty as well.
    /// </summary>
    public void ClearStatus()
    {
      if (currentStatus == null)
      {
        currentStatus = new Dictionary<string, SecureInt>();
      }

      currentStatus.Clear();
    }

    /// <summary>
    /// Resets to a fresh profile with account level 1 and empty strings. It replaces the status
    /// dictionary with a new one rather than emptying the old one, so heroes from a previous visit
    /// keep their status values.
    /// </summary>
    public void Clear()
    {
      user_no = 0;
      ProfileImageUrl = string.Empty;

      AccountLV         = 1;
      NickName          = string.Empty;

      GuildNo = 0;
      GuildName = string.Empty;

      mark_icon_index = 0;
      markBack_icon_index = 0;
      
      currentStatus     = new Dictionary<string, SecureInt>();
      currentStatus.Clear();
    }
  }
}
