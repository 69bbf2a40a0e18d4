/*
 * Opens the system notice panel with this token's URLs, and closes any open copy first, through
 * the root coroutine runner.
 */
using UnityEngine;
using System.Collections;
using GameKernel;

internal class NoticeTokenSystem : NoticeTokenBase
{
    public string LinkURL;
    public string PageURL;

    public override void Show()
    {
		RootScript.StartRootCoroutine( coroutine_Show() );
    }
	
	// 새로 열기 방식 처리
	private IEnumerator coroutine_Show()
	{
		if( PanelRoot.Contains< UIPanel_SystemNotice >() )
			PanelRoot.Hide< UIPanel_SystemNotice >();
		
		// Waits frame by frame until the hidden panel has left the panel root, then shows a new
		// one.
		while( PanelRoot.Contains< UIPanel_SystemNotice >() )
			yield return new WaitForEndOfFrame();
		
		
		UIPanel_SystemNotice panelNotice = PanelRoot.Show< UIPanel_SystemNotice >();
		panelNotice.LinkURL = this.LinkURL;
		panelNotice.PageURL = this.PageURL;
	}
}
