/*
 * Keeps the item lists that the store screens read and runs the server calls for shop purchases,
 * all through one lazily created shared instance. Each list-filling coroutine clears its list and
 * then refills it, either from local "Table_Shop_Info" records or from the web service's shop
 * tables. Purchase coroutines send an encrypted request. On a nonzero result they stop after
 * showing a message or passing the response to RootScript's error handler. On success they copy
 * the server's balances into Player_Info, and the hero, rune and period-item purchases then set an
 * OK flag that callers poll after the coroutine ends. Coroutine_CreatePremiumInfoList has to run
 * before Coroutine_CreateFunctionItemInfoList and Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R,
 * because both read the package lists it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ShopManager
{
    /// <summary>
    /// The shared instance. Every constructor call overwrites it, so creating a second ShopManager
    /// replaces the object that the instance property returns.
    /// </summary>
    private static ShopManager _instance;

    /// <summary>
    /// Shop types read in this order by Coroutine_CreatePremiumInfoList. GetPackageListByShopType
    /// sends "Bless" and "Function" to their own lists, and every other type here goes into
    /// m_PremiumInfoList.
    /// </summary>
    private static readonly string[] PackageShopTypes = { "Premium", "Booster", "Guild", "Bless", "Function" };

    private bool isShowPremiumTab;
    /// <summary>
    /// Each OK flag is set to false when its purchase or read coroutine starts and to true only
    /// when it succeeds. Callers can read the outcome after the coroutine finishes, because the
    /// coroutines return nothing.
    /// </summary>
    private bool buyRuneOK;
    private bool buyHeroOK;
    private bool buyFuntionOK;
    private bool readFuntionOK;
    /// <summary>
    /// While this is true, the Buy_ store entry points return without doing anything. Initialize
    /// sets it back to false.
    /// </summary>
    private bool buyCashItem;

    /// 영웅 뽑기 리스트
    private List<ShopItemInfo> m_HeroGachaInfoList = new List<ShopItemInfo>();

    /// 룬 뽑기 리스트
    private List<ShopItemInfo> m_RuneGachaInfoList = new List<ShopItemInfo>();

    /// 기능권 리스트
    private List<ShopItemInfo> m_FunctionItemInfoList = new List<ShopItemInfo>();

    /// 골드 패키지 아이템 리스트
    private List<ShopItemInfo> m_GoldInfoList = new List<ShopItemInfo>();

    /// 보석 패키지 아이템 리스트
    private List<ShopItemInfo> m_GemInfoList = new List<ShopItemInfo>();

    /// 무료 보석 리스트
    private List<ShopItemInfo> m_FreeGemInfoList = new List<ShopItemInfo>();

    /// 프리미엄 패키지 아이템 리스트
    private List<PackageItemInfo> m_PremiumInfoList = new List<PackageItemInfo>();

    /// 기타 캐시 상품
    private List<PackageItemInfo> m_EtcCashItemInfoList = new List<PackageItemInfo>();

    /// 축복의 반지 리스트
    private List<PackageItemInfo> m_BlessInfoList = new List<PackageItemInfo>();

    /// <summary>
    /// Purchase counts keyed by shop type and shop number. Only
    /// Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R rebuilds it, and it is also what
    /// Is_OnceBuyPremiumItem checks.
    /// </summary>
    private List<PremiumPurchaseInfo> m_premium_purchase = new List<PremiumPurchaseInfo>();

    public ShopManager()
    {
        // The instance getter depends on this assignment, because it throws away the reference
        // returned by new.
        _instance = this;
    }

    public static ShopManager instance
    {
        get
        {
            // Creates the object on first access. The constructor stores it in _instance, which is
            // why the result of new is not kept here.
            if (_instance == null)
                new ShopManager();

            return _instance;
        }
    }

    /// <summary>
    /// Like the other list properties, this returns the live list rather than a copy. Callers
    /// therefore see the same object that the coroutines clear and refill, and any change they make
    /// alters the manager's state.
    /// </summary>
    public List<ShopItemInfo> HeroGachaInfoList
    {
        get { return m_HeroGachaInfoList; }
    }

    public List<ShopItemInfo> RuneGachaInfoList
    {
        get { return m_RuneGachaInfoList; }
    }

    public List<ShopItemInfo> FunctionItemInfoList
    {
        get { return m_FunctionItemInfoList; }
    }

    public List<ShopItemInfo> GoldInfoList
    {
        get { return m_GoldInfoList; }
    }

    public List<ShopItemInfo> GemInfoList
    {
        get { return m_GemInfoList; }
    }

    public List<ShopItemInfo> FreeGemInfoList
    {
        get { return m_FreeGemInfoList; }
    }

    public List<PackageItemInfo> PremiumInfoList
    {
        get { return m_PremiumInfoList; }
    }

    public List<PackageItemInfo> EtcCashItemInfoList
    {
        get { return m_EtcCashItemInfoList; }
    }

    public List<PackageItemInfo> BlessInfoList
    {
        get { return m_BlessInfoList; }
    }

    /// <summary>
    /// The only flag with a public setter. Initialize sets it back to true.
    /// </summary>
    public bool IsShowPremiumTab
    {
        get { return isShowPremiumTab; }
        set { isShowPremiumTab = value; }
    }

    public bool BuyRuneOK
    {
        get { return buyRuneOK; }
    }

    public bool BuyHeroOK
    {
        get { return buyHeroOK; }
    }

    public bool BuyFuntionOK
    {
        get { return buyFuntionOK; }
    }

    public bool ReadFuntionOK
    {
        get { return readFuntionOK; }
    }

    /// <summary>
    /// Set to 0 when Coroutine_BuyRune starts, and set to the rune index the server returned only
    /// when that purchase succeeds.
    /// </summary>
    public int LastBuyRuneIndex { get; set; }

    /// <summary>
    /// Set to null when Coroutine_BuyRune10 starts, and set to an array of the runes added to the
    /// player only when that purchase succeeds.
    /// </summary>
    public RuneInfo[] LastBuyRuneList { get; set; }

    public List<PremiumPurchaseInfo> Premium_purchase
    {
        get { return m_premium_purchase; }
    }

    /// 상점 초기화
    public bool Initialize()
    {
        // Clears every list the manager owns, including the purchase summary. The OK flags and the
        // LastBuy values are left as they are.
        m_BlessInfoList.Clear();
        m_PremiumInfoList.Clear();
        m_HeroGachaInfoList.Clear();
        m_RuneGachaInfoList.Clear();
        m_FunctionItemInfoList.Clear();
        m_GoldInfoList.Clear();
        m_GemInfoList.Clear();
        m_FreeGemInfoList.Clear();
        m_premium_purchase.Clear();
        m_EtcCashItemInfoList.Clear();

        isShowPremiumTab = true;
        buyCashItem = false;

        // Always returns true; nothing here can fail.
        return true;
    }

    public void Release()
    {
    }

    /// 골드를 보석으로 변환하는 요금을 계산한다.
    public int ClacGoldToGemCost(int i_goldPrice)
    {
        // Charges one gem per started thousand of gold by rounding the quotient up. For example,
        // 2500 gives 2.5 and then 3, 1000 gives exactly 1, and 0 gives 0. Dividing by 1000d keeps
        // the fraction; integer division would truncate 2500 to 2 before the rounding step.
        return (int)Math.Ceiling(i_goldPrice / 1000d);
    }

    /// <summary>
    /// Searches only m_PremiumInfoList, not the Bless or Function lists, and returns the first
    /// entry whose package_index matches, or null if none does.
    /// </summary>
    private PackageItemInfo FindPackageItemInfo(int i_package_index)
    {
        foreach (PackageItemInfo itemInfo in m_PremiumInfoList)
        {
            if (i_package_index == itemInfo.package_index)
                return itemInfo;
        }

        return null;
    }

    /// refresh 바로 구매 정보 리스트
    public IEnumerator Coroutine_CreatePremiumInfoList()
    {
        // All three package lists are cleared together, because the loop below appends to them
        // rather than replacing their contents.
        m_PremiumInfoList.Clear();
        m_BlessInfoList.Clear();
        m_EtcCashItemInfoList.Clear();

        // One facade serves all five requests. Each request waits for the previous one to finish,
        // so the calls run one after another.
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        foreach (string shopType in PackageShopTypes)
        {
            IAsyncResult arAsyncResult = webFacade.Service.BeginReadCashShopTable(shopType, null, null);

            yield return RootScript.WaitWebService(arAsyncResult);

            // Stops at the first shop type that fails. Lists already filled keep their entries and
            // the remaining ones stay empty. For example, if "Guild" fails, the Premium and
            // Booster items stay in m_PremiumInfoList while the Bless and Function lists stay
            // empty.
            if (!AddCashShopItems(webFacade, arAsyncResult, GetPackageListByShopType(shopType)))
                yield break;
        }
    }

    /// <summary>
    /// Maps a shop type string to the list that receives its items. Any string other than "Bless"
    /// or "Function", including an unknown one, maps to m_PremiumInfoList.
    /// </summary>
    private List<PackageItemInfo> GetPackageListByShopType(string shopType)
    {
        if (shopType == "Bless")
            return m_BlessInfoList;

        if (shopType == "Function")
            return m_EtcCashItemInfoList;

        return m_PremiumInfoList;
    }

    /// <summary>
    /// Finishes the asynchronous read, copies each server row into a new PackageItemInfo and
    /// appends it to targetList without clearing the list first. Any exception, from
    /// EndReadCashShopTable or while copying, is logged and shown as a notice, and the method
    /// returns false. Rows added before the exception stay in the list.
    /// </summary>
    private bool AddCashShopItems(WebServiceFacade<Shop> webFacade, IAsyncResult arAsyncResult, List<PackageItemInfo> targetList)
    {
        try
        {
            CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable(arAsyncResult);

            foreach (CashShopInfo item in shopInfoList)
            {
                var itemInfo = new PackageItemInfo();
                itemInfo.shop_no = item.shop_no;
                itemInfo.shop_type = item.shop_type;
                itemInfo.cash_type = item.cash_type;
                itemInfo.item_type = item.item_type;
                itemInfo.product_id = item.product_id;
                itemInfo.price = item.price;
                itemInfo.quantity = item.quantity;
                itemInfo.package_index = item.package_index;
                itemInfo.title = item.title_key;
                itemInfo.desc = item.desc_key;
                itemInfo.image_url = item.image_url;

                DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ", item.shop_no, item.shop_type, item.product_id));

                // purchase_cnt and displayPrice are not set here. The purchase summary coroutine
                // fills purchase_cnt later by matching shop_type and shop_no.
                targetList.Add(itemInfo);
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);

            string szMsg = "ReadCashShopTable Error";
            UnityEngine.Debug.LogWarning(szMsg);
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);

            return false;
        }

        return true;
    }

    /// 영웅 뽑기 리스트 데이타 생성
    public IEnumerator Coroutine_CreateHeroGachaInfoList()
    {
        // Builds the list from local record 1 of Table_Shop_Info. With no yield return, the whole
        // body runs in the coroutine's first step.
        m_HeroGachaInfoList.Clear();

        Record_ShopInfo recordShopInfo = (Record_ShopInfo)GameKernel.GameDatabase.FindRecord("Table_Shop_Info", 1);
        if (recordShopInfo == null)
            yield break;

        BuffInfo bufInfo = Player_Info.instance.Buff_UI_Mgr.FindBuffEventInfo(BuffInfo.FunctionType.EventHeroBuyOpen);
        // Event-only hero items are offered only while the buff manager reports an
        // EventHeroBuyOpen buff. A null result from FindBuffEventInfo hides them.
        bool eventHeroOpen = bufInfo != null && bufInfo.buff_type == BuffInfo.FunctionType.EventHeroBuyOpen;

        foreach (ShopItem item in recordShopInfo.ShopItemList)
        {
            if (item == null)
                continue;

            // Null entries and hidden event items are skipped. Each kept entry only wraps the
            // table item, and its other fields keep their defaults.
            if (item.Type == ShopItem.eType.EventHeroBuyOpen && !eventHeroOpen)
                continue;

            var itemInfo = new ShopItemInfo();
            itemInfo.recordShopItem = item;
            m_HeroGachaInfoList.Add(itemInfo);
        }
    }

    /// 룬 뽑기 리스트 데이타 생성
    public IEnumerator Coroutine_CreateRuneGachaInfoList()
    {
        // Same pattern as the hero list, but reads record 2 and applies no event filter.
        m_RuneGachaInfoList.Clear();

        Record_ShopInfo recordShopInfo = (Record_ShopInfo)GameKernel.GameDatabase.FindRecord("Table_Shop_Info", 2);
        if (recordShopInfo == null)
            yield break;

        foreach (ShopItem item in recordShopInfo.ShopItemList)
        {
            if (item == null)
                continue;

            var itemInfo = new ShopItemInfo();
            itemInfo.recordShopItem = item;
            m_RuneGachaInfoList.Add(itemInfo);
        }
    }

    /// 기능권 리스트 데이타 생성
    public IEnumerator Coroutine_CreateFunctionItemInfoList()
    {
        // The list holds two parts. First come the store-bought items from record 5 that match the
        // cash "Function" packages, then every item from record 3, so the cash entries come first.
        m_FunctionItemInfoList.Clear();

        Record_ShopInfo recordShopInfo = null;

        // m_EtcCashItemInfoList is filled only by Coroutine_CreatePremiumInfoList. If that has not
        // run, or returned nothing, the cash part is skipped and only the record 3 items appear.
        if (m_EtcCashItemInfoList.Count > 0)
        {
            recordShopInfo = (Record_ShopInfo)GameKernel.GameDatabase.FindRecord("Table_Shop_Info", 5);
            if (recordShopInfo != null)
            {
                foreach (PackageItemInfo cashItem in m_EtcCashItemInfoList)
                {
                    foreach (ShopItem item in recordShopInfo.ShopItemList)
                    {
                        // A cash package matches the table item whose Index equals its shop_no;
                        // for example, shop_no 7 pairs with the item with Index 7. The break keeps
                        // it to one entry per package. Price, display price and product id come
                        // from the server, while quantity and text keys come from the table.
                        if (item == null || cashItem.shop_no != (int)item.Index)
                            continue;

                        var itemInfo = new ShopItemInfo();
                        itemInfo.recordShopItem = item;
                        itemInfo.Index = (int)item.Index;
                        itemInfo.shop_type = item.ShopType;
                        itemInfo.CashType = item.CashType;
                        itemInfo.StoreProductId = cashItem.product_id;
                        itemInfo.Quantity = (int)item.Quantity;
                        itemInfo.Price = cashItem.price;
                        itemInfo.DisplayPrice = cashItem.displayPrice;
                        itemInfo.TitleKey = item.TitleKey;
                        itemInfo.DescKey = item.DescKey;
                        m_FunctionItemInfoList.Add(itemInfo);
                        break;
                    }
                }
            }
        }

        // If record 3 is missing, the coroutine stops, but any cash entries already added stay in
        // the list.
        recordShopInfo = (Record_ShopInfo)GameKernel.GameDatabase.FindRecord("Table_Shop_Info", 3);
        if (recordShopInfo == null)
            yield break;

        foreach (ShopItem item in recordShopInfo.ShopItemList)
        {
            if (item == null)
                continue;

            var itemInfo = new ShopItemInfo();
            itemInfo.recordShopItem = item;
            m_FunctionItemInfoList.Add(itemInfo);
        }
    }

    /// 골드 패지 리스트 데이타 생성
    public IEnumerator Coroutine_CreateGoldInfoList()
    {
        // Gold packs come from the non-cash shop table and are bought with gems. recordShopItem is
        // left null and StoreProductId empty, so these entries carry their data in their own
        // fields instead of a table item.
        m_GoldInfoList.Clear();

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        IAsyncResult arAsyncResult = webFacade.Service.BeginReadShopTable("Gold", null, null);

        yield return RootScript.WaitWebService(arAsyncResult);

        // Errors are only logged and shown as a notice. The coroutine returns nothing, so callers
        // can tell a failure only from an empty or partly filled list.
        try
        {
            ShopInfo[] shopInfoList = webFacade.Service.EndReadShopTable(arAsyncResult);

            foreach (ShopInfo item in shopInfoList)
            {
                var itemInfo = new ShopItemInfo();
                itemInfo.recordShopItem = null;
                itemInfo.Index = (int)item.Index;
                itemInfo.Type = ShopItem.eType.Gold;
                itemInfo.CashType = ShopItem.eCashType.Gem;
                itemInfo.StoreProductId = string.Empty;
                itemInfo.Quantity = item.Quantity;
                itemInfo.BonusQuantity = item.BonusQuantity;
                itemInfo.Price = item.Price;
                itemInfo.TitleKey = item.TitleKey;
                itemInfo.DescKey = item.DescKey;
                m_GoldInfoList.Add(itemInfo);
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);

            string szMsg = "read goldshop Error";
            UnityEngine.Debug.LogWarning(szMsg);
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
        }
    }

    /// 보석 패키지 리스트 데이타 생성
    public IEnumerator Coroutine_CreateGemInfoList()
    {
        // Read from the cash shop table under "Gem". Unlike gold entries, these keep the server's
        // product_id as StoreProductId and its shop_type.
        m_GemInfoList.Clear();

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        IAsyncResult arAsyncResult = webFacade.Service.BeginReadCashShopTable("Gem", null, null);

        yield return RootScript.WaitWebService(arAsyncResult);

        try
        {
            CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable(arAsyncResult);

            foreach (CashShopInfo item in shopInfoList)
            {
                // Type and CashType are set to the same values used for the gold list entries
                // above.
                var itemInfo = new ShopItemInfo();
                itemInfo.recordShopItem = null;
                itemInfo.Index = (int)item.shop_no;
                itemInfo.shop_type = item.shop_type;
                itemInfo.Type = ShopItem.eType.Gold;
                itemInfo.CashType = ShopItem.eCashType.Gem;
                itemInfo.StoreProductId = item.product_id;
                itemInfo.Quantity = item.quantity;
                itemInfo.BonusQuantity = item.bonus_quantity;
                itemInfo.Price = item.price;
                itemInfo.TitleKey = item.title_key;
                itemInfo.DescKey = item.desc_key;

                DebugEditor.Log(string.Format("shop_no : {0} shop_type : {1} product_id  : {2}  ", item.shop_no, item.shop_type, item.product_id));

                m_GemInfoList.Add(itemInfo);
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);

            string szMsg = "read gemshop Error";
            UnityEngine.Debug.LogWarning(szMsg);
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);
        }
    }

    /// 무료 보석 구매 리스트 데이타 생성
    public IEnumerator Coroutine_CreateFreeGemItemInfoList()
    {
        // Same pattern as the rune list, but reads record 4.
        m_FreeGemInfoList.Clear();

        Record_ShopInfo recordShopInfo = (Record_ShopInfo)GameKernel.GameDatabase.FindRecord("Table_Shop_Info", 4);
        if (recordShopInfo == null)
            yield break;

        foreach (ShopItem item in recordShopInfo.ShopItemList)
        {
            if (item == null)
                continue;

            var itemInfo = new ShopItemInfo();
            itemInfo.recordShopItem = item;
            m_FreeGemInfoList.Add(itemInfo);
        }
    }

    /// 골드 구매 정보 리스트
    public void InsertGoldInfoList(ShopItemInfo i_goldInfo)
    {
        m_GoldInfoList.Add(new ShopItemInfo());
    }

    /// 보석 구매 정보 리스트
    public void InsertGemInfoList(ShopItemInfo i_goldInfo)
    {
        m_GemInfoList.Add(new ShopItemInfo());
    }

    /// 영웅 뽑기 진행
    public IEnumerator Coroutine_BuyHero_1(int i_ShopIndex, bool i_gem)
    {
        // Cleared first so that a caller polling buyHeroOK never sees the result of an earlier
        // purchase while this one is running.
        buyHeroOK = false;

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();

        // Every encrypted call in this class sets this header on the service before
        // EncryptCallServiceEx.
        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_character_create_buy_v21();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.i_shop_info_index = i_ShopIndex;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_character_create_buy, i_character_create_buy_v21, Game>(
            webFacade, webFacade.Service.P_CHARACTER_CREATE_BUY,
            webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, inputObject);

        yield return coroutine.coroutine;

        // Value is read only after the encryption coroutine has finished.
        var output = coroutine.Value;

        // On any nonzero result, touch input is turned back on, RootScript handles the error, and
        // the coroutine stops with buyHeroOK still false and no change to the player's balances.
        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        // The server's totals replace the local ones instead of being subtracted locally. In C#'s
        // default unchecked context, a negative value would wrap when cast to uint.
        Player_Info.instance.Gold = (uint)output.o_cur_money;
        Player_Info.instance.Gem = (uint)output.o_cur_gem;
        Player_Info.instance.Friendship_point = output.o_cur_friendship_point;

        Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", output.o_char_index) as Record_Hero_Info;
        // The illustration update runs only for hero indices found in the local hero table.
        if (recordHeroInfo != null)
        {
            int[] heroIndex = new int[] { output.o_char_index };
            yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));
        }

        // Only gem purchases reload the period buffs from the server, and this happens before the
        // hero is created locally.
        if (i_gem)
            yield return RootScript.StartRootCoroutine(Coroutine_ReadFuntion_Period());

        CreateHeroDesc desc = new CreateHeroDesc();
        desc.Clear();
        desc.char_no = output.o_char_no;
        desc.char_index = output.o_char_index;
        desc.char_level = 1;

        HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);
        // If local creation fails, the coroutine stops with buyHeroOK false even though the server
        // balances have already been applied above.
        if (newHero == null)
            yield break;

        newHero.new_hero = true;
        newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);

        // BuyHero_Info is cleared and holds just this hero, with BuyCount 1, for readers that
        // check it once buyHeroOK is true.
        BuyHero_Info.instance.Reset();
        BuyHero_Info.instance.BuyCount = 1;
        BuyHero_Info.instance.InsertBuyHeroList(newHero.char_no, newHero);

        buyHeroOK = true;
    }

    /// 영웅 뽑기 진행
    public IEnumerator Coroutine_BuyHero_11(int i_ShopIndex)
    {
        // The multi-draw version. Unlike the single draw, it always reloads buffs and flushes
        // quests after the heroes are created.
        buyHeroOK = false;

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_character_create_buy_10_v21();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.i_shop_info_index = i_ShopIndex;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_character_create_buy_10_v18, i_character_create_buy_10_v21, Game>(
            webFacade, webFacade.Service.P_CHARACTER_CREATE_BUY_10,
            webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            UnityEngine.Debug.Log("error " + output.o_result);

            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        Player_Info.instance.Gold = (uint)output.o_cur_money;
        Player_Info.instance.Gem = (uint)output.o_cur_gem;

        BuyHero_Info.instance.Reset();
        BuyHero_Info.instance.IsBuyGold = false;
        // BuyCount comes from the server array before any filtering. If 11 heroes come back and
        // one index is missing from the hero table, BuyCount is 11 while only 10 heroes are
        // inserted.
        BuyHero_Info.instance.BuyCount = output.o_char_info.Length;

        CreateHeroDesc desc = new CreateHeroDesc();
        // One descriptor is reused and cleared on each pass. The index list collects hero indices
        // for a single illustration update.
        List<int> heroIndexList = new List<int>();

        foreach (buy_char item in output.o_char_info)
        {
            Record_Hero_Info recordHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", item.char_index) as Record_Hero_Info;
            if (recordHeroInfo == null)
                continue;

            // Duplicates are dropped, so two copies of the same hero add only one index to the
            // illustration update.
            if (!heroIndexList.Contains(item.char_index))
                heroIndexList.Add(item.char_index);

            desc.Clear();
            desc.char_no = item.char_no;
            desc.char_index = item.char_index;
            desc.char_level = 1;

            HeroInfo newHero = Player_Info.instance.CreateHeroInfo(desc);
            if (newHero == null)
                continue;

            BuyHero_Info.instance.InsertBuyHeroList(item.char_no, newHero);

            newHero.new_hero = true;
            newHero.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)newHero.index);
        }

        // These three steps run one after another, and buyHeroOK becomes true only after all three
        // finish. Their own outcomes are not checked here.
        yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));
        yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
        yield return RootScript.StartRootCoroutine(Coroutine_ReadFuntion_Period());

        buyHeroOK = true;
    }

    /// 스태미나 충전 진행
    public IEnumerator Coroutine_BuyStamina(int i_ShopIndex)
    {
        // No OK flag is kept, so callers see the outcome only through the updated Player_Info
        // values.
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_game_record_playcoin_max_u();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.i_function_index = i_ShopIndex;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_game_record_playcoin_max_u_v19, i_game_record_playcoin_max_u, Shop>(
            webFacade, webFacade.Service.P_GAME_RECORD_PLAYCOIN_MAX_U,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            // For this one result code, the generic error handler is skipped and the coroutine
            // just stops after turning touch back on.
            if (output.o_result != 220411001)
                yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        Player_Info.instance.Friendship_point = output.o_cur_friendship_point;
        Player_Info.instance.Gem = (uint)output.o_cur_gem_stone;
        // The mission play coin is synced with the server's current count and elapsed seconds,
        // rather than being changed locally.
        Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_cur_play_coin, output.o_passed_sec);
    }

    /// 영웅 보유 슬롯 늘리기
    public IEnumerator Coroutine_BuyHeroSlot()
    {
        // Sends only the user number. The server decides the cost and the new slot count, and both
        // are copied back on success.
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_game_record_maxchar_slot_u();
        inputObject.i_user_no = Player_Info.instance.User_no;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_game_record_maxchar_slot_u, i_game_record_maxchar_slot_u, Shop>(
            webFacade, webFacade.Service.P_GAME_RECORD_MAXCHAR_SLOT_U,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            // As in the stamina purchase, one result code skips the generic handler and the
            // coroutine stops quietly.
            if (output.o_result != 220401001)
                yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        Player_Info.instance.Gem = (uint)output.o_cur_gem_stone;
        Player_Info.instance.HeroSlotCount = (uint)output.o_cur_max_char_slot;
    }

    /// 기능권 리스트
    public IEnumerator Coroutine_ReadFuntion_Period()
    {
        // Reads the player's active period buffs, rebuilds the shop buffs in Buff_UI_Mgr, and then
        // claims any pending daily gem rewards through the mail manager.
        readFuntionOK = false;

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_member_buff_r();
        inputObject.i_user_no = Player_Info.instance.User_no;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_member_buff_r, i_member_buff_r, Shop>(
            webFacade, webFacade.Service.P_MEMBER_BUFF_R,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        // On failure, readFuntionOK stays false and the existing shop buffs are left untouched.
        // Unlike the purchase coroutines, this one does not call useTouch.
        if (output.o_result != 0)
        {
            if (output.o_result != 220571001)
                yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        // Clearing first makes the shop buff list match the server's current set instead of adding
        // to an old one.
        Player_Info.instance.Buff_UI_Mgr.ClearShopBuffInfo();

        List<DailyGem_Checker> daily_gem_list = new List<DailyGem_Checker>();

        foreach (member_buff item in output.o_member_buff)
        {
            BuffInfo buffinfo = new BuffInfo();
            buffinfo.bEvent = false;
            buffinfo.buff_type = (BuffInfo.FunctionType)item.buff_type;
            buffinfo.buff_value_1 = item.buff_value;
            // The expiry is computed from the local clock plus the server's remaining seconds.
            buffinfo.expire_time = DateTime.Now.AddSeconds(item.remain_sec);

            switch (buffinfo.buff_type)
            {
                case BuffInfo.FunctionType.StaminaPotion:
                    buffinfo.title = LocaleString.Find("Shop.Function.Buff.Stamina_Max");
                    buffinfo.desc = LocaleString.Find("Shop.Function.Buff.Stamina_Max.Msg");
                    buffinfo.sprite = "icon_buff_s";
                    break;

                case BuffInfo.FunctionType.ExpPotion:
                    {
                        buffinfo.title = LocaleString.Find("Shop.Function.Buff.ExpPotion");
                        // Integer division turns the stored value into the multiplier shown in the
                        // text: 100 gives 2, 250 gives 3, and 50 gives 1.
                        int rate = buffinfo.buff_value_1 / 100 + 1;
                        buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.ExpPotion.Msg"), rate);
                        buffinfo.sprite = "icon_buff_exp";
                        buffinfo.buff_value_2 = 6001;
                    }
                    break;

                case BuffInfo.FunctionType.GoldPotion:
                    {
                        buffinfo.title = LocaleString.Find("Shop.Function.Buff.GoldPotion");
                        int rate = buffinfo.buff_value_1 / 100 + 1;
                        buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.GoldPotion.Msg"), rate);
                        buffinfo.sprite = "icon_buff_gold";
                        buffinfo.buff_value_2 = 6101;
                    }
                    break;

                case BuffInfo.FunctionType.DailyGem:
                    {
                        buffinfo.title = LocaleString.Find("Shop.Function.Buff.DailyGem");
                        buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.DailyGem.Msg"), buffinfo.buff_value_1);
                        buffinfo.sprite = "icon_buff_gem";

                        // A reward is queued only when time remains and isTodayChanged is 0. The
                        // rewards are claimed after the loop, once all buffs have been inserted.
                        if (item.remain_sec > 0 && item.isTodayChanged == 0)
                        {
                            var checker = new DailyGem_Checker();
                            checker.type = item.buff_type;
                            checker.value = item.buff_value;
                            daily_gem_list.Add(checker);
                        }

                        // Rounds the expiry to a midnight. A time past noon moves to the next
                        // midnight, so 18:30 becomes the next day's 00:00. A time at or before
                        // noon drops to the same day's midnight, so 09:00 or exactly 12:00 becomes
                        // that day's 00:00. Exactly midnight is kept.
                        DateTime targetDateTime = buffinfo.expire_time;
                        double elapseHour = (targetDateTime - targetDateTime.Date).TotalHours;
                        if (elapseHour != 0d)
                        {
                            if (elapseHour > 12d)
                                targetDateTime = targetDateTime.Date.AddDays(1d);
                            else
                                targetDateTime = targetDateTime.Date;
                        }
                        buffinfo.expire_time = targetDateTime;

                        // Inside the foreach, continue skips InsertShopBuffInfo, so a daily gem
                        // buff whose rounded expiry is tomorrow's midnight is not shown. Its
                        // reward, if queued above, is still claimed.
                        if (buffinfo.expire_time.AddDays(-1d).Date == DateTime.Now.Date)
                            continue;
                    }
                    break;

                // The discount buffs format buff_value_1 into both the title and the description.
                // Buff types with no case are inserted without a title, description or sprite.
                case BuffInfo.FunctionType.CharacterBuyDiscount1Peice:
                    buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1"), buffinfo.buff_value_1);
                    buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero1.Msg"), buffinfo.buff_value_1);
                    buffinfo.sprite = "icon_buff_hero1";
                    break;

                case BuffInfo.FunctionType.EventCharacterBuyDiscount1Peice:
                    buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1"), buffinfo.buff_value_1);
                    buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.EventHero1.Msg"), buffinfo.buff_value_1);
                    buffinfo.sprite = "icon_buff_hero1";
                    break;

                case BuffInfo.FunctionType.CharacterBuyDiscount11Peice:
                    buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11"), buffinfo.buff_value_1);
                    buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.Hero11.Msg"), buffinfo.buff_value_1);
                    buffinfo.sprite = "icon_buff_hero3";
                    break;

                case BuffInfo.FunctionType.TopHeroBuyDiscount1Peice:
                    buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero1"), buffinfo.buff_value_1);
                    buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero1.Msg"), buffinfo.buff_value_1);
                    buffinfo.sprite = "icon_buff_hero1";
                    break;

                case BuffInfo.FunctionType.TopHeroBuyDiscount11Peice:
                    buffinfo.title = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero11"), buffinfo.buff_value_1);
                    buffinfo.desc = string.Format(LocaleString.Find("Shop.Function.Buff.TopHero11.Msg"), buffinfo.buff_value_1);
                    buffinfo.sprite = "icon_buff_hero3";
                    break;
            }

            Player_Info.instance.Buff_UI_Mgr.InsertShopBuffInfo(buffinfo);
        }

        // Set before the mail calls, so a caller polling readFuntionOK does not wait for the
        // rewards to be claimed.
        readFuntionOK = true;

        if (daily_gem_list.Count != 0)
        {
            // Rewards are claimed one at a time in the order queued, then a single mail check
            // follows.
            foreach (DailyGem_Checker daily_info in daily_gem_list)
                yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_P_MAILBOX_DAILYGEM_REWARD_C(daily_info.type, daily_info.value));

            yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
        }
    }

    public IEnumerator Coroutine_BuyFuntion_Period(int i_groupIndex)
    {
        // Buys a period item and then reloads all buffs. buyFuntionOK becomes true once the reload
        // coroutine ends, whether or not that reload succeeded, because its flag is not checked
        // here.
        buyFuntionOK = false;

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_buff_c();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.i_function_index = i_groupIndex;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_buff_c, i_buff_c, Shop>(
            webFacade, webFacade.Service.P_MEMBER_BUFF_C,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            if (output.o_result != 220561001)
                yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        yield return RootScript.StartRootCoroutine(Coroutine_ReadFuntion_Period());

        buyFuntionOK = true;
    }

    /// 룬뽑기 진행
    public IEnumerator Coroutine_BuyRune(int i_groupIndex)
    {
        // Both values are reset before the request, so after a failure a caller sees buyRuneOK
        // false and LastBuyRuneIndex 0.
        buyRuneOK = false;
        LastBuyRuneIndex = 0;

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_member_rune_cu_v19();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.gacha_group = i_groupIndex;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_member_rune_cu, i_member_rune_cu_v19, Shop>(
            webFacade, webFacade.Service.P_MEMBER_RUNE_GACHA_CU,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            // Result -1 and the code mapped to Shop.HonorPTShortage show their own confirm
            // messages. Every other code goes to the generic handler.
            switch (output.o_result)
            {
                case -1:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Rune_Invalid_Group"), null);
                    break;
                case 220440002:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"), null);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        Player_Info.instance.Honor_point = output.o_cur_honor_point;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        // The server's current count for the rune is passed along with its index. A null return
        // leaves nothing to mark as new, but the purchase still counts as successful.
        RuneInfo newRune = Player_Info.instance.InsertRuneList(output.o_rune_index, output.o_cur_rune_count);
        if (newRune != null)
            newRune.newRune = true;

        buyRuneOK = true;
        // buyRuneOK and LastBuyRuneIndex are set in the same step with no yield between them, so a
        // poller never sees one updated without the other.
        LastBuyRuneIndex = output.o_rune_index;
    }

    /// 룬뽑기 진행
    public IEnumerator Coroutine_BuyRune10(int i_groupIndex)
    {
        buyRuneOK = false;
        LastBuyRuneList = null;

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_member_rune_cu_10();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.gacha_group = i_groupIndex;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_member_rune_cu_10, i_member_rune_cu_10, Shop>(
            webFacade, webFacade.Service.P_MEMBER_RUNE_GACHA_CU_10,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            switch (output.o_result)
            {
                case -1:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.Rune_Invalid_Group"), null);
                    break;
                case 220440002:
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"), null);
                    break;
                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }

            yield break;
        }

        Player_Info.instance.Honor_point = output.o_cur_honor_point;
        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        List<RuneInfo> runeList = new List<RuneInfo>();

        // Each rune the server made is added with a count of 1, so duplicates are added more than
        // once. Runes that AddRuneList returns as null are left out of LastBuyRuneList.
        foreach (int runeIndex in output.made_runes)
        {
            RuneInfo runeInfo = Player_Info.instance.AddRuneList(runeIndex, 1);
            if (runeInfo == null)
                continue;

            runeInfo.newRune = true;
            runeList.Add(runeInfo);
        }

        LastBuyRuneList = runeList.ToArray();
        buyRuneOK = true;
    }

    /// <summary>
    /// Resets the level extension for a gem price taken from the given item. It shares buyFuntionOK
    /// with Coroutine_BuyFuntion_Period, so callers of either method poll the same flag.
    /// </summary>
    public IEnumerator Coroutine_BuyUserLvExtensionReset(ShopItemInfo shopItemInfo)
    {
        buyFuntionOK = false;

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_user_level_extention_reset();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.i_use_gemstone = shopItemInfo.Price;
        // The level is narrowed to short to fit the request field.
        inputObject.i_user_level = (short)Player_Info.instance.Lv;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_user_level_extention_reset, i_user_level_extention_reset, Game>(
            webFacade, webFacade.Service.P_USER_LEVEL_EXTENTION_RESET,
            webFacade.Service.BeginSP_CALL_RAW_GAME, webFacade.Service.EndSP_CALL_RAW_GAME, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);

            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        // The local extension info is cleared before the server's three point totals are written,
        // so any other values in it return to their cleared state.
        Player_Info.instance.UserLvExtensionInfo.Clear();

        Player_Info.instance.UserLvExtensionInfo.own_BluePoint = output.o_cur_blue_point;
        Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = output.o_cur_green_point;
        Player_Info.instance.UserLvExtensionInfo.own_RedPoint = output.o_cur_red_point;

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
        buyFuntionOK = true;
    }

    public void OnOpenExtendHeroInven()
    {
        // The search below runs right after the coroutine is started, so it finds the item only if
        // the list has been filled by then. If no ExtendInven entry exists, no panel opens.
        if (instance.FunctionItemInfoList.Count == 0)
            RootScript.StartRootCoroutine(Coroutine_CreateFunctionItemInfoList());

        foreach (ShopItemInfo itemInfo in instance.FunctionItemInfoList)
        {
            if (itemInfo.Type == ShopItem.eType.ExtendInven)
            {
                PanelRoot.Show<UIPanel_Store_ExtendHeroInven>().ItemInfo = itemInfo;
                break;
            }
        }
    }

    public void OnOpenBuyStamina()
    {
        if (instance.FunctionItemInfoList.Count == 0)
            RootScript.StartRootCoroutine(Coroutine_CreateFunctionItemInfoList());

        foreach (ShopItemInfo itemInfo in instance.FunctionItemInfoList)
        {
            // Only the stamina item whose Index is 2 opens the recovery panel. The first match
            // ends the search.
            if (itemInfo.Type == ShopItem.eType.Stamina && itemInfo.Index == 2)
            {
                PanelRoot.Show<UIPanel_Store_StaminaRecovery>().ItemInfo = itemInfo;
                break;
            }
        }
    }

	#region 구글 인 앱 구현

	/// <summary>
	/// 결제 성공시 <code>제품 id, 페이로드string, 결제 id, 결제 상세 json, signature, 가격</code>
	/// </summary>
	/// <param name="sku">제품 id</param>
	/// <param name="develop_payload">페이로드string</param>
	/// <param name="orderId">결제 id</param>
	/// <param name="purchaseData">결제 상세 json</param>
	/// <param name="signature">signature?</param>
	/// <param name="price">가격</param>
    public void OnPurchased(string sku, string develop_payload, string orderId, string purchaseData, string signature, string price)
    {
        // The callback only hands the purchase details to OnPurchasedRecord_Google, which runs as
        // a root coroutine.
        RootScript.StartRootCoroutine(this.OnPurchasedRecord_Google(sku, develop_payload, orderId, purchaseData, signature, price));
    }

	/// <summary>
	/// 소모 성공시 <code>제품 id</code>
	/// </summary>
	/// <param name="sku">제품 id</param>
    public void OnConsumed(string sku)
    {
        // Only logs the consumed sku.
        UnityEngine.Debug.Log(string.Format("OnConsumed - sku {0} ", sku));
    }

    private void OnPurchasedItemConsumeOk()
    {
    }

	/// <summary>
	/// 구글 인앱 결제 <code>제품 id, 상점타입</code>
	/// </summary>
	/// <param name="i_storeProductId">제품 ID</param>
	/// <param name="i_shopType">상점 타입</param>
    public void Buy_Google(string i_storeProductId, string i_shopType)
    {
        // Returns without starting a purchase while buyCashItem is true.
        if (buyCashItem)
            return;

        RootScript.StartRootCoroutine(this.Coroutine_BuyGem_Google(i_storeProductId, i_shopType));

        buyCashItem = false;
    }

    public void Buy_KakaoPay(string i_storeProductId, string i_shopType)
    {
        if (buyCashItem)
            return;

        buyCashItem = false;
    }

    public void Buy_TStore(string i_storeProductId, string i_shopType)
    {
        if (buyCashItem)
            return;

        buyCashItem = false;
    }

    public void Buy_iOS(string i_storeProductId, string i_shopType)
    {
        if (buyCashItem)
            return;
    }

	/// <param name="sku">제품 ID</param>
	/// <param name="develop_payload">페이로드string</param>
	/// <param name="orderId">결제 id</param>
	/// <param name="purchaseData">결제 상세 json</param>
	/// <param name="signature">signature?</param>
	/// <param name="price">가격 현지 화폐 기준</param>
    public IEnumerator OnPurchasedRecord_Google(string sku, string develop_payload, string orderId, string purchaseData, string signature, string price)
    {
        yield break;
    }

    private IEnumerator Coroutine_BuyGem_Google(string strItemID, string shopType)
    {
        this.buyCashItem = true;

        this.buyCashItem = false;
		
        yield break;
    }
	#endregion

    /// 캐시 상품별 puchase_cnt 정보를 갱신한다.
    public IEnumerator Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R()
    {
        // Fetches purchase counts per cash product, rebuilds m_premium_purchase, copies the counts
        // onto matching premium packages, and refreshes the store's premium tab if that panel
        // exists.
        WebServiceFacade<Cash> webFacade = new WebServiceFacade<Cash>();

        var input = new i_item_billing_purchase_summary_r();
        input.i_user_no = Player_Info.instance.User_no;

        IAsyncResult asyncResult = webFacade.Service.BeginP_ITEM_BILLING_PURCHASE_SUMMARY_R(input, null, null);

        yield return RootScript.WaitWebService(asyncResult);

        o_item_billing_purchase_summary_r result;

        // On an exception or a nonzero result, a notice is shown and the coroutine stops before
        // the clear below, so the previous summary is kept.
        try
        {
            result = webFacade.Service.EndP_ITEM_BILLING_PURCHASE_SUMMARY_R(asyncResult);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);

            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Shop.ServerError1"), null, true);

            yield break;
        }

        if (result.o_result != 0)
        {
            UnityEngine.Debug.Log("ITEM_BILLING_PURCHASE_SUMMARY_R Fail. Error Code : " + result.o_result);

            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Shop.ServerError1"), null, true);

            yield break;
        }

        m_premium_purchase.Clear();

        foreach (billing_summary item in result.infos)
        {
            // These shop types are skipped. Every remaining shop_type is expected as a type and a
            // number joined by one underscore.
            if ("Popup" == item.shop_type
                || item.shop_type.Equals("Premium")
                || item.shop_type.Equals("Guild")
                || item.shop_type.Equals("Function")
                || item.shop_type.Equals("Bless"))
                continue;

            // "Gem_12" splits into "Gem" and "12", giving shop_type "Gem" and shop_no 12. "Gem"
            // alone or "A_B_3" gives a different part count and is skipped. A non-numeric number
            // part such as "Gem_x" makes Convert.ToInt64 throw, and nothing in this method catches
            // it.
            string[] purchaseInfos = item.shop_type.Split('_');
            if (purchaseInfos.Length != 2)
                continue;

            var info = new PremiumPurchaseInfo();
            info.shop_type = purchaseInfos[0];
            info.shop_no = Convert.ToInt64(purchaseInfos[1]);
            info.purchase_cnt = item.purchase_cnt;
            m_premium_purchase.Add(info);
        }

        // A package takes the count of the entry with the same shop_type and shop_no. Packages
        // with no match keep their previous purchase_cnt, and this pass has no effect if
        // m_PremiumInfoList has not been loaded.
        foreach (PremiumPurchaseInfo purchase in m_premium_purchase)
        {
            foreach (PackageItemInfo premium in m_PremiumInfoList)
            {
                if (purchase.shop_type.Equals(premium.shop_type) && purchase.shop_no == premium.shop_no)
                    premium.purchase_cnt = purchase.purchase_cnt;
            }
        }

        // The tab is refreshed only when a store panel already exists.
        if (PanelRoot.Contains<UIPanel_Store>())
            PanelRoot.Get<UIPanel_Store>().Refresh_Premium_Tab();
    }

    /// <summary>
    /// Buys a cash product with gems. On success it updates the gem balance, checks mail, reloads
    /// the purchase summary and shows a confirmation, and it logs the purchase to CRMManager when a
    /// popup shop panel is open.
    /// </summary>
    public IEnumerator Coroutine_ITEM_BILLING_PURCHASE_BY_GEM(string product_id, string shopType)
    {
        WebServiceFacade<Cash> webFacade = new WebServiceFacade<Cash>();

        webFacade.Service.EShdValue = CryptoFacade._header;

        var inputObject = new i_item_billing_purchase_by_gem();
        inputObject.i_user_no = Player_Info.instance.User_no;
        inputObject.i_product_id = product_id;
        inputObject.i_shop_type = shopType;

        var coroutine = CryptoFacade.EncryptCallServiceEx<o_item_billing_purchase_by_gem, i_item_billing_purchase_by_gem, Cash>(
            webFacade, webFacade.Service.P_ITEM_BILLING_PURCHASE_BY_GEM,
            webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, inputObject);

        yield return coroutine.coroutine;

        var output = coroutine.Value;

        // This path does not turn touch input back on before handing the error to RootScript.
        if (output.o_result != 0)
        {
            UnityEngine.Debug.Log("P_ITEM_BILLING_PURCHASE_BY_GEM Fail. Error Code : " + output.o_result);

            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        Player_Info.instance.Gem = (uint)output.o_cur_gemstone;

        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
        // The summary is reloaded before the confirmation message, so the premium tab already
        // shows the new count when the message appears.
        yield return RootScript.StartRootCoroutine(Coroutine_ITEM_BILLING_PURCHASE_SUMMARY_R());

        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.BuyPackageMessage"), null);

        if (PanelRoot.Contains<Panel_PopupShop>())
            yield return RootScript.StartRootCoroutine(CRMManager.instance.Coroutine_P_POPUP_EVENT_LOG_C(CRMManager.PopupOpenResult.BUY, 0L));
    }

	/// <summary>
	/// Returns true whenever the last successful summary left at least one entry, whatever its
	/// purchase_cnt. It returns false before any summary has been read and after Initialize.
	/// </summary>
	public bool Is_OnceBuyPremiumItem()
	{
		if (m_premium_purchase.Count == 0)
		{
			return false;
		}
		return true;
	}

    /// <summary>
    /// Holds a daily gem buff's type and value, copied from the server response, until
    /// Coroutine_ReadFuntion_Period passes them to the mail reward call.
    /// </summary>
    private class DailyGem_Checker
    {
        public int type;
        public int value;
    }
}
