using UnityEngine;



/// <summary>
/// A level button holding its index and clear, lock and play state objects.
/// </summary>
public class UILevel : MonoBehaviour
{
	public int LevelIndex;
	
	public GameObject sprite_Clear;      // 클리어
	public GameObject sprite_Lock;       // 잠김 상태
	public GameObject sprite_Play;       // 플레이
	
	public UILabel Label_Name;
	
	

	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
	        
	}

	void OnClick()
	{
	}
}
