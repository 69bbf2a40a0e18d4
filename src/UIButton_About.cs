/*
 * On click, looks up aboutIndex in Table_About_Info and opens UIPanel_About with the record's name
 * and description keys.
 */
using UnityEngine;

public class UIButton_About : MonoBehaviour
{
	public int aboutIndex;

	private void OnClick_About()
	{
		// Index 0 aborts before the lock is tried; a failed lock aborts too. The lock is taken
		// before the record lookup.
		if (aboutIndex == 0 || !UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}
		Record_AboutInfo aboutInfo = GameKernel.GameDatabase.FindRecord("Table_About_Info", aboutIndex) as Record_AboutInfo;
		if (aboutInfo != null)
		{
			UIPanel_About aboutPanel = PanelRoot.Show<UIPanel_About>();
			aboutPanel.ShowLocaleString(aboutInfo.NameKey, aboutInfo.DescKey, null);
		}
	}
}
