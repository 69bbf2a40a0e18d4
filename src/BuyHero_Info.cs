/*
 * Holds one shared set of hero purchase state: a map of HeroInfo by character number, a purchase
 * count starting at 1, and two flags. Reset and Initialize do the same thing, putting all of these
 * back to their starting values.
 */
using System.Collections.Generic;

public class BuyHero_Info
{
	static BuyHero_Info _instance;
	bool isBuyGold = false;

	public BuyHero_Info()
	{
		// instance returns whichever object was constructed last, and null before any has been
		// constructed.
		_instance = this;
	}

	public static BuyHero_Info instance
	{
		get
		{
			return _instance;
		}
	}

	Dictionary<long, HeroInfo> m_BuyHeroList = new Dictionary<long, HeroInfo>();

	public Dictionary<long, HeroInfo> BuyHeroList
	{
		get { return m_BuyHeroList; }
	}

	int buyCount = 1;

	public int BuyCount
	{
		get { return buyCount; }
		set { buyCount = value; }
	}

	public bool IsBuyGold
	{
		get { return isBuyGold; }
		set { isBuyGold = value; }
	}

	bool isStoreOpen = false;
	public bool IsStoreOpen
	{
		get { return isStoreOpen; }
		set { isStoreOpen = value; }
	}

	public void Reset()
	{
		m_BuyHeroList.Clear();
		buyCount = 1;
		isBuyGold = false;
		isStoreOpen = false;
	}

	public void Initialize()
	{
		m_BuyHeroList.Clear();
		buyCount = 1;
		isBuyGold = false;
		isStoreOpen = false;
	}



	public void InsertBuyHeroList(long i_char_no,HeroInfo i_heroInfo)
	{
	
		// An existing key is replaced with the new HeroInfo instead of throwing, as a bare Add
		// would.
		if (m_BuyHeroList.ContainsKey(i_char_no))
		{
			m_BuyHeroList.Remove(i_char_no);
			m_BuyHeroList.Add(i_char_no, i_heroInfo);
		}
		else
		{
			m_BuyHeroList.Add(i_char_no, i_heroInfo);
		}

	}

	public void RemoveBuyHeroList(long i_char_no)
	{
		if (m_BuyHeroList.ContainsKey(i_char_no))
		{
			m_BuyHeroList.Remove(i_char_no);
		}
	}



}
