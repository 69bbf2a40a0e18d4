using UnityEngine;

/// <summary>
/// Login chooser. All button handlers are empty.
/// </summary>
public class UIPanel_SelectLogin : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	#region UI EventHandler
	void OnClick_Button_Calsaria_Login()
	{
	}
	void OnClick_Button_FaceBook_Login()
	{

	}

	void OnClick_Button_Guest_Login()
	{
	}
	#endregion


}
