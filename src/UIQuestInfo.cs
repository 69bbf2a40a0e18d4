/*
 * Shows one quest entry, picked by questIndex, as goal text, a progress bar, reward icons and a
 * reward button. UpdateInfo looks the quest up through QuestManager, clamps each task's progress
 * to its goal and hands every task to the painter for the quest's type (normal, daily, illust or
 * guild); that painter fills the goal text, the bar, the button state and the description.
 * UpdateInfo then turns on the reward icons. Start runs UpdateInfo and then the two
 * completed-quest passes, which replace questInfo and redraw with full progress only when the
 * manager reports a completed daily or guild quest for the index. The painters and the reward
 * coroutine all read the shared questInfo field, so it must be set before they run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIQuestInfo : MonoBehaviour
{
	public UILabel labelGoal;
	public UILabel labelDesc;
	public UILabel labelReward;
	public UILabel label_Btn_Reward;
	public UISlider ProgressBar;
	public UIButton button_reward;
	public GameObject gold;
	public GameObject gem;
	public GameObject loyalty;
	public GameObject spriteComplete;
		
	/// <summary>
	/// Key passed to every QuestManager lookup; it must be set before Start, which draws at once.
	/// </summary>
	public int questIndex;
	
	/// <summary>
	/// Quest currently drawn; set by UpdateInfo or a completion pass and read by the painters and
	/// by the reward coroutine.
	/// </summary>
	private QuestInfo questInfo;
	/// <summary>
	/// Count of owned illustration heroes during one UpdateInfo pass; it is reset to 0 before the
	/// tasks are walked, so after task n it covers tasks 0 to n.
	/// </summary>
	private int heroCount = 0;
	/// <summary>
	/// Caption color used when the reward can be claimed or an illustration set is complete.
	/// </summary>
	Color goldColor = new Color( 0.929411768f , 1.129411769f , 0.584313750f );
	// Use this for initialization
	void Start ()
	{
		// Order matters: the completion passes run after UpdateInfo and overwrite questInfo and
		// the widgets only when a completed daily or guild quest exists for questIndex.
		UpdateInfo();
		
		UpdateCompleteDailyQuest();
		UpdateCompleteGuildQuest();
		
	}
	
	//< 일일 퀘스트 관련 수정
	public void Refresh_Info()
	{
		// Redraws only from FindQuestInfo; the completed-quest passes that Start runs are not
		// repeated here.
		UpdateInfo();
	}
	
	void UpdateCompleteDailyQuest()
	{
		// When the manager has no completed daily quest for this index, the result drawn by
		// UpdateInfo stays as it is.
		QuestInfo fillterInfo = QuestManager.instance.FindCompleteDailyQuestInfo(questIndex);
		if( fillterInfo == null ) return;
		
		questInfo = fillterInfo;
					
		// Icons and the complete sprite are hidden first so that only this quest's rewards show;
		// UpdateDailyInfo may turn spriteComplete back on.
		gold.SetActive(false);
		gem.SetActive(false);
		loyalty.SetActive(false);
		spriteComplete.SetActive(false);
	
	
		if(questInfo != null)
		{		
			foreach( QuestTask questtask in questInfo.TaskList )
			{
				// Progress is written into the task object itself, so the bar and the count read
				// full; for example, goal 5 gives "5/5" and a slider value of 1.
				questtask.Progress = questtask.Goal;
				UpdateDailyInfo(questtask);
			}
		
			foreach(QuestReward rewarditem in questInfo.RewardList)
			{
				// Every reward writes the same label, so with several rewards the label shows the
				// last one's value while each matching icon stays on; "#,0" groups thousands, so
				// 12500 shows as "12,500".
				labelReward.text = rewarditem.Value.ToString("#,0");
				if( rewarditem.Type == Quest_Reward.eType.gold )
				{
					gold.SetActive(true);                                                  
				}
				else if( rewarditem.Type == Quest_Reward.eType.gem )
				{
					gem.SetActive(true);                                                 
				}
				else if( rewarditem.Type == Quest_Reward.eType.loyalty )
				{
					loyalty.SetActive(true);
				}
			}
		}
	}
	
	void UpdateCompleteGuildQuest()
	{
		// Same steps as the daily pass, but for a completed guild quest, with tasks drawn through
		// UpdateGuildInfo.
		QuestInfo fillterInfo = QuestManager.instance.FindCompleteGuildQuestInfo(questIndex);
		if( fillterInfo == null ) return;
		
		questInfo = fillterInfo;
					
		gold.SetActive(false);
		gem.SetActive(false);
		loyalty.SetActive(false);
		spriteComplete.SetActive(false);
	
	
		if(questInfo != null)
		{		
			foreach( QuestTask questtask in questInfo.TaskList )
			{
				questtask.Progress = questtask.Goal;
				UpdateGuildInfo(questtask);
			}
		
			foreach(QuestReward rewarditem in questInfo.RewardList)
			{
				labelReward.text = rewarditem.Value.ToString("#,0");
				if( rewarditem.Type == Quest_Reward.eType.gold )
				{
					gold.SetActive(true);                                                  
				}
				else if( rewarditem.Type == Quest_Reward.eType.gem )
				{
					gem.SetActive(true);                                                 
				}
				else if( rewarditem.Type == Quest_Reward.eType.loyalty )
				{
					loyalty.SetActive(true);
				}
			}
		}
	}
	
	//< 일반 퀘스트
	void UpdateachieveInfo(QuestTask i_Item)
	{
		// Painter for normal quests: account-level tasks show no count text, and every other type
		// shows progress/goal.
		if(i_Item.Type == Quest_Task.eType.account_lv_achieve)
		{
			labelGoal.text = string.Empty;
		}
		else 
		{
			labelGoal.text = i_Item.Progress.ToString("#,0") +"/" + i_Item.Goal.ToString("#,0");
		}

		// UpdateInfo has already clamped progress to the goal, so for a positive goal the bar
		// stays within 0..1; 3 of 10 gives 0.3.
		ProgressBar.sliderValue = (float) i_Item.Progress / (float) i_Item.Goal;
		
		// IsEnableReward alone decides whether the button is clickable, along with its caption and
		// color.
		if(questInfo.IsEnableReward)
		{
			button_reward.isEnabled = true ;
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
			label_Btn_Reward.color = goldColor;
		}
		else
		{
			button_reward.isEnabled = false ;
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIng");
			label_Btn_Reward.color = Color.gray;
		}
	
		string temp = string.Empty;
		// Placeholders are replaced in a copy, so the task's stored Desc keeps its {0}/{1} markers
		// for later redraws.
		temp = string.Copy( i_Item.Desc );
		switch (i_Item.Type)
		{
		case Quest_Task.eType.level_clear:
			// {0} becomes "MapIndex.Name" of the target stage, for example "3.Forest" for map 3
			// named Forest. A missing stage record replaces the whole text with a fixed message.
			Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(i_Item.Target);
			if(stageInfo != null)
			{
				temp = temp.Replace("{0}" , stageInfo.MapIndex+"."+stageInfo.Name);
				labelDesc.text = temp;
			}
			else
			{
				temp = "level_clear quest not found";
				labelDesc.text = temp;
			}
			break;
		case Quest_Task.eType.level_clear_boss:
			Stage_Info stageInfo2 = WorldMapManager.instance.FindRecordStageInfo(i_Item.Target);
			if(stageInfo2 != null)
			{
				temp = temp.Replace("{0}" , stageInfo2.MapIndex+"."+stageInfo2.Name);
				temp = temp.Replace("{1}",i_Item.Goal.ToString());
				labelDesc.text = temp;
			}
			else
			{
				temp = "level_clear_boss quest not found";
				labelDesc.text = temp;
			}
			break;
		case Quest_Task.eType.npc_kill:
			// Target is used as the row key into the hero table; the hero's name fills {0} and the
			// goal fills {1}.
			Record_Hero_Info heroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", (int)i_Item.Target) as Record_Hero_Info;
			if(heroInfo != null)
			{
				temp = temp.Replace("{0}" , heroInfo.Name);
				temp = temp.Replace("{1}" , i_Item.Goal.ToString());
				labelDesc.text = temp;
			}
			else
			{
				temp = "npc_kill quest not found";
				labelDesc.text = temp;
			}
			break;
		//< 의뢰 퀘스트 표시가능 ( 2014.01.15 추가부분. 기본 텍스트 사용 )
		case Quest_Task.eType.mix_achieve_max:			//< 의뢰 등급 보이도록 구별됨 >
			// These shop and grade tasks put Target in {0} and Goal in {1}, with no table lookup.
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			temp = temp.Replace("{1}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;

		case Quest_Task.eType.lv_achieve_1:			//< 상점 >
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			temp = temp.Replace("{1}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;

		case Quest_Task.eType.lv_achieve_2:			//<  상위 등급 상점 .. 
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			temp = temp.Replace("{1}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;

		case Quest_Task.eType.lv_achieve_3:			//< 강화 상점>
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			temp = temp.Replace("{1}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;
			
		case Quest_Task.eType.lv_achieve_4:			//< 결속 상점>
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			temp = temp.Replace("{1}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;

		case Quest_Task.eType.lv_achieve_5:			//< 천계의 탑 상점 >
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			temp = temp.Replace("{1}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;

		case Quest_Task.eType.lv_achieve_6:			//< PVP 교환 >
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			temp = temp.Replace("{1}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;
		//< 영웅레벨
		case Quest_Task.eType.hero_level :
			// Hero level tasks fill only {0}, and they fill it with Target.
			temp = temp.Replace("{0}" , i_Item.Target.ToString());
			labelDesc.text = temp;
			break;
			
		case Quest_Task.eType.obj_destroy:
		case Quest_Task.eType.account_lv_achieve:
		case Quest_Task.eType.mix_achieve:
		case Quest_Task.eType.mission_try:
		case Quest_Task.eType.mission_success:
		case Quest_Task.eType.mission_fail:
		case Quest_Task.eType.mission_success_easy:
		case Quest_Task.eType.mission_success_nomal:
		case Quest_Task.eType.mission_success_hard:
		case Quest_Task.eType.arena_try:
		case Quest_Task.eType.arena_success:
		case Quest_Task.eType.arena_fail:
		case Quest_Task.eType.arena_victory_count:
		case Quest_Task.eType.wave_success:
		case Quest_Task.eType.hero_sell:		//< hero enchant값으로 표시가능 >
		case Quest_Task.eType.friend_join:
		case Quest_Task.eType.friend_count:
		case Quest_Task.eType.illust_hero_count:
		case Quest_Task.eType.send_stamina:
			// Count-style tasks put Goal in {0}. Task types not listed in this switch leave
			// labelDesc with its previous text.
			temp = temp.Replace("{0}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;
		}
	}
	
	
	/// <summary>
	/// Painter for daily quests; unlike the normal painter, it also shows or hides the button
	/// object itself.
	/// </summary>
	void UpdateDailyInfo(QuestTask i_Item)
	{
		if(i_Item.Type == Quest_Task.eType.account_lv_achieve)
		{
			labelGoal.text = string.Empty;
		}
		else 
		{
			labelGoal.text = i_Item.Progress.ToString("#,0") +"/" + i_Item.Goal.ToString("#,0");
		}

		ProgressBar.sliderValue = (float) i_Item.Progress / (float) i_Item.Goal;
		
		if(questInfo.IsEnableReward)
		{
			button_reward.isEnabled = true ;
			// The object is activated only here; the disabled branch leaves its active state as it
			// was.
			button_reward.gameObject.SetActive(true);
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
			label_Btn_Reward.color = goldColor;
		}
		else
		{
			button_reward.isEnabled = false ;
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIng");
			label_Btn_Reward.color = Color.gray;
		}
		
		//< 본퀘스트 모두 완료 . 보상수령 불가능 상태 >
		if( !questInfo.IsVisible )
		{
			// A quest that is not visible overrides the reward state set above: the button is
			// disabled and hidden, the caption reads complete, and the complete sprite shows.
			button_reward.isEnabled = false ;
			button_reward.gameObject.SetActive(false);
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestComplete");
			label_Btn_Reward.color = Color.gray;
			spriteComplete.SetActive(true);
		}
		
		string temp = string.Empty;
		temp = string.Copy( i_Item.Desc );
		
		switch (i_Item.Type)
		{
		case Quest_Task.eType.account_lv_achieve:
		case Quest_Task.eType.mix_achieve:
		case Quest_Task.eType.mission_try:
		case Quest_Task.eType.mission_success:
		case Quest_Task.eType.mission_fail:
		case Quest_Task.eType.arena_try:
		case Quest_Task.eType.arena_success:
		case Quest_Task.eType.arena_fail:
		case Quest_Task.eType.wave_try:
		case Quest_Task.eType.wave_success:
		case Quest_Task.eType.friend_join:
		case Quest_Task.eType.send_stamina:				// 스태미나 보내기
			temp = temp.Replace("{0}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;
		//< 퀘스트 세트 ( 텍스트 직접등록 [ 3.3월 : 9번 업데이트 변경 ] )		: System 메세지 텍스트 UI
		case Quest_Task.eType.dailyQuestComplete:
			// The dailyQuestComplete type shows Desc word for word, with no placeholder
			// replacement.
			labelDesc.text = i_Item.Desc;
			break;
		case Quest_Task.eType.level_clear:
			// For daily level_clear, {0} gets the goal count, not a stage name as in the normal
			// painter.
			temp = temp.Replace("{0}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;
		}
	}
	
	/// <summary>
	/// Progress here is the number of tasks whose Target hero illustration the player owns, out of
	/// the task count. Each call adds at most one, so the text is final only after the last task;
	/// owning 2 of 4 ends as "2/4" and 0.5.
	/// </summary>
	void UpdateIllustInfo(QuestTask i_Item)
	{
		if(Player_Info.instance.OwnHeroIllustCheck(i_Item.Target))
		{
			heroCount++;
		}
		
		labelGoal.text =heroCount.ToString()+"/"+questInfo.TaskList.Length.ToString();
		ProgressBar.sliderValue = (float)heroCount/(float)questInfo.TaskList.Length;

		// The caption switches to complete only when every task's hero is owned; this method does
		// not change the button's enabled state.
		if(heroCount == questInfo.TaskList.Length)
		{
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIllustComplete");
			label_Btn_Reward.color = goldColor;
		}
		else
		{
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIllustProgress");
			label_Btn_Reward.color = Color.white;
		}

		
		string temp = string.Empty;
		temp = string.Copy( i_Item.Desc );
		switch (i_Item.Type)
		{
			case Quest_Task.eType.illust_element:
				// illust_element puts the total number of tasks in {0}.
				temp = temp.Replace("{0}" , questInfo.TaskList.Length.ToString());
				labelDesc.text = temp;
				break;
		}

		
		
	}
	
	//< 2014.2.26 길드 퀘스트 진행률
	void UpdateGuildInfo(QuestTask i_Item)
	{
		// Uses the same button and complete-sprite handling as the daily painter, but always shows
		// the progress/goal text.
		labelGoal.text = i_Item.Progress.ToString("#,0") +"/" + i_Item.Goal.ToString("#,0");
		ProgressBar.sliderValue = (float) i_Item.Progress / (float) i_Item.Goal;
		
		if(questInfo.IsEnableReward)
		{
			button_reward.isEnabled = true ;
			button_reward.gameObject.SetActive(true);
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
			label_Btn_Reward.color = goldColor;
		}
		else
		{
			button_reward.isEnabled = false ;
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIng");
			label_Btn_Reward.color = Color.gray;
		}
		
		//< 본퀘스트 모두 완료 . 보상수령 불가능 상태 >
		if( !questInfo.IsVisible )
		{
			button_reward.isEnabled = false ;
			button_reward.gameObject.SetActive(false);
			label_Btn_Reward.text = LocaleString.Find("Lobby.QuestComplete");
			label_Btn_Reward.color = Color.gray;
			spriteComplete.SetActive(true);
		}
		
		string temp = string.Empty;
		temp = string.Copy( i_Item.Desc );
		
		switch (i_Item.Type)
		{
		// All three guild task types put Goal in {0}.
		case Quest_Task.eType.guild_Attend:		//< 길드 출석 >
		case Quest_Task.eType.guild_boss_try:	//< 길드 보스 >
		case Quest_Task.eType.guild_tower	:	//< 기사단의 시련 >
		
			temp = temp.Replace("{0}" , i_Item.Goal.ToString());
			labelDesc.text = temp;
			break;	
		}
		
	}

	
	void UpdateInfo()
	{
		// Clears state from any earlier draw: icons and the complete sprite are hidden, and the
		// button and its collider are enabled again, since OnPress turns the collider off.
		gold.SetActive(false);
		gem.SetActive(false);
		loyalty.SetActive(false);
		spriteComplete.SetActive(false);

		button_reward.isEnabled = true;
		button_reward.GetComponent<BoxCollider>().enabled = true;
	
		// A null result leaves everything hidden and the button enabled.
		questInfo = QuestManager.instance.FindQuestInfo(questIndex);
				
		if(questInfo != null)
		{		
			heroCount = 0;
			
			foreach( QuestTask questtask in questInfo.TaskList)
			{
				// Over-goal progress is clamped in place, so the count reads "10/10" instead of
				// "12/10" and the bar does not pass 1.
				if(questtask.Progress > questtask.Goal)
				{
					questtask.Progress = questtask.Goal;
				}
				// Dispatch happens per task, so with several tasks each painter redraws the same
				// widgets and the last task decides what shows; only illust accumulates, through
				// heroCount.
				switch(questInfo.Type)
				{
				case Record_Quest_Info.eType.normal:
					UpdateachieveInfo( questtask );
					break;
				// Special quests draw no task here.
				case Record_Quest_Info.eType.special:
					break;
				case Record_Quest_Info.eType.daily:
					UpdateDailyInfo( questtask );
					break;
				case Record_Quest_Info.eType.illust:
					UpdateIllustInfo( questtask );
					break;
				case Record_Quest_Info.eType.guild:
					UpdateGuildInfo( questtask );
					break;
				}
			}
		
			foreach(QuestReward rewarditem in questInfo.RewardList)
			{
				labelReward.text = rewarditem.Value.ToString("#,0");
				if( rewarditem.Type == Quest_Reward.eType.gold )
				{
					gold.SetActive(true);                                                  
				}
				else if( rewarditem.Type == Quest_Reward.eType.gem )
				{
					gem.SetActive(true);                                                 
				}
				else if( rewarditem.Type == Quest_Reward.eType.loyalty )
				{
					loyalty.SetActive(true);
				}
			}
		}
	}


	// Update is called once per frame
	void Update ()
	{
	}
	
	
	/// <summary>
	/// Gets the time to string.
	/// </summary>
	/// <returns>The time to string.</returns>
	/// <param name="i_iTime">Interval time.</param>
	private string GetTimeToString(int i_iTime)
	{
		// Zero gives an empty string. Otherwise the result is whole hours and minutes with seconds
		// dropped: 3725 gives 1 hour 2 minutes, and a value under 60 yields only the
		// remaining-time prefix.
		if(i_iTime == 0) 
			return string.Empty;
		
		
		int intervalHour = i_iTime /3600;	
		int intervalMin = i_iTime %3600;	
		intervalMin =  intervalMin / 60 ;
		System.Text.StringBuilder tempBuilder = new System.Text.StringBuilder();
		tempBuilder.Append(LocaleString.Find("Common.RemainTime"));
		tempBuilder.Append(" ");
		if(intervalHour > 0)
		{
			tempBuilder.Append(intervalHour.ToString());
			tempBuilder.Append(LocaleString.Find("Common.Hour"));
			tempBuilder.Append(" ");
		}
		if(intervalMin > 0)
		{
			tempBuilder.Append(intervalMin.ToString());
			tempBuilder.Append(LocaleString.Find("Common.Minute"));
		}
		
		return tempBuilder.ToString();
	}
	
	void OnPress_Button_Reward()
	{
		// When the touch blocker cannot be locked, the press is ignored; this class never releases
		// the lock.
		if( !UITouchBlocker.TryLock() ) return;
		
		// The collider is turned off to block repeat presses until UpdateInfo turns it back on.
		button_reward.GetComponent<BoxCollider>().enabled = false ;
		StartCoroutine(Cooroutine_Onpress_Button_Reward()  );
	}
	
	IEnumerator Cooroutine_Onpress_Button_Reward()
	{
		// questInfo is null when no quest was found for the index.
		if( questInfo == null ) yield break;
	
		if(questInfo.Type == Record_Quest_Info.eType.illust)
		{
			// Illustration quests open the view panel for this index instead of sending a request.
			PanelRoot.Show<UIPanel_IllustView>().QuestIndex = questIndex;	
		}
		else
		{
			// The completion request runs on the root coroutine runner and this coroutine waits
			// for it; when no reward is enabled, nothing happens.
			if( questInfo.IsEnableReward )
				yield return RootScript.StartRootCoroutine( QuestManager.instance.Coroutine_RequestQuestProgressComplete(questInfo.Index) );	
		}
		yield break;
	}
}
