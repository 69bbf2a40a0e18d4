/*
 * Picks a loading-screen record from Table_Loading_Info by weighted random choice and shows it as
 * either a background or a hero view. Awake builds three static lists once: one for all records
 * and one for each type. Each list lays its records out as back-to-back half-open weight ranges.
 * Show, Show_Background and Show_Hero pass a list to Select, which rolls a number across the whole
 * range, finds the entry that holds it and hands its record to the private Show. Each panel keeps
 * its previous pick index so that a repeat can be rerolled.
 */
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Common/LodingPanel", "Anchor_Center")]
public class UIPanel_Loading : MonoBehaviour
{
	public UILoading_Background	m_loadingBackground;
	public UILoading_Hero		m_loadingHero;

	int m_iPreIndex = 0;
	
    /// <summary>
    /// One slot in a cumulative weight table: a roll r falls in this slot when minWeight &lt;= r
    /// &lt; maxWeight, so an entry whose two bounds are equal can never be chosen.
    /// </summary>
    public struct Loading_Info
    {
        public int minWeight;
        public int maxWeight;
        
        public Record_Loading_Info recordLoadingInfo;

        public Loading_Info(int i_iMin, int i_iMax, Record_Loading_Info i_recordLoadingInfo)
        {
            minWeight = i_iMin;
            maxWeight = i_iMax;
            
            recordLoadingInfo = i_recordLoadingInfo;
        }
        /// <summary>
        /// Appends after the list's last entry: the new range starts at the previous maxWeight (0
        /// for an empty list) and is AppearWeight long. For weights 3, 0 and 5 added in turn, the
        /// ranges are [0,3), [3,3) and [3,8).
        /// </summary>
        public Loading_Info(List<Loading_Info> i_listLoadingInfo, Record_Loading_Info i_recordLoadingInfo)
        {
            Loading_Info lastInfo = zero;
            if (i_listLoadingInfo.Count > 0)
            {
                lastInfo = i_listLoadingInfo[i_listLoadingInfo.Count - 1];
            }
            
            minWeight = lastInfo.maxWeight;
            maxWeight = (minWeight + (int)i_recordLoadingInfo.AppearWeight);
            
            recordLoadingInfo = i_recordLoadingInfo;
        }
        public static Loading_Info zero { get { return new Loading_Info(0, 0, null); } }
    }

    /// <summary>
    /// Static, so the table is read only on the first Awake and later panel instances reuse these
    /// lists; each list's ranges are cumulative only within that list.
    /// </summary>
    private static List<Loading_Info>   listLoadingInfo             = new List<Loading_Info>();
    private static List<Loading_Info>   listLoadingInfoBackground   = new List<Loading_Info>();
    private static List<Loading_Info>   listLoadingInfoHero       = new List<Loading_Info>();

    void OnDestroy()
    {
        // Asks ResourceManager to drop asset bundles matched by the key "Loding" when the panel is
        // destroyed.
        ResourceManager.instance.ClearAssetBundleContainKey("Loding");
    }
    
	void Awake()
	{
        PanelRoot.Register<UIPanel_Loading>(this, null);

        // Both views start hidden, so nothing shows until one of the Show methods picks a record.
        m_loadingBackground.gameObject.SetActive(false);
        m_loadingHero.gameObject.SetActive(false);
        
        // The Count check makes the table load run once; a table with no records leaves the list
        // empty, so it is read again on the next Awake.
        if (listLoadingInfo.Count == 0)
        {
            GameKernel.TableBase tableLoadingInfo = GameKernel.GameDatabase.FindTable("Table_Loading_Info");
            foreach (GameKernel.IRecord record in tableLoadingInfo.Values)
            {
                var recordLoadingInfo = record as Record_Loading_Info;
                if (record == null)
                    continue;

                // Every record goes into the combined list, but only background and hero records
                // also go into a per-type list, so a record of another type can be picked by Show
                // yet is shown by neither view.
                listLoadingInfo.Add(new Loading_Info(listLoadingInfo, recordLoadingInfo));

                switch (recordLoadingInfo.Type)
                {
                    case Record_Loading_Info.eType.background:
                        listLoadingInfoBackground.Add(new Loading_Info(listLoadingInfoBackground, recordLoadingInfo));
                        break;
                        
                    case Record_Loading_Info.eType.hero:
                        listLoadingInfoHero.Add(new Loading_Info(listLoadingInfoHero, recordLoadingInfo));
                        break;
                }
            }            
        }        
	}

