using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// A fresh account signs in and reaches the lobby; there, as the typed clicks take it, the
	/// bottom menu's Start opens the world map, the stage's flag opens its stage panel, and that
	/// panel's Start sends the round start and loads the scene "Level".
	/// </summary>
	static void StartStage(int stageIndex, Action inLobby = null)
	{
		LobbyTests.ToLobby();
		if (inLobby != null) inLobby();
		Click("UIPanel_BottomMenu/Button_Start", () => GameObject.Find("Stage_" + stageIndex) != null);
		Click("Stage_" + stageIndex, () => PanelRoot.Contains<UIPanel_StageInfo>());
		// The panel's own Start, or, in the auto battle layout (the account's tutorial over), that layout's.
		Click(PanelRoot.Get<UIPanel_StageInfo>().autoBattle.activeSelf ? "Panel_StageInfo(Clone)/autoBattle/Button_Start" : "Panel_StageInfo(Clone)/Button_Start", () => Application.loadedLevelName == "Level");
		Run(() => Level.instance != null && Level.instance.state == Level.eState.InLevel, 60);
	}

	/// <summary>Clicks the object, again each second while a touch lock drops the click, until the condition holds.</summary>
	static void Click(string name, Func<bool> until)
	{
		DateTime next = DateTime.Now;
		Run(() =>
		{
			if (DateTime.Now > next && GameObject.Find(name) != null) { Commands.Execute("click " + name); next = DateTime.Now.AddSeconds(1); }
			return until();
		}, 30);
	}

	/// <summary>Runs frames until the condition holds, at most the given real seconds (the servers answer in real time).</summary>
	static void Run(Func<bool> until, float seconds)
	{
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		while (!until() && clock.Elapsed.TotalSeconds < seconds)
		{
			Commands.Run();
			EngineHost.RunFrame(Program.FrameTime);
			System.Threading.Thread.Sleep(1);
		}
		Assert.True(until(), "not reached in " + seconds + " s; scene " + Application.loadedLevelName + Describe());
	}

	static string Describe()
	{
		SceneState_Level s = SceneState_Level.instance;
		if (s == null) return "";
		return string.Format(" done {0} start {1} level {2} state {3} player {4} panels {5}{6}{7}{8}", s.isDone, s.isLevelStart, Level.instance, Level.instance == null ? "" : Level.instance.state.ToString(),
			AvatarManager.instance.avatarPlayer + " party " + string.Join(",", Array.ConvertAll(StartLevel_Info.partyList, p => p == null ? "-" : p.recordHeroInfo.Index.ToString())) + " " + Player_Info.instance.CurrentPartyList.Count + " " + Player_Info.instance.HeroList.Count, s.mainPanel.playerPanel.isStarted, s.mainPanel.skillPanel.isStarted, s.mainPanel.battlePanel.isStarted, s.isProgressEnd);
	}

	static Avatar Enemy()
	{
		foreach (Avatar avatar in UnityEngine.Object.FindObjectsOfType<Avatar>())
			if (avatar is Avatar_Unit && avatar.Group != AvatarManager.instance.avatarPlayer.Group && !avatar.formula.isDead && avatar.enabled)
				return avatar;
		return null;
	}

	/// <summary>The stage's first effect of a shipped skill: skill index, action, effect.</summary>
	static Effect_Info Effect(int skill, int effect)
	{
		Record_Skill_Info info = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", skill);
		return info.ActionList[0].EffectList[effect];
	}

	[Fact]
	public void NormalStageEndsInClearWithReward()
	{
		// A spare hero as the party's first supporter: the battle has its button.
		HeroInfo supporter = null;
		StartStage(1, () => LobbyTests.Run(Player_Info.instance.Coroutine_InsertPartyList(Player_Info.instance.CurrentPartyGroup, Player_Info.ePartySlot.eSupporters_1, supporter = Player_Info.instance.HeroList.Values.First(h => !h.used))));
		Assert.IsType<Level_Annihilation>(Level.instance);
		Assert.NotNull(AvatarManager.instance.avatarPlayer);
		Run(() => UnityEngine.Object.FindObjectsOfType<UIButton_Level_DeckHero>().Any(b => b.gameObject.activeInHierarchy && b.playHeroInfo.char_no == supporter.char_no), 10);
		uint goldBefore = Player_Info.instance.Gold;
		// The start took the stage's stamina (Table_Level_Info's UseStamina) from a new account's full board.
		PlayCoin stamina = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
		int left = stamina.Max - (int)StartLevel_Info.recordStageInfo.UseStamina;
		Assert.Equal(left, stamina.Current);
		// Auto battle: the battle panel's button, as the player taps it.
		Commands.Add("click autoBattleButton");
		Level.eResult result = Level.eResult.Doing;
		Run(() =>
		{
			if (Level.instance != null && Level.instance.result != Level.eResult.Doing)
				result = Level.instance.result;
			return PanelRoot.Contains<UIPanel_Level_Reward>() || Application.loadedLevelName == "Character_select";
		}, 120);
		Assert.Equal(Level.eResult.Success, result);
		// The reward reply (one gold reward, of the stage's drop bag in Table_DropBag) is in, after the round end and the heroes' exp.
		Candidate_RewardItem reward = Reward_Info.instance.RewardItemList.Values.First();
		Drop_Info drop = ((Record_DropBag)GameKernel.GameDatabase.FindRecord("Table_DropBag", (int)StartLevel_Info.recordStageInfo.DropBagIndex)).DropInfoList[0];
		Assert.Equal(Candidate_RewardItem.eRewardType.Gold, reward.type);
		Assert.InRange(reward.value, (int)drop.QuantityMin, (int)drop.QuantityMax - 1);
		Assert.True(Player_Info.instance.Gold > goldBefore);
		// A re-roll for gems (the reward panel's ReDice): 5 gems taken, another card's gold paid.
		uint gems = Player_Info.instance.Gem, gold = Player_Info.instance.Gold;
		LobbyTests.Run(PanelRoot.Get<UIPanel_Level_Reward>().Coroutine_RequestRoundReward());
		Assert.Equal(gems - 5, Player_Info.instance.Gem);
		Assert.Equal(gold + (uint)Reward_Info.instance.RewardItemList.Values.Single().value, Player_Info.instance.Gold);
		// The play board read again keeps the stamina taken (the seconds since, not a day).
		LobbyTests.Run(Player_Info.instance.Coroutine_ReadGamePlayBoard());
		Assert.Equal(left, stamina.Current);
	}

	/// <summary>
	/// The repeat battle (Table_Console_Value's consecutivelyBattle): the stage panel's Auto_ButtonStart asks for the stage's
	/// AutoCost, and from the confirm on the stage is played again by itself, each round started, ended and rewarded as a
	/// single round, until the player stops it.
	/// </summary>
	[Fact]
	public void RepeatBattlePlaysRoundsUntilStopped()
	{
		LobbyTests.ToLobby();
		Click("UIPanel_BottomMenu/Button_Start", () => GameObject.Find("Stage_1") != null);
		Click("Stage_1", () => GameObject.Find("Panel_StageInfo(Clone)/autoBattle/Auto_ButtonStart") != null);
		Stage_Info stage = WorldMapManager.instance.FindRecordStageInfo(1);
		Click("Auto_ButtonStart", () => PanelRoot.Contains<UIPanel_Message_YesNo>());
		Assert.Equal(string.Format(LocaleString.Find("Lobby.AutoGameStart_Check"), stage.AutoCost.Value), PanelRoot.Get<UIPanel_Message_YesNo>().Label_messageTxt.text);
		Click("Panel_Message_YesNo(Clone)/Yes", () => GameOption.enableAutoGame);
		PlayCoin stamina = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
		long game = 0;
		for (int round = 1; round <= 2; ++round)
		{
			uint gold = Player_Info.instance.Gold;
			int left = stamina.Current;
			// The round starts by itself: the stage's stamina and its AutoCost gold taken.
			Run(() => Application.loadedLevelName == "Level" && StartLevel_Info.gameNo != game, 60);
			game = StartLevel_Info.gameNo;
			Assert.Equal(gold - (uint)stage.AutoCost.Value, Player_Info.instance.Gold);
			Assert.Equal(left - (int)stage.UseStamina, stamina.Current);
			gold = Player_Info.instance.Gold;
			// It ends in a clear and one reward card picked by itself: the round's take and that card's gold paid, once.
			Run(() => PanelRoot.Contains<UIPanel_Level_Reward>() && Reward_Info.instance.RewardItemList.Count > 0, 120);
			Assert.Equal(Level.eResult.Success, Level.instance.result);
			Candidate_RewardItem reward = Reward_Info.instance.RewardItemList.Values.First();
			Assert.Equal(Candidate_RewardItem.eRewardType.Gold, reward.type);
			Assert.Equal(gold + (uint)EndLevel_Info.takeGold + (uint)reward.value, Player_Info.instance.Gold);
		}
		// The auto battle message's Release stops it: the round's reward panel waits for the player's pick.
		Click("Panel_Message_AutoBattle(Clone)/Release", () => !GameOption.enableAutoGame);
		Run(() => PanelRoot.Contains<UIPanel_Message_Notice_Top>(), 5);
	}

	[Fact]
	public void DamageFormulaCriticalResistImmune()
	{
		StartStage(1);
		Run(() => Enemy() != null, 60);
		Avatar caster = AvatarManager.instance.avatarPlayer;
		Avatar target = Enemy();
		// Knight's combo attack: attackpower x1 against hp_attackdefensivepower.
		Effect_Info attack = Effect(11, 0);
		Formula_Status source = caster.formula.currentStatus, dest = target.formula.currentStatus;
		// The plain hit as the statuses stand now (a frame of the running fight may buff either side).
		Func<float> plainHit = () =>
		{
			float power = source.attackPower, defence = dest.attackDefensivePower;
			return -power * power / (power + defence);
		};
		float plain = plainHit();

		// Critical: every hit critical, amplified by the caster's critical rate.
		caster.formula.formulaValue.criticalAdd += 1000;
		int hp = dest.hp;
		target.formula.CreateFormula_Effect(attack, 0, caster);
		float expected = plain * (1f - dest.GetResistRate(source.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type)) * source.criticalAmpRate;
		Assert.Equal((int)expected, dest.hp - hp);
		// No critical from here on (the caster's own rate may roll one).
		caster.formula.formulaValue.criticalAdd -= 2000;

		// Resist: half of the fire damage more is resisted. (A frame first: an active effect still
		// in the target's list takes no second hit of the same index.)
		EngineHost.RunFrame(Program.FrameTime);
		target.formula.formulaValue.AddResistRateAdd(Hero_Formula_Info.eType.Fire, 0.5f);
		float resist = dest.GetResistRate(Hero_Formula_Info.eType.Fire);
		Assert.True(resist > 0f);
		hp = dest.hp;
		plain = plainHit();
		target.formula.CreateFormula_Effect(attack, 0, caster);
		Assert.Equal((int)(plain * (1f - resist)), dest.hp - hp);

		// Immune: a physical immunity takes the hit to nothing.
		Effect_Info immune = Effect(13, 1);
		target.formula.CreateFormula_Effect(immune, 0, target);
		EngineHost.RunFrame(Program.FrameTime);
		hp = dest.hp;
		target.formula.CreateFormula_Effect(attack, 0, caster);
		Assert.Equal(hp, dest.hp);
	}

	[Fact]
	public void StunStopsActionsForItsLifetime()
	{
		StartStage(1);
		Run(() => Enemy() != null && Enemy().stateCurrent.ToString() != "Idle", 60);
		Avatar target = Enemy();
		// Knight's first hero skill stuns its target (no resist on the goblin: the full lifetime).
		Effect_Info stun = Effect(12, 1);
		target.formula.CreateFormula_Effect(stun, 0, AvatarManager.instance.avatarPlayer);
		float start = Time.time;
		while (Time.time - start < stun.LifeTime - 0.1f)
		{
			Assert.Equal("stun", target.stateCurrent.ToString());
			EngineHost.RunFrame(Program.FrameTime);
		}
		Run(() => target.stateCurrent.ToString() != "stun", 5);
		Assert.True(Time.time - start >= stun.LifeTime - 0.1f);
	}

	/// <summary>The target's resistance to the caster's type cuts a stun or silence once; a self-cast silence keeps its full life time.</summary>
	[Fact]
	public void StunAndSilenceAreResistedOnce()
	{
		StartStage(1);
		Run(() => Enemy() != null, 60);
		Avatar caster = AvatarManager.instance.avatarPlayer, target = Enemy();
		Hero_Formula_Info.eType type = caster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		target.formula.formulaValue.AddResistRateAdd(type, 0.5f);
		EngineHost.RunFrame(Program.FrameTime);
		float resist = target.formula.currentStatus.GetResistRate(type);
		Assert.InRange(resist, 0.01f, 0.99f);
		Func<Formula_Effect> last = () => { var list = new System.Collections.Generic.List<Formula_Effect>(); target.formula.GetUIFormulaEffectDatas(list); return list.Last(); };

		// Knight's stun.
		Effect_Info stun = Effect(12, 1);
		target.formula.CreateFormula_Effect(stun, 0, caster);
		Assert.Equal(stun.LifeTime * (1f - resist), last().lifeTime, 3);

		// A silence of the same length, from the caster and then from the target itself.
		Effect_Info silence = new Effect_Info { Type = Effect_Info.eType.silence };
		typeof(Effect_Info).GetField("LifeTime").SetValue(silence, stun.LifeTime);
		target.formula.CreateFormula_Effect(silence, 0, caster);
		Assert.Equal(stun.LifeTime * (1f - resist), last().lifeTime, 3);
		target.formula.CreateFormula_Effect(silence, 0, target);
		Assert.Equal(stun.LifeTime, last().lifeTime, 3);
	}

	[Fact]
	public void StageFailsWhenThePartyDies()
	{
		StartStage(1);
		ShopTests.TakeGemMail();
		uint gems = Player_Info.instance.Gem;
		foreach (Formula_Status status in AvatarManager.instance.avatarPlayer.formula.statuses)
			status.hp = 0;
		Level.eResult result = Level.eResult.Doing;
		Run(() =>
		{
			if (Level.instance != null && Level.instance.result != Level.eResult.Doing)
				result = Level.instance.result;
			return result != Level.eResult.Doing;
		}, 30);
		Assert.Equal(Level.eResult.Fail, result);
		// The revival for gems that the defeat offers: the price (Table_Console_Value's ResurrectionCost_M, 5) taken from the account.
		Run(() => PanelRoot.Contains<UIPanel_Level_Resurrection>(), 30);
		UITouchBlocker.Unlock();
		PanelRoot.Get<UIPanel_Level_Resurrection>().SendMessage("OnClick_Button_Resurrection");
		Run(() => Player_Info.instance.Gem != gems, 10);
		Assert.Equal(gems - 5, Player_Info.instance.Gem);
	}
}
