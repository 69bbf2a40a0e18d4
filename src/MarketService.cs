/*
 * Finds or creates one persistent MarketService. InitializeMarket adds a GooglePlay component to
 * the same object and starts it. While googlePlay is set, later calls return early.
 */
using UnityEngine;
using LitJson;

using Markets;


public class MarketService : MonoBehaviour
{
	private static MarketService _instance;
	public GooglePlay googlePlay = null;
	
	static public MarketService instance
	{
		get 
		{
			if(!_instance)
			{
				_instance = FindObjectOfType(typeof(MarketService)) as MarketService;
				
				if(!_instance) 
				{
					GameObject container = new GameObject();
					container.name = "MarketService";
					_instance = container.AddComponent(typeof(MarketService)) as MarketService;
					// Keeps the new container alive across scene loads.
					DontDestroyOnLoad(_instance);
				}
			}
			
			return _instance;
		}
	}

	

	public void InitializeMarket()
	{
		if (null != googlePlay)
		{
			Debug.Log("MarketService Already Initialized");
			return;
		}
		
		googlePlay = gameObject.AddComponent(typeof(GooglePlay)) as GooglePlay;


		googlePlay.Initialize();
	}
}