    /// <summary>
    /// Hides both views, then shows only the one matching the record's type; any other type leaves
    /// both hidden.
    /// </summary>
    void Show(Record_Loading_Info i_recordLodingInfo)
    {
        if (i_recordLodingInfo == null)
            return;
        
        m_loadingBackground.gameObject.SetActive(false);
        m_loadingHero.gameObject.SetActive(false);
        
        switch(i_recordLodingInfo.Type)
        {
            case Record_Loading_Info.eType.background:
                m_loadingBackground.Show(i_recordLodingInfo);
                break;

            case Record_Loading_Info.eType.hero:
                m_loadingHero.Show(i_recordLodingInfo);
                break;
        }
    }
    
    /// <summary>
    /// An empty list returns here so Select is never asked to pick from nothing; Show_Background
    /// and Show_Hero follow the same rule for their lists.
    /// </summary>
    public void Show()
    {
        if (0 == listLoadingInfo.Count)
            return;
        
        Show(Select(listLoadingInfo));
    }

    public void Show_Background()
    {
        if (0 == listLoadingInfoBackground.Count)
            return;
        
        Show(Select(listLoadingInfoBackground));
    }
    

    public void Show_Hero()
    {
        if (0 == listLoadingInfoHero.Count)
            return;

        Show(Select(listLoadingInfoHero));
    }

    /// <summary>
    /// Returns the record of a weighted random entry; zero-width entries are never chosen, and a
    /// single-entry list returns at once without touching m_iPreIndex.
    /// </summary>
    Record_Loading_Info Select(List<Loading_Info> i_listLoadingInfo)
    {
        if (i_listLoadingInfo == null)
            return null;

        if (i_listLoadingInfo.Count == 0)
            return null;
        
        if (i_listLoadingInfo.Count == 1)
            return i_listLoadingInfo[0].recordLoadingInfo;

        int iIndex = 0;
        
        int iMinWeight = i_listLoadingInfo[0].minWeight;
        // Because the ranges are back to back, the full range runs from the first minWeight to the
        // last maxWeight; with [0,3), [3,3), [3,8) that is 0 to 8.
        int iMaxWeight = i_listLoadingInfo[i_listLoadingInfo.Count-1].maxWeight;

        // Counts the entries with a non-empty range, which is how many distinct indices a roll can
        // land on.
        int iRollable = 0;
        foreach (Loading_Info info in i_listLoadingInfo)
        {
            if (info.maxWeight > info.minWeight)
                ++iRollable;
        }
        
        while (true)
        {
            // Unity's integer Random.Range excludes the max, so a roll stays inside the last
            // range; in the example it yields 0 to 7, and a roll of 5 skips [0,3) and [3,3) and
            // stops on index 2.
            int iRand = Random.Range(iMinWeight, iMaxWeight);
            iIndex = 0;
            for (; iIndex < i_listLoadingInfo.Count; ++iIndex)
            {
                if (iRand < i_listLoadingInfo[iIndex].minWeight)
                    continue;
                
                if (iRand >= i_listLoadingInfo[iIndex].maxWeight)
                    continue;

                break;
            }

            // Rolls again until the index differs from the previous pick, so the same art is not
            // shown twice in a row, unless fewer than two entries can be rolled. m_iPreIndex is
            // shared by all three lists.
            if (iIndex != m_iPreIndex || iRollable < 2)
            {
                // Stored only when a pick is accepted, so the next call compares against the index
                // that was last shown.
                m_iPreIndex = iIndex;
                break;
            }
        }
        
        return i_listLoadingInfo[iIndex].recordLoadingInfo;
    }
}
