/*
 * Opens the event notice panel for one entry. Because the token is not a MonoBehaviour, the work
 * runs on the root coroutine runner.
 */
using UnityEngine;
using System.Collections;
using GameKernel;

internal class NoticeTokenEvent : NoticeTokenBase
{
	public int Index;
	public string PageURL;
	public string LinkURL;
	
    public override void Show()
    {
		RootScript.StartRootCoroutine( coroutine_Show() );
    }
	
	// 새로 열기 방식 처리
	private IEnumerator coroutine_Show()
	{
		// Any open event panel is hidden first. The loop then waits until it is actually removed,
		// so the new one opens fresh instead of reusing the old panel.
		if( PanelRoot.Contains< UIPanel_EventAndNotice >() )
			PanelRoot.Hide< UIPanel_EventAndNotice >();
		
		while( PanelRoot.Contains< UIPanel_EventAndNotice >() )
			yield return new WaitForEndOfFrame();
		
		UIPanel_EventAndNotice panelEventAndNotice = PanelRoot.Show< UIPanel_EventAndNotice >();
		// The panel receives its index and URLs only after Show returns it.
		panelEventAndNotice.Index = this.Index;
		panelEventAndNotice.PageURL = this.PageURL;
		panelEventAndNotice.LinkURL = this.LinkURL;
	}
}
