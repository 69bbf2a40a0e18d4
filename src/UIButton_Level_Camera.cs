/*
 * Switches the camera between two modes and keeps a label in step with GameOption.cameraMode.
 */
using UnityEngine;

public class UIButton_Level_Camera : MonoBehaviour 
{
	public UILabel cameraLabel;
	/// <summary>
	/// Starts at -1, outside the 0 and 1 that OnClick sets, so the first Update writes the label
	/// unless the option is also -1.
	/// </summary>
	private int cameramode = -1;
	private void Start()
	{
	}

	void Update()
	{
		if (cameramode == GameOption.cameraMode)
			return;

		if (GameOption.cameraMode == 1)
			cameraLabel.text = LocaleString.Find("Level.Window.GameOption.GameSetting.Graphic.CameraMode.Near");
		else
			cameraLabel.text = LocaleString.Find("Level.Window.GameOption.GameSetting.Graphic.CameraMode.Far");

		cameramode = GameOption.cameraMode;
	}

	void OnClick()
	{
		GameOption.cameraMode = (GameOption.cameraMode == 1) ? 0 : 1;
		if (SceneState_Level.instance != null)
		{
			SceneState_Level.instance.mainCameraController.InterpolationView(GameOption.cameraMode);
		}
	}
}
