/*
 * Mirrors a Patcher's state onto the patch screen's labels and slider once per frame in
 * LateUpdate. It also routes the back/exit command to a game-exit prompt unless the terms panel is
 * present.
 */
using UnityEngine;

public class UIPanel_Patch : MonoBehaviour {
	public Patcher patcher;

	public UILabel stateLabel;
	public UILabel loginStateLabel;
	public UISlider progressBar;
	public UILabel progressLabel;
	public UILabel fileSizeCountLabel;

	private void	Awake() {
		PanelRoot.Register(this);
	}

	private void	Start() {
		UndoRoot.RegisterExitCommand(showPatchGameExitPanel);
		
		if (GameOption.muteChannel0)
			return;

		var audioSource = GetComponent<AudioSource>();
		if (audioSource != null)
			audioSource.Play();
	}

	void showPatchGameExitPanel()
	{
		// While the terms panel is registered, the exit command does nothing.
		if (PanelRoot.Contains<UIPanel_Terms>())
			return;

		PanelRoot.Show<UIPanel_GameExit>();
	}

	private void LateUpdate() {
		if (stateLabel.gameObject.activeSelf)
			stateLabel.text = patcher.state;

		if (null != loginStateLabel && loginStateLabel.gameObject.activeSelf)
			loginStateLabel.text = patcher.loginState;

		if (progressBar.gameObject.activeSelf) {
			// The cast truncates, so a progress of 0.457 shows "45%".
			int progressInt = (int)(patcher.progress * 100.0f);
			progressLabel.text = progressInt.ToString() + "%";
			fileSizeCountLabel.text = patcher.stringPatchProgress;
			progressBar.sliderValue = patcher.progress;
		}
		else 
		{
			// Clears the percent text while the bar is hidden so a stale value is not left behind.
			progressLabel.text = string.Empty;
		}
	}

	private void OnClick_Btn_Start() {
		patcher.OnStartGame();
	}
}
