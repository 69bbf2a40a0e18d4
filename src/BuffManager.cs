/*
 * Keeps four separate lists of BuffInfo entries, filled one entry at a time through the Insert
 * methods, read by position or by buff_type, and emptied one list at a time or all at once. The
 * active-buff queries combine three of these lists with the guild buff list held by
 * GuildManager.instance. The event hero list is left out of those queries and is read only through
 * GetEventHeroBuffSKill. Entries stay in their lists, active or not, until RefreshBuffList removes
 * those whose IsTimeOut reports true. It then asks GuildManager to refresh its own buffs.
 */
using System;
using System.Collections.Generic;
using GameKernel;


public class BuffManager
{
    /// <summary>
    /// Each list holds an entry at most once, because every Insert method checks Contains before
    /// adding. The getters hand out these same list objects, so callers can change them directly.
    /// </summary>
    List<BuffInfo> m_BuffShopList = new List<BuffInfo>();
    List<BuffInfo> m_BuffEventList = new List<BuffInfo>();
    List<BuffInfo> m_BuffEventHeroList = new List<BuffInfo>();

	//길드 상점 버프
	List<BuffInfo> m_BuffGuildShopList = new List<BuffInfo>();

    public BuffManager()
    {

    }        

    public List<BuffInfo> BuffShopList
    {
        get { return m_BuffShopList; }        
    }

    public List<BuffInfo> BuffEventList
    {
        get { return m_BuffEventList; }
    }
    
    public List<BuffInfo> BuffEventHeroList
    {
        get { return m_BuffEventHeroList; }
    }

	//길드버프
	public List<BuffInfo> BuffGuildShopList
	{
		get { return m_BuffGuildShopList; }
	}

    // 모두 해제
    public void ClearAll()
    {
        // Only the four lists kept here are emptied; the guild buffs held by GuildManager are not
        // touched.
        m_BuffShopList.Clear();
        m_BuffEventList.Clear();
        m_BuffEventHeroList.Clear();
		m_BuffGuildShopList.Clear();
    }

    // 실제 사용중인 버프 찾기
    public BuffInfo GetActivateBuff( int i_index )
    {
        // Active buffs are gathered in a fixed order (shop, event, the guild's own buffs, then
        // guild shop), and i_index picks from that combined list. For example, with two active
        // shop buffs, one active event buff, no guild info and one active guild shop buff, index 3
        // returns the guild shop buff and index 4 returns null.
        List<BuffInfo> l_tempList = new List<BuffInfo>();
        l_tempList.Clear();

        for(int ii = 0; ii < m_BuffShopList.Count; ii++)
        {
            if(m_BuffShopList[ii].IsActive() == true)
            {
                l_tempList.Add(m_BuffShopList[ii]);
            }
        }

        for (int ii = 0; ii < m_BuffEventList.Count; ii++)
        {
            if( m_BuffEventList[ii].IsActive() == true )
            {
                l_tempList.Add(m_BuffEventList[ii]);
            }
        }

		//길드버프
		if(GuildManager.instance.MyGuildInfo != null) {
			// Guild buffs are skipped entirely when MyGuildInfo is null, which moves the guild
			// shop entries to lower indices.
			for (int ii = 0; ii < GuildManager.instance.MyGuildInfo.guild_BuffList.Count; ii++)
			{
				if (GuildManager.instance.MyGuildInfo.guild_BuffList[ii].IsActive() == true)
				{
					l_tempList.Add(GuildManager.instance.MyGuildInfo.guild_BuffList[ii]);
				}
			}
		}

		// 길드상점
		for (int ii = 0; ii < m_BuffGuildShopList.Count; ii++)
		{
			if (m_BuffGuildShopList[ii].IsActive() == true)
			{
				l_tempList.Add(m_BuffGuildShopList[ii]);
			}
		}

		// An index at or past the number of active buffs yields null rather than throwing.
		if ( i_index < l_tempList.Count )
        {
            return l_tempList[i_index];
        }

        return null;
    }

    public int GetEventHeroBuffSKill(int i_index)
    {
        // The first entry whose buff_value_1 equals i_index decides the result: its buff_value_2
        // if it is active, otherwise 0. Any later entry with the same buff_value_1 is never
        // checked, and no match also gives 0.
        for (int ii = 0; ii < m_BuffEventHeroList.Count; ii++)
        {
            if (m_BuffEventHeroList[ii].buff_value_1 == i_index)
            {
                if (m_BuffEventHeroList[ii].IsActive() == true)
                {
                    return m_BuffEventHeroList[ii].buff_value_2;
                }
                else
                {
                    return 0;                    
                }
            }
        }

        return 0; ;
    }

    


    // 상점 버프
    public void InsertShopBuffInfo( BuffInfo i_buffinfo )
    {
        
        // Contains uses BuffInfo's equality, so an entry equal to one already stored is ignored
        // rather than added twice.
        if( m_BuffShopList.Contains(i_buffinfo) == false )
        {
            m_BuffShopList.Add(i_buffinfo);
        }

    }

    /// <summary>
    /// 리스트에서 지정 인덱스에 있는 버프 정보 얻어옴
    /// </summary>
    public BuffInfo GetShopBuffInfo(int i_index)
    {
        // A position past the end and a null slot both give null, so callers need only one null
        // check.
        if (i_index >= m_BuffShopList.Count)
        {            
            return null;
        }

        if(m_BuffShopList[i_index] == null)
        {
            return null;
        }

        return m_BuffShopList[i_index];
    }

