/*
 * Picks the tutorial event to call for an event group by scanning Table_TutorialStep rows;
 * Record_TutorialStep holds one row. Check returns empty when there is no player, or when the
 * tutorial was ended or skipped. Otherwise it returns the CallEventKey of the first row, in table
 * order, whose group matches and whose history conditions hold. It returns empty when no row
 * applies.
 */
using UnityEngine;

public class Record_TutorialStep : GameKernel.IRecord {
	public readonly int Index;
	public readonly string EventGroup;
	public readonly string CallEventKey;
	public readonly string CheckTrue;
	public readonly string CheckFalse;
}

class EventCheckerTutorialStep : IEventChecker {

	#region IEventChecker members
	public string Check( string eventGroup ) {
		if(Player_Info.instance == null)
			return string.Empty;

		EventManager eventManager = GameKernel.Document.GetClass<EventManager>();

		if(eventManager.HasHistory("SkipTutorial") ||eventManager.HasHistory("EndTutorial")){	//튜토리얼을 끝까지 하거나 건너 뛰었으면 완료 되었다
			return string.Empty;
		}

		//튜토리얼을 진행중인 경우 Table_TutorialStep 테이블 검색해서 현재 진행중인 스텝과 일치하는 레코드 찾는다.
		GameKernel.TableBase tableObj = GameKernel.GameDatabase.FindTable("Table_TutorialStep");
		foreach(GameKernel.IRecord record in tableObj.Values) {
			Record_TutorialStep tutorialStep = (Record_TutorialStep)record;
			if (tutorialStep.EventGroup != eventGroup)
				continue;
			if (!string.IsNullOrEmpty(tutorialStep.EventGroup) && tutorialStep.EventGroup != eventGroup)
				continue;
			// Example: a row with CheckTrue "A" and CheckFalse "B" matches when history has A but
			// not B. With both A and B in history the row is skipped.
			if (!string.IsNullOrEmpty(tutorialStep.CheckTrue) && !eventManager.HasHistory(tutorialStep.CheckTrue))
				continue;
			if (!string.IsNullOrEmpty(tutorialStep.CheckFalse) && eventManager.HasHistory(tutorialStep.CheckFalse))
				continue;

			return tutorialStep.CallEventKey;
		}
		
		return string.Empty;
	}
	#endregion
}