    public BuffInfo FindShopBuffInfo(BuffInfo.FunctionType i_type)
    {
        // Returns the first entry of the given buff_type in insertion order; later entries of the
        // same type cannot be reached through this method.
        foreach (BuffInfo l_buff in m_BuffShopList)
        {
            if (i_type == l_buff.buff_type)
            {
                return l_buff;
            }
        }       

        return null;
    }

    public void ClearShopBuffInfo()
    {
        m_BuffShopList.Clear();
    }

    // 이벤트 버프
    public void InsertBuffEventInfo(BuffInfo i_buffinfo)
    {
        if (m_BuffEventList.Contains(i_buffinfo) == false)
        {
            m_BuffEventList.Add(i_buffinfo);
        }
    }

    /// <summary>
    /// 리스트에서 지정 인덱스에 있는 버프 정보 얻어옴
    /// </summary>
    public BuffInfo GetBuffEventInfo(int i_index)
    {
        if (i_index >= m_BuffEventList.Count)
        {            
            return null;
        }

        if (m_BuffEventList[i_index] == null)
        {
            return null;
        }

        return m_BuffEventList[i_index];
    }

    public BuffInfo FindBuffEventInfo(BuffInfo.FunctionType i_type)
    {
        foreach (BuffInfo l_buff in m_BuffEventList)
        {
            if (i_type == l_buff.buff_type)
            {
                return l_buff;
            }
        }

        return null;
    }

    public void ClearBuffEventInfo()
    {
        m_BuffEventList.Clear();
    }

    // 일러
    public void InsertBuffEventHeroInfo(BuffInfo i_buffinfo)
    {
        if (m_BuffEventHeroList.Contains(i_buffinfo) == false)
        {
            m_BuffEventHeroList.Add(i_buffinfo);
        }
    }

    /// <summary>
    /// 리스트에서 지정 인덱스에 있는 버프 정보 얻어옴
    /// </summary>
    public BuffInfo GetBuffEventHeroInfo(int i_index)
    {
        if (i_index >= m_BuffEventHeroList.Count)
        {            
            return null;
        }

        if (m_BuffEventHeroList[i_index] == null)
        {
            return null;
        }


        return m_BuffEventHeroList[i_index];
    }

    public void ClearBuffEventHeroInfo()
    {
        m_BuffEventHeroList.Clear();
    }

	//길드상점
	public void InsertGuildShopBuffInfo(BuffInfo i_buffinfo)
	{
		if (m_BuffGuildShopList.Contains(i_buffinfo) == false)
		{
			m_BuffGuildShopList.Add(i_buffinfo);
		}
	}

	/// <summary>
	/// 리스트에서 지정 인덱스에 있는 버프 정보 얻어옴
	/// </summary>
	public BuffInfo GetGuildShopBuffInfo(int i_index)
	{
		if (i_index >= m_BuffGuildShopList.Count)
		{
			return null;
		}

		if (m_BuffGuildShopList[i_index] == null)
		{
			return null;
		}

		return m_BuffGuildShopList[i_index];
	}


	public BuffInfo FindGuildShopbuffInfo(BuffInfo.FunctionType i_type)
	{
		foreach (BuffInfo l_buff in m_BuffGuildShopList)
		{
			if (i_type == l_buff.buff_type)
			{
				return l_buff;
			}
		}

		return null;
	}

	public void ClearGuildShopBuffInfo()
	{
		m_BuffGuildShopList.Clear();
	}

    public int GetActiveBuffCount()
    {        
        // Counts the active entries in the shop, event and guild shop lists, then adds
        // GuildManager's own count of active guild buffs; the event hero list is not counted.
        int l_Count = 0;

        foreach (BuffInfo l_Buff in m_BuffShopList)
        {
            if (l_Buff.IsActive() == true)
            {
                l_Count++;
            }
        }

        foreach (BuffInfo l_Buff in m_BuffEventList)
        {
            if (l_Buff.IsActive() == true)
            {
                l_Count++;
            }
        }
		//길드상점 버프
		foreach (BuffInfo l_Buff in m_BuffGuildShopList)
		{
			if (l_Buff.IsActive() == true)
			{
				l_Count++;
			}
		}

		l_Count = l_Count + GuildManager.instance.GetActiveGuildBuffCount();
        return l_Count;
    }

    public void RefreshBuffList()
    {
        // The index moves on only when nothing was removed, because RemoveAt shifts the following
        // entries down one place. With [A timed out, B timed out, C], ii stays 0 while A and then
        // B are removed; C is kept and ii becomes 1, which ends the loop.
        for( int ii = 0; ii < m_BuffShopList.Count; )
        {
            if( m_BuffShopList[ii].IsTimeOut() == true )
            {
                m_BuffShopList.RemoveAt(ii);
            }
            else
            {
                ++ii;
            }
        }

        for( int ii = 0; ii < m_BuffEventList.Count; )
        {
            if( m_BuffEventList[ii].IsTimeOut() == true )
            {
                m_BuffEventList.RemoveAt(ii);
            }
            else
            {
                ++ii;
            }
        }

        for (int ii = 0; ii < m_BuffEventHeroList.Count; )
        {
            if (m_BuffEventHeroList[ii].IsTimeOut() == true)
            {
                m_BuffEventHeroList.RemoveAt(ii);
            }
            else
            {
                ++ii;
            }
        }
		//길드 버프 상점
		for (int ii = 0; ii < m_BuffGuildShopList.Count;)
		{
			if (m_BuffGuildShopList[ii].IsTimeOut() == true)
			{
				m_BuffGuildShopList.RemoveAt(ii);
			}
			else
			{
				++ii;
			}
		}

		// 사용하고 있던 길드 버프 체크
		GuildManager.instance.RefreshGuildBuffList( );
    }
}
