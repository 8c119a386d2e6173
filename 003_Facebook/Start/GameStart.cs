// The game's start: what the Unity player does when it opens the game. It registers each scene's
// root scripts (scenes are not written), points the game at its server through a setting, loads the
// first scene "logo" and runs the player loop on commands typed on standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class GameStart
{
	/// <summary>
	/// The scene table: each scene's objects ("Root/Child" under a root listed before it), named as the
	/// game's code finds them, the game scripts they carry, and the fields that point at other objects.
	/// </summary>
	public static void RegisterScenes()
	{
		UnityPlayer.RegisterScene("logo", [
			new SceneObject("TotalLogo", typeof(TotalLogo)),
			new SceneObject("TotalLogo/loadingBar", typeof(LoadingBar)),
			new SceneObject("ResourceLoader", typeof(ResourceLoader)),
			// the update dialog, opened only when the server's version is newer
			new SceneObject("ResourceLoader/versonTishi") { Inactive = true },
			new SceneObject("LogoLogic", typeof(LogoLogic)) { Disabled = true },
			new SceneObject("PartSkinLoader", typeof(PartSkinLoader))]);
		UnityPlayer.RegisterScene("load", [new SceneObject("Load", typeof(Load)), new SceneObject("Load/loadingBar", typeof(LoadingBar))]);
		UnityPlayer.RegisterScene("startGame2", new SceneObject("StartLogic", typeof(StartLogic)));
		foreach (string home in new[] { "home", "homeNoon", "homeNight" })
			UnityPlayer.RegisterScene(home, [
				new SceneObject("myHome", typeof(Home)) { Links = { ["homeLogic"] = "homeMain2D", ["uiCamero"] = "Home3D/camero" } },
				.. Entries("myHome/newList", 10),
				.. Entries("myHome/changeLabelList", 3),
				new SceneObject("myHome/rankShow", typeof(ShowDhRank)),
				new SceneObject("myHome/rankShow/leagueNum", typeof(UILabel), typeof(TweenScale)),
				new SceneObject("myHome/taskTishi", typeof(TweenScale)),
				.. Entries("myHome/taskLabelList", 2),
				.. Entries("myHome/taskBgList", 3),
				// the new robot's banner, the robot bar, the level-up burst and the level tip, each opened by code
				new SceneObject("myHome/newRobotCont", typeof(UISprite)) { Inactive = true },
				new SceneObject("myHome/down") { Inactive = true },
				new SceneObject("myHome/down/tween", typeof(TweenPosition), typeof(TweenPosition)),
				// the bar's third slide takes it out, and its end closes the bar
				new SceneObject("myHome/down/tween", typeof(TweenPosition)) { Disabled = true, Values = { ["eventReceiver#3"] = "myHome", ["callWhenFinished#3"] = "showDownIcon3" } },
				// the burst's first grow's end plays the second, whose end closes it
				new SceneObject("myHome/light", typeof(TweenScale), typeof(TweenScale)) { Inactive = true, Disabled = true,
					Values = { ["eventReceiver#1"] = "myHome", ["callWhenFinished#1"] = "startlight2", ["eventReceiver#2"] = "myHome", ["callWhenFinished#2"] = "lightEnd" } },
				new SceneObject("myHome/levelHomeTishi") { Inactive = true },
				// the level-up banner: levelDH opens it only while it is closed, and the end of its stretch (sclayXDHEnd) closes it
				new SceneObject("myHome/updateLevel", typeof(UISprite)) { Inactive = true },
				// the daily jobs' red dot, a sprite initTips sizes when a reward waits
				new SceneObject("myHome/missionTip", typeof(UISprite)),
				.. Entries("myHome/timeCueList", 3, typeof(TimeCue), typeof(TweenScale)),
				.. Entries("myHome/wearCueList", 3, typeof(WearCue)),
				new SceneObject("homeMain2D", typeof(HomeLogic)) { Links = { ["Home"] = "myHome" } },
				.. Base3D(),
				.. Entries("Home3D/handDhList", 2),
				// the robot's repair-done effect, found by its name, shown when a repair is paid off
				new SceneObject("Home3D/playerPrefab/effectBase"),
				new SceneObject("Home3D/playerPrefab/effectBase/shengji") { Inactive = true },
				.. Entries("Home3D/vTai", 5),
				.. Entries("Home3D/vacancyPosion", 5),
				// the new robot's frames: UpRobotTeacherEvent opens its slot's frame, the talk's end lights both its parts
				// (openTx), closeShowTx closes the frames
				.. Closed(Entries("Home3D/showDhList", 5, typeof(RobotShowDh))),
				.. Enumerable.Range(0, 5).SelectMany(i => new[] { "p1", "p2" }.Select(p => new SceneObject("Home3D/showDhList/" + i + "/" + p) { Inactive = true })),
				new SceneObject("repairMan", typeof(RepairManager)),
				.. Fade("bjScreenPanel"),
				new SceneObject("HomeTotalLogic", typeof(HomeTotalLogic))]);
		UnityPlayer.RegisterScene("radar", [
			new SceneObject("RadarManage", typeof(RadarManage)),
			// the sweep line, opened with its fade switched on when the search starts, and the found rival's mark
			new SceneObject("RadarManage/loadLine", typeof(TweenAlpha)) { Inactive = true, Disabled = true },
			new SceneObject("RadarManage/redParticle") { Inactive = true }]);
		foreach (string other in new[] { "otherPlayer", "otherPlayerNoon", "otherPlayerNight" })
			UnityPlayer.RegisterScene(other, [
				new SceneObject("OtherPlayer", typeof(OtherPlayer)) { Links = { ["weaponBuffTipLabels"] = string.Join(", ", Enumerable.Range(0, 3).Select(i => "OtherPlayer/weaponBuffTips/" + i + "/label")),
					["sameNameBuffTipLabel"] = "OtherPlayer/sameNameBuffTip/label", ["sameQualityBuffTipLabel"] = "OtherPlayer/sameQualityBuffTip/label" } },
				new SceneObject("OtherPlayer/invUI", typeof(IniveUI)) { Inactive = true },
				new SceneObject("OtherPlayer/tweenObj", typeof(AnimUILogic), typeof(TweenScale), typeof(TweenScale)),
				.. Entries("OtherPlayer/expNumList", 3),
				.. Entries("OtherPlayer/robotIconList", 3),
				.. Entries("OtherPlayer/robotNumList", 3),
				.. Entries("OtherPlayer/contList", 4),
				.. Entries("OtherPlayer/qualityList", 5, typeof(UISprite), typeof(pIconUI)),
				.. Entries("OtherPlayer/weaponBuffBtns", 3),
				.. Entries("OtherPlayer/weaponBuffs", 3),
				// the buff tips, each opened by its button (it grows in and closes after 3 seconds), each with its text in it
				.. Closed(Entries("OtherPlayer/weaponBuffTips", 3)),
				.. new[] { "sameNameBuffTip", "sameQualityBuffTip" }.Select(tip => new SceneObject("OtherPlayer/" + tip) { Inactive = true }),
				.. Each("OtherPlayer/weaponBuffTips", 3, "label", typeof(UILabel)),
				.. new[] { "sameNameBuffTip", "sameQualityBuffTip" }.Select(tip => new SceneObject("OtherPlayer/" + tip + "/label", typeof(UILabel))),
				.. Entries("OtherPlayer/rightLabel", 5),
				.. Entries("OtherPlayer/bergSprits", 8),
				.. Entries("OtherPlayer/bergLabels", 8),
				.. Base3D(),
				.. Fade("bjScreenPanel")]);
		UnityPlayer.RegisterScene("assemble", [
			.. Fade("bjScreenPanel"),
			new SceneObject("Logic", typeof(Logic)) { Links = { ["bjNext"] = "bjNextRobot", ["dragDH"] = "Logic/teachDH/dragDH", ["dragUpDH"] = "Logic/teachDH/dragUpDH" } },
			// the tutorial's drag hints, each slid to the model by its TweenPosition: they sit in the tutorial layer with its
			// hand (init closes it, OpenTeach opens it, the end of a step closes it with the hint the step opened)
			new SceneObject("Logic/teachDH"),
			.. Children("Logic/teachDH", typeof(TweenPosition), "dragDH", "dragUpDH"),
			// the next robot's fade: out before the switch, in once the new robot's parts are on (found by name)
			.. Fade("bjNextRobot", "Logic", "nextRobotLogic"),
			new SceneObject("UI", typeof(UIRoot)),
			new SceneObject("UI/Camera", typeof(Camera), typeof(UICamera)),
			// a part or colour dropped on the robot goes to the icon view (its target, set by Logic) and on to Logic.dragLogic
			new SceneObject("defalut", typeof(GameAvatarActor), typeof(MyDragDropSurface), typeof(AnimPlayer), typeof(Animation)) { Values = { ["functionName"] = "myDragLogic", ["objectName"] = "defalut" } }]);
		UnityPlayer.RegisterScene("storage", [
			new SceneObject("Storage", typeof(Storage)) { Links = { ["moneyLabel"] = "Storage/moneyDialog/moneyLabel", ["timeLabel"] = "Storage/rentMessage/timeLabel",
				["cancelRendRmbLabel"] = "Storage/rentMessage/cancelRendRmbLabel", ["moneyToGetLabel"] = "Storage/moneyMessage/moneyToGetLabel",
				["rentOvertimeLabel"] = "Storage/rentOverMessage/rentOvertimeLabel", ["rentOverTitleLabel"] = "Storage/rentOverMessage/rentOverTitleLabel", ["rentOverRmb"] = "Storage/rentOverMessage/rentOverRmb" } },
			new SceneObject("Storage/moneyNum", typeof(UILabel), typeof(LabelNumAdd)),
			.. Flight("Storage/getMoneyDh"),
			// the rent price, the rental's countdown and cancel price, the earnings, and the early payout's wait and price
			new SceneObject("Storage/moneyDialog"),
			new SceneObject("Storage/moneyDialog/moneyLabel", typeof(UILabel)),
			new SceneObject("Storage/rentMessage"),
			.. Children("Storage/rentMessage", typeof(UILabel), "timeLabel", "cancelRendRmbLabel"),
			new SceneObject("Storage/moneyMessage"),
			new SceneObject("Storage/moneyMessage/moneyToGetLabel", typeof(UILabel)),
			new SceneObject("Storage/rentOverMessage"),
			.. Children("Storage/rentOverMessage", typeof(UILabel), "rentOvertimeLabel", "rentOverTitleLabel", "rentOverRmb"),
			// the rows' scroll panel: it slides to a robot whose earnings wait, clipping as it moves
			new SceneObject("Storage/itemPanel", typeof(UIPanel), typeof(UIDraggablePanel)),
			new SceneObject("Storage/itemPrefab", typeof(RobotItemStorage)),
			.. Entries("Storage/itemPrefab/partsIcons", 5),
			.. Entries("Storage/fractionrLabels", 3),
			// the chosen robot's shard icon, copied once per shard with its picture and level
			new SceneObject("Storage/bergPrefab", typeof(StorageBergUI)),
			.. Fade("bjScreenPanel"),
			new SceneObject("StorageAD", typeof(StorageAD))]);
		Scene("let", typeof(LetLogic));
		UnityPlayer.RegisterScene("gameguild", [
			// the war result list hides itself in its Start, so it starts before GuildRoot.Start closes it
			new SceneObject("UnionWarResultPanel", typeof(WarResultList)),
			new SceneObject("UnionWarResultPanel/itemPrefab", typeof(WarResultItem)) { Inactive = true },
			new SceneObject("UnionWarResultPanel/itemRoot", typeof(UIGrid)),
			.. StatusList("UnionWarResultPanel/warStatusListPrefab"),
			new SceneObject("guild", typeof(GuildRoot)) { Links = { ["WorldGuildObj"] = "WorldPanel", ["MyGuildObj"] = "MyGuildPanel", ["tgUI"] = "guild/CommonObj/tgUI",
				["tjButton"] = "guild/CommonObj/tjButton", ["wz1"] = "guild/CommonObj/tjButton/wz1", ["wz2"] = "guild/CommonObj/tjButton/wz2", ["time"] = "guild/CommonObj/tjButton/time" } },
			new SceneObject("guild/CommonObj", typeof(CommonGuildManage)),
			// the advert button, shown by isTjOpen only as the common view opens (the world and my-union views close that
			// view), with its words: wz1, or wz2 and the time left (for a low rank only the button closes)
			new SceneObject("guild/CommonObj/tjButton"),
			.. new[] { "wz1", "wz2", "time" }.Select(label => new SceneObject("guild/CommonObj/tjButton/" + label, typeof(UILabel))),
			// the union's advert (OpenTg opens it)
			new SceneObject("guild/CommonObj/tgUI", typeof(TgUI)) { Inactive = true },
			new SceneObject("guild/CommonObj/tgUI/inputLabel", typeof(UILabel), typeof(UIInput)),
			new SceneObject("guild/GetReceivedPanel", typeof(WarGetReceived)) { Inactive = true },
			// the area picker: areas 0-13 and the world, 14 (MyGuildManage.AreaNum)
			.. Entries("guild/areaObj", 15, typeof(LangUi)),
			new SceneObject("guild/areaObj") { Inactive = true },
			new SceneObject("WorldPanel", typeof(WorldGuildManage)) { Links = { ["gRoot"] = "guild", ["areaObject"] = "guild/areaObj",
				["selectList"] = string.Join(", ", Enumerable.Range(0, 15).Select(i => "guild/areaObj/" + i + "/select")),
				["needCupLabel"] = "WorldPanel/searchTopObj/needCupLabel", ["needLevelLabel"] = "WorldPanel/searchTopObj/needLevelLabel",
				["areaSetLabel"] = "WorldPanel/searchTopObj/areaSetLabel", ["setNeedCupLabel"] = "WorldPanel/setObj/setNeedCupLabel",
				["setNeedLevelLabel"] = "WorldPanel/setObj/setNeedLevelLabel", ["setAreaSetLabel"] = "WorldPanel/setObj/setAreaSetLabel",
				["rmbTishiMoneyLabel"] = "WorldPanel/rmbTishi/rmbTishiMoneyLabel", ["rmbTishirmbLabel"] = "WorldPanel/rmbTishi/rmbTishirmbLabel" } },
			// the search text, the new union's name and its advert: typed into their input, read from the label
			.. new[] { "searchLabel", "setGuildInputText", "setUnionNotice" }.Select(input => new SceneObject("WorldPanel/" + input, typeof(UILabel), typeof(UIInput))),
			new SceneObject("WorldPanel/guildGridObj", typeof(UIGrid)),
			// the search settings and the prompt to pay the new union's missing money in gems, opened by their buttons
			.. new[] { "searchTopObj", "rmbTishi" }.Select(tip => new SceneObject("WorldPanel/" + tip) { Inactive = true }),
			// the labels each of these panels shows, written only while or as it opens: the search settings' and the
			// create panel's requirements (Update, while searchTopObj / setObj is open) and the gem prompt's two sums
			new SceneObject("WorldPanel/setObj"),
			.. new[] { "searchTopObj/needCupLabel", "searchTopObj/needLevelLabel", "searchTopObj/areaSetLabel", "setObj/setNeedCupLabel",
				"setObj/setNeedLevelLabel", "setObj/setAreaSetLabel", "rmbTishi/rmbTishiMoneyLabel", "rmbTishi/rmbTishirmbLabel" }
				.Select(label => new SceneObject("WorldPanel/" + label, typeof(UILabel))),
			// the wait overlays, each opened while a request is out and closed by its answer (the advert's wait closes the advert)
			.. new[] { "guild/syncLoadObj", "guild/CommonObj/tgUI/waitObj", "WorldPanel/viewSyncObj", "WorldPanel/setSyncLoading" }.Select(wait => new SceneObject(wait) { Inactive = true }),
			// each area row's code, the string MyGuildManage.AreaNum turns into the row's number ("-1" the world, as
			// WorldGuildManage starts), and its mark, entry i of selectList (setMyLanage closes them all, then the row opens
			// its own); the marks sit in the rows, as the picker shows them from my union too, where WorldPanel is closed.
			// Each row's label shows the area's name, the key MyGuildManage.ShowArea gives for its code
			.. new[] { "Chinese", "English", "French", "German", "Spanish", "Italian", "Russian", "Vietnamese", "Arabic", "Dutch", "Portuguese", "Japanese", "Korean", "Thai", "-1" }
				.Zip(new[] { "Lzh", "Len", "Lfra", "Lde", "Lspa", "Lit", "Lru", "LVit", "Lara", "LDutch", "LPt", "Ljp", "LKo", "LTai", "Lworld" })
				.SelectMany((area, i) => (SceneObject[])[new SceneObject("guild/areaObj/" + i) { Values = { ["setTo"] = area.First, ["select"] = "guild/areaObj/" + i + "/select" } },
					new SceneObject("guild/areaObj/" + i + "/select"),
					new SceneObject("guild/areaObj/" + i + "/label", typeof(UILabel), typeof(UILocalize)) { Values = { ["key"] = area.Second } }]),
			new SceneObject("WorldPanel/guildCont", typeof(GuildCont)) { Inactive = true, Links = { ["worldGuild"] = "WorldPanel", ["peoplesGrid"] = "WorldPanel/guildCont/peopleGridObj" } },
			new SceneObject("WorldPanel/guildCont/peopleGridObj", typeof(UIGrid)),
			new SceneObject("WorldPanel/invNotice", typeof(InvNoticeUI)) { Inactive = true },
			new SceneObject("WorldPanel/invNotice/bj", typeof(AnimUILogic), typeof(TweenScale), typeof(TweenScale)),
			new SceneObject("WorldPanel/invNotice/gridObject", typeof(UIGrid)),
			new SceneObject("WorldPanel/invNotice/noticeRecord", typeof(InvRecord)) { Inactive = true, Links = { ["noticeObject"] = "WorldPanel/invNotice" } },
			new SceneObject("WorldPanel/invNotice/contObject", typeof(InvCont)) { Inactive = true, Links = { ["noticObject"] = "WorldPanel/invNotice" } },
			new SceneObject("WorldPanel/invNotice/contObject/bjObject", typeof(AnimUILogic), typeof(TweenScale), typeof(TweenScale)),
			new SceneObject("MyGuildPanel", typeof(MyGuildManage)) { Links = { ["guildRoot"] = "guild", ["world"] = "WorldPanel", ["areaObject"] = "guild/areaObj",
				["editNoticeInput"] = "MyGuildPanel/editNoticeObj/editNoticeInput", ["editNoticeInputText"] = "MyGuildPanel/editNoticeObj/editNoticeInputText",
				["setNeedCup"] = "MyGuildPanel/editGuildNeedObj/setNeedCup", ["setNeedLevel"] = "MyGuildPanel/editGuildNeedObj/setNeedLevel",
				["setArea"] = "MyGuildPanel/editGuildNeedObj/setArea" } },
			new SceneObject("MyGuildPanel/peopleGridObj", typeof(UIGrid)),
			// the leave prompts, the kick prompt and the notice and entry settings editors, opened by their buttons
			.. new[] { "exitGuildTip1", "exitGuildTip2", "shotPeopleTipObj", "editNoticeObj", "editGuildNeedObj" }.Select(tip => new SceneObject("MyGuildPanel/" + tip) { Inactive = true }),
			// the notice editor's input (editNoticeInput) with its label, which shows what is typed, and the prompt
			// EditGuildNotice writes as it opens the editor
			new SceneObject("MyGuildPanel/editNoticeObj/editNoticeInput", typeof(UIInput)),
			new SceneObject("MyGuildPanel/editNoticeObj/editNoticeInput/label", typeof(UILabel)),
			new SceneObject("MyGuildPanel/editNoticeObj/editNoticeInputText", typeof(UILabel)),
			// the entry settings editor's figures, written by Update only while it is open
			.. new[] { "setNeedCup", "setNeedLevel", "setArea" }.Select(label => new SceneObject("MyGuildPanel/editGuildNeedObj/" + label, typeof(UILabel))),
			new SceneObject("MyGuildPanel/isSelectUI", typeof(IsChangeUI)) { Inactive = true }]);
		UnityPlayer.RegisterScene("gameactivity", [
			new SceneObject("GameActivityRoot", typeof(GameActivityRoot)),
			// the activity cards are copied beside their template, into the grid initDragPanel lays out
			new SceneObject("GameActivityRoot/GameActivityUI", typeof(GameActivityUI)) { Links = { ["activityCont"] = "GameActivityRoot/GameActivityUI/dragPanel/grid/activityCont",
				["grid"] = "GameActivityRoot/GameActivityUI/dragPanel/grid" } },
			new SceneObject("GameActivityRoot/GameActivityUI/dragPanel", typeof(UIPanel)),
			new SceneObject("GameActivityRoot/GameActivityUI/dragPanel/grid", typeof(UIGrid)),
			new SceneObject("GameActivityRoot/GameActivityUI/dragPanel/grid/activityCont", typeof(InitGameActivityCont)) { Inactive = true },
			new SceneObject("GameActivityRoot/ChipsMission", typeof(ChipMissonNew)),
			new SceneObject("GameActivityRoot/ChipsMission/warTishi", typeof(WarActivityUI)) { Inactive = true },
			// the prompt's grow and shrink (AnimUILogic plays them); the shrink's end closes it
			.. Popup("GameActivityRoot/ChipsMission/warTishi/tweenObj", "GameActivityRoot/ChipsMission/warTishi", "end"),
			new SceneObject("GameActivityRoot/CrystalMission", typeof(CrystalManager)),
			// a label for each of the six crystal levels (SetButtonText)
			.. Entries("GameActivityRoot/CrystalMission/levelLabels", 6),
			new SceneObject("GameActivityRoot/CrystalMission/warTishi", typeof(WarActivityUI)) { Inactive = true },
			.. Popup("GameActivityRoot/CrystalMission/warTishi/tweenObj", "GameActivityRoot/CrystalMission/warTishi", "end"),
			new SceneObject("GameActivityRoot/TreasureIsLand", typeof(TreasureLandManager)),
			new SceneObject("GameActivityRoot/TreasureIsLand/warTishi", typeof(WarActivityUI)) { Inactive = true },
			.. Popup("GameActivityRoot/TreasureIsLand/warTishi/tweenObj", "GameActivityRoot/TreasureIsLand/warTishi", "end")]);
		UnityPlayer.RegisterScene("PartRewardGame", [
			.. Fade("bjScreenPanel"),
			new SceneObject("PartsRewardLogic", typeof(PartsRewardLogic)) { Links = { ["reward2D"] = "PartReward2D" } },
			new SceneObject("PartsRewardLogic/reward3D", typeof(PrintConcol)),
			// the camera's move to the chest; its end shows the hand
			new SceneObject("PartsRewardLogic/reward3D/cameroObject", typeof(TweenPosition)) { Disabled = true,
				Values = { ["eventReceiver"] = "PartsRewardLogic/reward3D", ["callWhenFinished"] = "cameroGoDhEnd" } },
			new SceneObject("PartReward2D", typeof(PartRewardUI)),
			// the white flash: the chest's open sends closeWhite, the fade-out's end closes it
			new SceneObject("PartReward2D/white", typeof(TweenAlpha), typeof(TweenAlpha)) { Inactive = true, Disabled = true,
				Values = { ["eventReceiver#2"] = "PartReward2D", ["callWhenFinished#2"] = "closeWhiteEnd" } },
			// the hand pointing at the chest, shown when the camera's move ends
			new SceneObject("PartReward2D/hand") { Inactive = true },
			new SceneObject("PartReward2D/pai", typeof(PaiUI)) { Inactive = true, Links = { ["rewardEnd"] = "PartReward2D/rewardParts/rewardEnd", ["rewardParts"] = "PartReward2D/rewardParts", ["lossTishi"] = "PartReward2D/rewardParts/rewardEnd/lossTishi" } },
			// the next part's white flash: the fade-in's end shows the next part, the fade-out's end closes it
			new SceneObject("PartReward2D/pai/white2", typeof(TweenAlpha), typeof(TweenAlpha)) { Inactive = true, Disabled = true,
				Values = { ["eventReceiver#1"] = "PartReward2D/pai", ["callWhenFinished#1"] = "closeWhite2", ["eventReceiver#2"] = "PartReward2D/pai", ["callWhenFinished#2"] = "closeWhite2End" } },
			new SceneObject("PartReward2D/rewardParts", typeof(RewardParts)) { Inactive = true },
			.. Entries("PartReward2D/rewardParts/headList", 5, typeof(PartsSkinCreator), typeof(SpinParts)),
			// each head's first child, its bubble: RewardEnd counts the part in only past it. It is off, as the part's
			// PartsSkinCreator.delete, which clears the head's active children, leaves it there for the next part
			.. Enumerable.Range(0, 5).Select(i => new SceneObject("PartReward2D/rewardParts/headList/" + i + "/bubble") { Inactive = true }),
			.. Entries("PartReward2D/rewardParts/spriteList", 5),
			new SceneObject("PartReward2D/rewardParts/adUi", typeof(RewardPartsAD)),
			new SceneObject("PartReward2D/rewardParts/tweenO", typeof(TweenScale)),
			// the help page (openHelp opens it)
			new SceneObject("PartReward2D/rewardParts/helpO") { Inactive = true },
			// the robot draw's robot, copied under robotUI
			new SceneObject("PartReward2D/rewardParts/deault", typeof(GameAvatarActor)) { Inactive = true },
			// the end screen waits on the parts the draw builds into RewardParts.headList
			new SceneObject("PartReward2D/rewardParts/rewardEnd", typeof(RewardEnd)) { Inactive = true, Links = { ["partReward2D"] = "PartReward2D", ["payUI"] = "PartReward2D/pai", ["rewardParts"] = "PartReward2D/rewardParts",
				["partsList"] = string.Join(",", Enumerable.Range(0, 5).Select(i => "PartReward2D/rewardParts/headList/" + i)),
				["lossMoneyLabel"] = "PartReward2D/rewardParts/rewardEnd/lossTishi/lossMoneyLabel", ["lossExpLabel"] = "PartReward2D/rewardParts/rewardEnd/lossTishi/lossExpLabel",
				["lossMoodLabel"] = "PartReward2D/rewardParts/rewardEnd/lossTishi/lossMoodLabel", ["lossPartLabel"] = "PartReward2D/rewardParts/rewardEnd/lossTishi/lossPartLabel",
				["lossPartSprite"] = "PartReward2D/rewardParts/rewardEnd/lossTishi/lossPartSprite" } },
			.. Entries("PartReward2D/rewardParts/rewardEnd/startList", 5),
			new SceneObject("PartReward2D/rewardParts/rewardEnd/off", typeof(TweenPosition)),
			new SceneObject("PartReward2D/rewardParts/rewardEnd/partsQutily", typeof(UISprite), typeof(pIconUI)),
			// the sell prompt: the shrink's end closes it
			.. Popup("PartReward2D/rewardParts/rewardEnd/lossTishi", "PartReward2D/rewardParts/rewardEnd", "cancelLossTishClick", closed: true),
			.. Children("PartReward2D/rewardParts/rewardEnd/lossTishi", typeof(UILabel), "lossMoneyLabel", "lossExpLabel", "lossMoodLabel", "lossPartLabel"),
			new SceneObject("PartReward2D/rewardParts/rewardEnd/lossTishi/lossPartSprite", typeof(UISprite)),
			new SceneObject("PartReward2D/rewardParts/rewardEnd/renewObject", typeof(RenewUI)) { Inactive = true },
			// the reroll's wait cover: reNewLogic opens it, and the reroll's reply closes it
			new SceneObject("PartReward2D/rewardParts/rewardEnd/renewObject/wait") { Inactive = true },
			new SceneObject("PartReward2D/rewardParts/rewardEnd/renewObject/partO", typeof(PartsSkinCreator), typeof(TweenScale)),
			new SceneObject("PartReward2D/rewardParts/rewardEnd/renewObject/sp", typeof(UISprite), typeof(TweenPosition))]);
		UnityPlayer.RegisterScene("unionWar", [
			new SceneObject("UnionWarMap", typeof(UnionWarMap)) { Links = { ["warPersonItemPrefab"] = "UnionWarMap/warPersonListPanel/warPersonItemPrefab",
				["lineButtonPrefab"] = "UnionWarMap/prefabs/lineButtonPrefab", ["ownLineButtonRoot"] = "UnionWarMap/ownPanel/ownLineButtonRoot",
				["oppLineButtonRoot"] = "UnionWarMap/oppPanel/oppLineButtonRoot" } },
			// each side's line buttons sit in that side's panel, the only thing SelectOwnPanel switches (a line button
			// opens that line of the side shown, so the other side's buttons must be out of view)
			new SceneObject("UnionWarMap/ownPanel"), new SceneObject("UnionWarMap/ownPanel/ownLineButtonRoot"),
			new SceneObject("UnionWarMap/oppPanel"), new SceneObject("UnionWarMap/oppPanel/oppLineButtonRoot"),
			// the line button template: its copies are never switched on, so it waits out of view under an inactive holder
			new SceneObject("UnionWarMap/prefabs") { Inactive = true },
			new SceneObject("UnionWarMap/prefabs/lineButtonPrefab", typeof(UnionWarLineButton)),
			new SceneObject("UnionWarMap/prefabs/lineButtonPrefab/image", typeof(UISprite), typeof(TweenScale)),
			// a line template per fight background, found by the line's background name
			new SceneObject("UnionWarMap/linePrefabs"),
			.. new[] { "vo", "pvp", "ic", "de", "fo", "st", "pl", "tu" }.SelectMany(bj => (SceneObject[])[
				new SceneObject("UnionWarMap/linePrefabs/" + bj, typeof(UnionWarLine)) { Inactive = true,
					Links = { ["bossPoint"] = "UnionWarMap/linePrefabs/" + bj + "/prefabs/bossPoint", ["playerPoint"] = "UnionWarMap/linePrefabs/" + bj + "/prefabs/playerPoint" } },
				.. Entries("UnionWarMap/linePrefabs/" + bj + "/pointList", 3),
				// its boss and player point templates, each with its own name, rank and background; their copies are
				// never switched on either, so they wait under an inactive holder that the line's copies carry along
				new SceneObject("UnionWarMap/linePrefabs/" + bj + "/prefabs") { Inactive = true },
				.. new[] { "bossPoint", "playerPoint" }.Select(point => new SceneObject("UnionWarMap/linePrefabs/" + bj + "/prefabs/" + point, typeof(UnionWarPoint)))]),
			new SceneObject("UnionWarMap/warPersonListPanel"),
			new SceneObject("UnionWarMap/warPersonListPanel/warPersonItemPrefab", typeof(WarPersonItem)),
			// the wait overlay, opened while a point's or the status's data is asked for
			new SceneObject("UnionWarMap/loading") { Inactive = true },
			new SceneObject("UnionWarMap/bossPanel", typeof(BossPanel)),
			new SceneObject("UnionWarMap/playerPanel", typeof(PlayerPanel)),
			.. Entries("UnionWarMap/playerPanel/rankLabel", 3),
			// the rival's three places, one star each (all three taken ends the tip)
			.. Entries("UnionWarMap/playerPanel/stars", 3),
			.. StatusList("UnionWarMap/warStatusListPrefab")]);
		UnityPlayer.RegisterScene("showRobot", [
			new SceneObject("ShowRobotScene", typeof(ShowRobotScene)),
			new SceneObject("ShowRobotScene/grid", typeof(UIGrid)),
			new SceneObject("ShowRobotScene/grid/itemPrefab", typeof(ShowRobotItem)),
			// a part's icon holder per part type, named as ShowQualityCont reads it
			new SceneObject("ShowRobotScene/iconQuality"),
			.. new[] { "head", "body", "arm", "leg", "weapon" }.Select(part => new SceneObject("ShowRobotScene/iconQuality/" + part))]);
		UnityPlayer.RegisterScene("donateScene", [
			new SceneObject("Logic", typeof(Donate)),
			.. Fade("bjScreenPanel"),
			new SceneObject("Logic/addUI", typeof(AddNumLogic)) { Inactive = true },
			// the blocker and the wait label, opened while a donation is out and closed by its answer
			.. new[] { "Logic/colRect", "Logic/waitLabel" }.Select(wait => new SceneObject(wait) { Inactive = true }),
			new SceneObject("Logic/donateObject", typeof(TweenScale)),
			new SceneObject("Logic/dragObject", typeof(MyDragDropSurface)) { Links = { ["target"] = "Logic" }, Values = { ["functionName"] = "dragLogic", ["objectName"] = "dragObject" } },
			new SceneObject("Logic/addMoneyObject", typeof(DonateAddMoney)) { Inactive = true, Links = { ["logic"] = "Logic" } },
			new SceneObject("Logic/myMood", typeof(DonateMoodUI)) { Inactive = true, Links = { ["logic"] = "Logic", ["label2"] = "Logic/myMood/leftBj/label2" } },
			// the experience gift's left panel with the day's allowance left, written only while init opens the panel
			new SceneObject("Logic/myMood/leftBj"),
			new SceneObject("Logic/myMood/leftBj/label2", typeof(UILabel)),
			.. Entries("Logic/titleList", 5),
			.. Entries("Logic/iconSprite", 3),
			new SceneObject("UI", typeof(UIRoot)),
			new SceneObject("UI/Camera", typeof(Camera), typeof(UICamera))]);
		UnityPlayer.RegisterScene("Berg", [
			.. Fade("bjScreenPanel"),
			new SceneObject("BergUI", typeof(BergUI)) { Links = { ["bjNext"] = "bjNextRobot" } },
			// the next robot's fade: out before the switch, in once the new robot's parts are on (found by name)
			.. Fade("bjNextRobot", "BergUI", "nextRobotLogic"),
			// the stat labels count up when a shard is fitted
			.. new[] { "atkLabel", "defLabel", "hpLabel", "critLable" }.Select(label => new SceneObject("BergUI/" + label, typeof(UILabel), typeof(LabelNumAdd))),
			new SceneObject("BergUI/c1", typeof(UISprite), typeof(TweenAlpha), typeof(TweenAlpha)),
			new SceneObject("BergUI/c2", typeof(UISprite), typeof(TweenAlpha), typeof(TweenAlpha)),
			new SceneObject("BergUI/BergButtonList"),
			// the robot's eight shard slots, each with its index
			.. Enumerable.Range(0, 8).SelectMany<int, SceneObject>(i => [
				new SceneObject("BergUI/BergButtonList/" + i, typeof(Bergbutton)) { Links = { ["c1"] = "BergUI/c1", ["c2"] = "BergUI/c2" }, Values = { ["index"] = i.ToString() } },
				new SceneObject("BergUI/BergButtonList/" + i + "/bergSprite", typeof(UISprite), typeof(TweenScale))]),
			new SceneObject("defalut", typeof(GameAvatarActor), typeof(AnimPlayer), typeof(Animation))]);
		UnityPlayer.RegisterScene("pveMisson", [
			new SceneObject("PveMission", typeof(PveMission)),
			// the white flash of a passed mission: its fade-in's end moves on to the next mission and fades out, whose end closes it
			new SceneObject("PveMission/whiteObject", typeof(TweenAlpha), typeof(TweenAlpha)) { Inactive = true, Disabled = true,
				Values = { ["eventReceiver#1"] = "PveMission", ["callWhenFinished#1"] = "whiteStartEnd", ["eventReceiver#2"] = "PveMission", ["callWhenFinished#2"] = "whiteSEndEnd" } },
			new SceneObject("PveMission/moneyNum", typeof(UILabel), typeof(LabelNumAdd)),
			new SceneObject("PveMission/expNumLabel", typeof(UILabel), typeof(LabelNumAdd)),
			.. Flight("PveMission/getMoneyDh"),
			.. Flight("PveMission/getExpDH"),
			// the bonus tip's fade, played a second after the coins land; its end closes the tip
			new SceneObject("PveMission/ta", typeof(TweenAlpha)) { Disabled = true, Values = { ["eventReceiver"] = "PveMission", ["callWhenFinished"] = "CloseHiddenedTip" } },
			.. Entries("PveMission/missionImagelist", 6, typeof(TweenScale)),
			.. Entries("PveMission/missionButton", 6, typeof(BoxCollider), typeof(UISprite), typeof(MoneyDH)),
			.. Entries("PveMission/moneyButton", 6, typeof(MoneyTishi)),
			// a mission's tip, opened by code: it grows in, and its shrink's end closes it
			.. Entries("PveMission/tishiMission", 6, typeof(TishiMission)),
			.. Enumerable.Range(0, 6).Select(i => new SceneObject("PveMission/tishiMission/" + i, typeof(TweenScale), typeof(TweenScale)) { Inactive = true, Disabled = true,
				Values = { ["eventReceiver#2"] = "PveMission/tishiMission/" + i, ["callWhenFinished#2"] = "end" } }),
			// the money and experience a mission pays out, each shown by code when collected
			.. Closed(Entries("PveMission/moneyLabelList", 6, typeof(UILabel), typeof(moneyLabelUI), typeof(TweenPosition), typeof(TweenAlpha))),
			.. Closed(Entries("PveMission/expLabelList", 6, typeof(UILabel), typeof(moneyLabelUI), typeof(TweenPosition), typeof(TweenAlpha))),
			new SceneObject("PveMission/pointCont", typeof(PointCont)) { Inactive = true, Links = { ["pveMisssion"] = "PveMission" } },
			// each panel's grow and shrink (AnimUILogic plays them); the shrink's end closes it
			.. Popup("PveMission/pointCont/tweenObject", "PveMission/pointCont", "endUI"),
			.. Entries("PveMission/pointCont/levelList", 3),
			.. Entries("PveMission/pointCont/lockList", 3),
			new SceneObject("PveMission/pointCont1", typeof(PointCont1)) { Inactive = true, Links = { ["pveMisssion"] = "PveMission", ["BossCont"] = "PveMission/BossCont" } },
			.. Popup("PveMission/pointCont1/tweenObject", "PveMission/pointCont1", "endUI"),
			.. Entries("PveMission/pointCont1/levelList", 3),
			.. Entries("PveMission/pointCont1/lockList", 3),
			.. Entries("PveMission/pointCont1/headlist", 5, typeof(PartsSkinCreator)),
			.. Entries("PveMission/pointCont1/redioList", 5),
			new SceneObject("PveMission/pointCont1/adUI", typeof(PveMissionAD)),
			// the betting question, which nothing opens
			new SceneObject("PveMission/pointCont1/isLet", typeof(IsLet)) { Inactive = true },
			new SceneObject("PveMission/pointCont1/isLet/tweenObject", typeof(AnimUILogic), typeof(TweenScale), typeof(TweenScale)),
			new SceneObject("PveMission/wearTishi", typeof(WearTishi)) { Inactive = true },
			.. Popup("PveMission/wearTishi/tweenObj", "PveMission/wearTishi", "end"),
			new SceneObject("PveMission/setPvpFieldDialog", typeof(SetPvpFieldDialog)),
			new SceneObject("PveMission/pveDiamondUI", typeof(PveDiamond)),
			new SceneObject("PveMission/pveDiamondUI/buttonPrefab", typeof(PveDiamondButton)),
			new SceneObject("PveMission/BossCont", typeof(BossContUI)) { Inactive = true, Links = { ["pointCont1"] = "PveMission/pointCont1" } },
			.. Popup("PveMission/BossCont/tweenObject", "PveMission/BossCont", "endUI"),
			.. Fade("bjScreenPanel")]);
		UnityPlayer.RegisterScene("eggWar", [
			.. Fade("bjScreenPanel"),
			new SceneObject("egg2D", typeof(Egg2DUI)),
			// the egg's white flash: the fade-in's end opens the reward card, the fade-out's end closes the flash
			new SceneObject("egg2D/whiteObject", typeof(TweenAlpha), typeof(TweenAlpha)) { Inactive = true, Disabled = true,
				Values = { ["eventReceiver#1"] = "egg2D", ["callWhenFinished#1"] = "openDhEnd", ["eventReceiver#2"] = "egg2D", ["callWhenFinished#2"] = "closeWhiteEnd" } },
			.. Entries("egg2D/headList", 5, typeof(PartsSkinCreator)),
			.. Entries("egg2D/spriteList", 5),
			// the egg's reward card: Egg2DUI.Start opens it so its Start runs, and its first Update closes it
			// it shows the opened egg's model, the one initParts built into Egg2DUI.headList (its loading mark waits on it)
			new SceneObject("egg2D/dhEnd", typeof(EggDhEnd)) { Inactive = true, Links = { ["egg2D"] = "egg2D",
				["partsList"] = string.Join(",", Enumerable.Range(0, 5).Select(i => "egg2D/headList/" + i)),
				["lossMoneyLabel"] = "egg2D/dhEnd/lossTishi/lossMoneyLabel", ["lossExpLabel"] = "egg2D/dhEnd/lossTishi/lossExpLabel",
				["lossMoodLabel"] = "egg2D/dhEnd/lossTishi/lossMoodLabel", ["lossPartLabel"] = "egg2D/dhEnd/lossTishi/lossPartLabel",
				["lossPartSprite"] = "egg2D/dhEnd/lossTishi/lossPartSprite" } },
			new SceneObject("egg2D/dhEnd/partsQutily", typeof(UISprite), typeof(pIconUI)),
			// the sell prompt: the shrink's end closes it
			.. Popup("egg2D/dhEnd/lossTishi", "egg2D/dhEnd", "cancelLossTishClick", closed: true),
			// the prompt's sale figures, written as sellClick opens it (as the draw's sell prompt holds its own)
			.. Children("egg2D/dhEnd/lossTishi", typeof(UILabel), "lossMoneyLabel", "lossExpLabel", "lossMoodLabel", "lossPartLabel"),
			new SceneObject("egg2D/dhEnd/lossTishi/lossPartSprite", typeof(UISprite)),
			.. Entries("egg2D/dhEnd/startList", 5),
			new SceneObject("edd3D", typeof(Egg3D)),
			// the next egg's price: the selected egg opens it, paying closes it
			new SceneObject("egg2D/moneyTishi"),
			// the ring's turn to the next egg; its end lights that egg and makes it clickable again
			new SceneObject("eggConcel", typeof(EggConcel)) { Links = { ["moneyTishi"] = "egg2D/moneyTishi" } },
			new SceneObject("eggConcel", typeof(TweenRotation)) { Disabled = true, Values = { ["eventReceiver"] = "eggConcel", ["callWhenFinished"] = "openSelectTx" } },
			.. Entries("eggConcel/eggList", 5, typeof(TweenScale)),
			new SceneObject("drag")]);
		UnityPlayer.RegisterScene("illustrations", [
			new SceneObject("Illustration", typeof(Illustration)) { Links = { ["itemPrefab"] = "Illustration/itemPanel/itemPrefab" } },
			new SceneObject("Illustration/moneyNum", typeof(UILabel), typeof(LabelNumAdd)),
			.. Flight("Illustration/getMoneyDh"),
			new SceneObject("Illustration/itemPanel", typeof(UIDraggablePanel), typeof(UIPanel)),
			new SceneObject("Illustration/itemPanel/itemPrefab", typeof(RobotItem)),
			.. Entries("Illustration/iconQuality", 5),
			.. Entries("Illustration/iconPart", 5),
			.. Entries("Illustration/iconSprites", 25),
			.. Numbered("Illustration/bonusButton", 11, "id", typeof(BonusButton)),
			// the robot preview's template: Start switches it off, each preview is a copy beside it
			new SceneObject("Illustration/robotAvatarPrefab", typeof(GameAvatarActor)),
			new SceneObject("Illustration/collectRewardRobotIcons", typeof(CollectRewardRobotManager)),
			.. Entries("Illustration/collectRewardRobotIcons/buttons", 5),
			.. Each("Illustration/collectRewardRobotIcons/buttons", 5, "partsParent", typeof(PartsSkinCreator)),
			// the dialog hides the book's main view while it is open and shows it again when closed
			new SceneObject("Illustration/mainUi"),
			new SceneObject("Illustration/collectRewardRobotIcons/rewardRobotDialog", typeof(CollectRewardRobotDialog)) {
				Links = { ["robotAvatarPrefab"] = "Illustration/collectRewardRobotIcons/rewardRobotDialog/robot3D/robotAvatarPrefab", ["mainUi"] = "Illustration/mainUi" } },
			.. Children("Illustration/collectRewardRobotIcons/rewardRobotDialog", typeof(PartsSkinCreator), "partsCreator", "rewardPartsCreator"),
			// the reward robot's own model in the dialog's robot view (not Illustration's template, which its Start switches off)
			new SceneObject("Illustration/collectRewardRobotIcons/rewardRobotDialog/robot3D"),
			new SceneObject("Illustration/collectRewardRobotIcons/rewardRobotDialog/robot3D/robotAvatarPrefab", typeof(GameAvatarActor))]);
		UnityPlayer.RegisterScene("secretmill", [
			new SceneObject("SecretMillRoot", typeof(SecretMill)) { Links = { ["grid"] = "SecretMillRoot/dragPanel/grid", ["goodsSource"] = "SecretMillRoot/dragPanel/grid/goodsSource" } },
			new SceneObject("SecretMillRoot/dragPanel", typeof(UIPanel)),
			new SceneObject("SecretMillRoot/dragPanel/grid", typeof(UIGrid)),
			.. Fade("bjScreenPanel"),
			new SceneObject("SecretMillRoot/dragPanel/grid/goodsSource", typeof(InitSecretGood)) { Inactive = true },
			new SceneObject("SecretMillRoot/dragPanel/grid/goodsSource/partObj", typeof(PartsSkinCreator)),
			new SceneObject("SecretMillRoot/dragPanel/grid/goodsSource/haveBuyed") { Inactive = true },
			new SceneObject("SecretMillRoot/buyTishi", typeof(AnimUILogic), typeof(TweenScale), typeof(TweenScale)) { Inactive = true },
			new SceneObject("UI")]);
		// Fight scenes are named by GameResources.backgroundName (+"ld" on low-detail devices).
		foreach (string fight in new[] { "vo", "pvp", "ic", "de", "fo", "st", "pl", "tu" })
			foreach (string name in new[] { fight, fight + "ld" })
				UnityPlayer.RegisterScene(name, [
					new SceneObject("FightSceneManager", typeof(FightSceneManager)),
					.. Entries("FightSceneManager/moneyBosspath", 8),
					.. Entries("FightSceneManager/expBosspath", 6),
					new SceneObject("FightSceneManager/robotBase", typeof(InitFightParts), typeof(ActorController), typeof(Animation)) { Inactive = true },
					new SceneObject("FightSceneManager/robotBase/playerCenter"),
					new SceneObject("FightSceneManager/pvpCollider", typeof(HitCollider), typeof(SphereCollider)),
					new SceneObject("FightSceneManager/pveCollider", typeof(HitCollider), typeof(SphereCollider)),
					new SceneObject("FightSceneManager/cameraMove", typeof(CameraMoveNew), typeof(Camera), typeof(MotionBlur)) { Tag = "MainCamera" },
					new SceneObject("FightSceneManager/startCamera", typeof(Camera), typeof(Animation)),
					new SceneObject("FightSceneManager/ui", typeof(War2DUILogic)) { Links = { ["warUI"] = "WarUI", ["blackScreen"] = "FightSceneManager/ui/black/blackScreen" } },
					new SceneObject("FightSceneManager/ui/uiCamera", typeof(Camera), typeof(UICamera)),
					// the black screen (blackScreen) in its own holder, which Awake opens as blackScreen.transform.parent
					new SceneObject("FightSceneManager/ui/black"),
					new SceneObject("FightSceneManager/ui/black/blackScreen", typeof(UISprite)),
					new SceneObject("FightSceneManager/ui/superUI", typeof(SuperUI), typeof(Animation)),
					new SceneObject("FightSceneManager/ui/clickCross", typeof(ClickCross), typeof(Animation)),
					new SceneObject("FightSceneManager/ui/teachUI", typeof(TeachUI)) { Links = { ["xuliUI1"] = "FightSceneManager/ui/teachUI/xuliUI/xuliUI1", ["xuliUI2"] = "FightSceneManager/ui/teachUI/xuliUI/xuliUI2" } },
					// the super's slide hints, one for each super ("Super1", "Super2"), opened by the tutorial's type 15 event
					.. Closed(Entries("FightSceneManager/ui/teachUI/bsTeacher", 2)),
					// the tutorial's other hints, each opened by its step
					.. new[] { "xuliUI", "fangunUI", "breakUI", "bsAddUI", "clickUI" }.Select(hint => new SceneObject("FightSceneManager/ui/teachUI/" + hint) { Inactive = true }),
					// the charge's press and release hints sit in xuliUI, which the charge's end (xuliTeacherEnd) closes alone
					.. new[] { "xuliUI1", "xuliUI2" }.Select(hint => new SceneObject("FightSceneManager/ui/teachUI/xuliUI/" + hint) { Inactive = true }),
					new SceneObject("FightSceneManager/ui/teachUI/centerLabel", typeof(UILabel), typeof(Animation)),
					new SceneObject("FightSceneManager/ui/endUI", typeof(WarEndUI)),
					// the end screen's three stars, each switched on by ShowStar
					new SceneObject("FightSceneManager/ui/endUI/stars"),
					.. new[] { 0, 1, 2 }.Select(i => new SceneObject("FightSceneManager/ui/endUI/stars/" + i, typeof(UISprite)) { Inactive = true }),
					new SceneObject("FightSceneManager/ui/endUI/tweenObject", typeof(TweenPosition)) { Disabled = true,
						Values = { ["eventReceiver"] = "FightSceneManager/ui/endUI", ["callWhenFinished"] = "TweenEnd" } },
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel", typeof(PveEnd)),
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/pveWinUi", typeof(PVEWinUI)),
					// a point's three stars and their locks (ShowReward2 releases the lock of the next star, passLevel 0-2)
					.. Entries("FightSceneManager/ui/endUI/pveEndPanel/pveWinUi/starSprites", 3),
					.. Entries("FightSceneManager/ui/endUI/pveEndPanel/pveWinUi/lockSprites", 3, typeof(UISprite), typeof(TweenAlpha), typeof(TweenPosition)),
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/moneyNum", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/expNum", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/expPartNum", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/goldNum", typeof(UILabel), typeof(LabelNumAdd)),
					// the egg's light (its fade), the white flash's two fades and the won part's view (closed until a part is shown: its quality icon, up to five rarity stars)
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/eggLightPrefab", typeof(TweenAlpha)),
					// the flash's fade-in's end shows the next won part and fades out, whose end closes the flash and its camera
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/whiteObject", typeof(TweenAlpha), typeof(TweenAlpha)) { Inactive = true, Disabled = true,
						Values = { ["eventReceiver#1"] = "FightSceneManager/ui/endUI/pveEndPanel", ["callWhenFinished#1"] = "closeWhite", ["eventReceiver#2"] = "FightSceneManager/ui/endUI/pveEndPanel", ["callWhenFinished#2"] = "closeWhiteEnd" } },
					// the flash's camera, the egg and the hand that points at it, each opened by code
					.. new[] { "whiteCamero", "eggUI", "handObject" }.Select(part => new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/" + part) { Inactive = true }),
					// the won fight's common part, opened by Init only on a win
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/commonSuccessEnd") { Inactive = true },
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/rewardEnd", typeof(WarReardEnd)) { Inactive = true },
					new SceneObject("FightSceneManager/ui/endUI/pveEndPanel/rewardEnd/partsQutily", typeof(UISprite), typeof(pIconUI)),
					.. Entries("FightSceneManager/ui/endUI/pveEndPanel/rewardEnd/startList", 5),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel", typeof(PvpEndUI)),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/cupUpgradeSpriteObj", typeof(UISprite)),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/moneyNumAttacker", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/expNumAttacker", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/expNumDefender", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/cupNumAttacker", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/cupNumDefender", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/expHomeExps", typeof(UILabel), typeof(LabelNumAdd)),
					// the two sides' results, opened by startLevelDH when the panel's slide ends
					new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/pvpCenter") { Inactive = true },
					// the won medals' and chips' icon templates, cloned per reward with their level and counting number
					.. new[] { "aBerg", "dBerg" }.SelectMany(berg => (SceneObject[])[
						new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/" + berg, typeof(UISprite)),
						new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/" + berg + "/level", typeof(UILabel)),
						new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/" + berg + "/expNum", typeof(UILabel), typeof(LabelNumAdd))]),
					.. new[] { "aMood", "dMood" }.SelectMany(mood => (SceneObject[])[
						new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/" + mood, typeof(UISprite)),
						new SceneObject("FightSceneManager/ui/endUI/pvpEndPanel/" + mood + "/cupNum", typeof(UILabel), typeof(LabelNumAdd))]),
					new SceneObject("FightSceneManager/ui/endUI/unionWarPanel", typeof(UnionWarPanel)),
					new SceneObject("FightSceneManager/ui/endUI/chipsPanel", typeof(ChipPanelUI)),
					new SceneObject("FightSceneManager/ui/endUI/treasureLandPanel", typeof(TreasureLandUI)),
					new SceneObject("WarUI", typeof(WarUI), typeof(Animation)),
					new SceneObject("WarUI/readLabel", typeof(UISprite), typeof(ReadyDH)),
					// the win and loss banners, opened at the fight's end: the words' grow ends in a shake
					.. new[] { "win", "loss" }.SelectMany(end => (SceneObject[])[
						new SceneObject("WarUI/" + end, typeof(FightOverAnim)) { Inactive = true },
						new SceneObject("WarUI/" + end + "/words", typeof(UISprite)),
						new SceneObject("WarUI/" + end + "/words", typeof(TweenScale)) { Disabled = true, Values = { ["eventReceiver"] = "WarUI/" + end, ["callWhenFinished"] = "ScaleOver" } }]),
					new SceneObject("WarUI/changeButtons", typeof(PlayerChangeButtonsUI)),
					.. Numbered("WarUI/changeButtons/buttons", 3, "id", typeof(PlayerChangeButton)),
					// a button's dead mark, opened by setDie (while it shows, the button's cool-down stands still)
					.. new[] { 0, 1, 2 }.Select(i => new SceneObject("WarUI/changeButtons/buttons/" + i + "/die") { Inactive = true }),
					new SceneObject("WarUI/playerUI", typeof(RoleMessageUIPlayer)),
					new SceneObject("WarUI/playerUI/buffIcons", typeof(BuffIcons)),
					.. Entries("WarUI/playerUI/lifeBars", 1),
					new SceneObject("WarUI/enemyUI", typeof(RoleMessageUIEnemy)),
					new SceneObject("WarUI/enemyUI/buffIcons", typeof(BuffIcons)),
					.. Entries("WarUI/enemyUI/lifeBars", 3),
					// the point's difficulty stars, opened by showTopUI (one star: 1; two: 3 and 4; three: 0 to 2)
					.. Closed(Entries("WarUI/stars", 5)),
					// the island's time warning, opened only by SetTime in the treasure island's last seconds
					new SceneObject("WarUI/alertLabel", typeof(UILabel)) { Inactive = true },
					.. Entries("WarUI/teambuffers", 2),
					new SceneObject("WarUI/teambuffers/0/icon", typeof(UISprite)),
					new SceneObject("WarUI/teambuffers/0/num", typeof(UILabel)),
					new SceneObject("WarUI/teambuffers/1/icon", typeof(UISprite)),
					new SceneObject("WarUI/teambuffers/1/num", typeof(UILabel)),
					new SceneObject("WarUI/bufferRoot", typeof(TweenPosition)),
					new SceneObject("WarUI/eggNum", typeof(UILabel), typeof(TweenScale)),
					new SceneObject("WarUI/moneyNum", typeof(UILabel), typeof(LabelNumAdd)),
					new SceneObject("WarUI/expNum", typeof(UILabel), typeof(LabelNumAdd)),
					// the combo counter, opened by each hit (hitDH): three digits with their pulse, its four sprites (the fourth the word) and their fades
					new SceneObject("WarUI/hitDh", typeof(WarHitDh)) { Inactive = true },
					.. new[] { "num1", "num2", "num3" }.Select(num => new SceneObject("WarUI/hitDh/" + num, typeof(UISprite), typeof(TweenScale))),
					.. Entries("WarUI/hitDh/spriteList", 4),
					.. Entries("WarUI/hitDh/tweenList", 4, typeof(TweenAlpha), typeof(UISprite)),
					new SceneObject("WarUI/buttonAutoFight", typeof(ButtonAutoFight)),
					// the crystal tower's panel, opened only in its fights (ShowCrystalPanel); its Start adds the shop under it
					new SceneObject("WarUI/crystalPanel", typeof(CrystalPanel)) { Inactive = true },
					new SceneObject("FightTimeManager", typeof(FightTimeManager)),
					new SceneObject("EggManager", typeof(EggManager)) { Links = { ["eggBase"] = "prefabs/eggBase" } },
					new SceneObject("EffectManager", typeof(EffectManager)) { Links = { ["damageprefab"] = "prefabs/damageprefab",
						["damageprefabPoison"] = "prefabs/damageprefabPoison", ["hpupprefab"] = "prefabs/hpupprefab", ["crithitprefab"] = "prefabs/crithitprefab",
						["debuffWordsPrefab"] = "prefabs/debuffWordsPrefab", ["hudHpPrefab"] = "prefabs/hudHpPrefab", ["lihuaPrefab"] = "prefabs/lihua" } },
					new SceneObject("HUDRoot", typeof(HUDRoot)),
					new SceneObject("PlayerInput", typeof(PlayerInput)),
					// the prefabs the fight's scripts clone, kept out of the fight under an inactive root
					new SceneObject("prefabs") { Inactive = true },
					new SceneObject("prefabs/bullet", typeof(Bullet)),
					new SceneObject("prefabs/missile", typeof(Missile)),
					new SceneObject("prefabs/lightBall", typeof(LightBall)),
					new SceneObject("prefabs/lightPillar", typeof(LightPillar)),
					new SceneObject("prefabs/lightPillarPoint", typeof(LightPillarPoint)),
					new SceneObject("prefabs/sball", typeof(Sball)),
					new SceneObject("prefabs/laser", typeof(Laser)),
					new SceneObject("prefabs/doublefly", typeof(DoubleFly)),
					new SceneObject("prefabs/startSkillManager", typeof(SuperSkillManager)),
					.. Children("prefabs/startSkillManager", typeof(ParticleSystem), "speedLine1", "speedLine2"),
					new SceneObject("prefabs/startSkillManager/skillCamera", typeof(Camera)) { Disabled = true },
					new SceneObject("prefabs/eggBase", typeof(Egg), typeof(Rigidbody)),
					new SceneObject("prefabs/damageprefab", typeof(HUDText)),
					new SceneObject("prefabs/damageprefabPoison", typeof(HUDText)),
					new SceneObject("prefabs/hpupprefab", typeof(HUDText)),
					new SceneObject("prefabs/crithitprefab", typeof(HUDText)),
					new SceneObject("prefabs/debuffWordsPrefab", typeof(HUDSprite)),
					new SceneObject("prefabs/hudHpPrefab", typeof(HUDHp)),
					new SceneObject("prefabs/lihua", typeof(ParticleSystem))]);
	}

	// the entries of a list or array field: the holder named after the field and its numbered children
	static SceneObject[] Entries(string list, int count, params Type[] components)
	{
		SceneObject[] entries = new SceneObject[count + 1];
		entries[0] = new SceneObject(list);
		for (int i = 0; i < count; i++)
			entries[i + 1] = new SceneObject(list + "/" + i, components);
		return entries;
	}

	// entries that start closed, each opened by code
	static SceneObject[] Closed(SceneObject[] entries)
	{
		foreach (SceneObject entry in entries.Skip(1))
			entry.Inactive = true;
		return entries;
	}

	// the entries of a list whose scripts know their place: each entry's field (a button's id, a slot's index) is its number
	static SceneObject[] Numbered(string list, int count, string field, params Type[] components)
	{
		SceneObject[] entries = Entries(list, count, components);
		for (int i = 0; i < count; i++)
			entries[i + 1].Values[field] = i.ToString();
		return entries;
	}

	// children of one object, each named after the field of the object's script that uses it
	static SceneObject[] Children(string parent, Type component, params string[] names)
	{
		return Array.ConvertAll(names, name => new SceneObject(parent + "/" + name, component));
	}

	// a child of the same name under each entry of a list
	static SceneObject[] Each(string list, int count, string child, Type component)
	{
		SceneObject[] children = new SceneObject[count];
		for (int i = 0; i < count; i++)
			children[i] = new SceneObject(list + "/" + i + "/" + child, component);
		return children;
	}

	// a coin flight (GetMoneyDh): the coin template sits in the layer its copies fly in, and the flight is over when
	// only the template is left there (isDHEnd)
	static SceneObject[] Flight(string path)
	{
		return [new SceneObject(path, typeof(GetMoneyDh)) { Links = { ["bullet"] = path + "/dh/bullet" } }, new SceneObject(path + "/dh"), new SceneObject(path + "/dh/bullet")];
	}

	// the war status list template (WarStatusList with its log and rank rows), in the union screen and the war map
	static SceneObject[] StatusList(string path)
	{
		return [new SceneObject(path, typeof(WarStatusList)) { Inactive = true, Links = { ["logItemRoot"] = path + "/warLogs/logItemRoot", ["rankItemRoot"] = path + "/warRanks/rankItemRoot" } },
			new SceneObject(path + "/logItemPrefab", typeof(WarStatusLogItem)) { Inactive = true },
			new SceneObject(path + "/rankItemPrefab", typeof(WarStatusRankItem)) { Inactive = true },
			// each tab's rows sit in the tab it switches
			new SceneObject(path + "/warLogs"),
			new SceneObject(path + "/warLogs/logItemRoot", typeof(UIGrid)),
			new SceneObject(path + "/warRanks"),
			new SceneObject(path + "/warRanks/rankItemRoot", typeof(UIGrid))];
	}

	// the robot base HomeRobotManager runs in home and in a visited player's base: stands, line-up slots, cues
	static SceneObject[] Base3D()
	{
		return [new SceneObject("Home3D", typeof(HomeRobotManager)) { Links = { ["robotObjectList"] = string.Join(",", Enumerable.Range(0, 5).Select(i => "Home3D/robotPosion/" + i + "/gameObject" + i)) } },
			new SceneObject("Home3D/light", typeof(Light)),
			// the tutorial's drag hint, opened by it
			new SceneObject("Home3D/dragHand") { Inactive = true },
			new SceneObject("Home3D/playerPrefab", typeof(HomeRbootCreater), typeof(AnimPlayer), typeof(Animation)),
			new SceneObject("Home3D/camero", typeof(Camera), typeof(UICamera)),
			new SceneObject("Home3D/robotPosion"),
			.. Slots(),
			.. Entries("Home3D/taiList", 5, typeof(TaiLogic)),
			// each stand's p1, opened when its lift moves (openP1) and closed by closP1 / upEnd
			.. Enumerable.Range(0, 5).Select(i => new SceneObject("Home3D/taiList/" + i + "/p1") { Inactive = true }),
			.. Entries("Home3D/ui", 5),
			.. Entries("Home3D/fractionCueList", 5, typeof(FractionCue))];
	}

	// the home line-up: five robot slots (drop surfaces) under Home3D, each holding its robot "gameObject<i>" (drag item)
	static SceneObject[] Slots()
	{
		SceneObject[] slots = new SceneObject[15];
		for (int i = 0; i < 5; i++)
		{
			slots[3 * i] = new SceneObject("Home3D/robotPosion/" + i, typeof(DragDropSurface3D), typeof(BoxCollider), typeof(TweenPosition), typeof(TweenPosition)) { Links = { ["logic3D"] = "Home3D" },
				Values = { ["num"] = i.ToString(), ["functionName"] = "openTishiChange" } };
			slots[3 * i + 1] = new SceneObject("Home3D/robotPosion/" + i + "/gameObject" + i, typeof(DragDropItem3D), typeof(BoxCollider)) { Links = { ["logic3D"] = "Home3D" }, Values = { ["num"] = i.ToString() } };
			// the robot's lift (HomeRobotManager.robotObjectList): #1 lowers it and then opens assemble, #2 raises it
			slots[3 * i + 2] = new SceneObject("Home3D/robotPosion/" + i + "/gameObject" + i, typeof(TweenPosition), typeof(TweenPosition)) { Disabled = true,
				Values = { ["eventReceiver#1"] = "Home3D", ["callWhenFinished#1"] = "loadAssemble" } };
		}
		return slots;
	}

	// a popup's grow and shrink (AnimUILogic plays its two TweenScales, off until played): the shrink's end calls end
	// on receiver
	static SceneObject[] Popup(string path, string receiver, string end, bool closed = false)
	{
		return [new SceneObject(path, typeof(AnimUILogic)) { Inactive = closed }, new SceneObject(path, typeof(TweenScale), typeof(TweenScale)) { Disabled = true,
			Values = { ["eventReceiver#2"] = receiver, ["callWhenFinished#2"] = end } }];
	}

	// a fade (StartBj) with its two tweens, off until the code plays them: the first's end calls startEnd, the
	// second's endEnd (the screen's fade-out loads the next scene), or for the next robot's fade (NextBj, closed
	// until the screen's next opens it; its startEnd closes it again) the second's end calls the screen's nextRobotLogic
	static SceneObject[] Fade(string path, string receiver = null, string end = null)
	{
		return [new SceneObject(path, receiver == null ? typeof(StartBj) : typeof(NextBj)) { Inactive = receiver != null }, new SceneObject(path + "/tweenBj", typeof(TweenAlpha), typeof(TweenAlpha)) { Disabled = true,
			Values = { ["eventReceiver#1"] = path, ["callWhenFinished#1"] = "startEnd", ["eventReceiver#2"] = receiver ?? path, ["callWhenFinished#2"] = end ?? "endEnd" } }];
	}

	static void Scene(string name, Type root)
	{
		UnityPlayer.RegisterScene(name, new SceneObject(root.Name, root));
	}

	/// <summary>
	/// Points the game at its server: the command line's --server URL, else GAME_SERVER_URL; never the
	/// addresses written in GameSetting.
	/// </summary>
	public static void Configure(string[] args)
	{
		string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--server") server = args[i + 1];
			if (args[i] == "--data") data = args[i + 1];
		}
		if (string.IsNullOrEmpty(server))
			server = "http://127.0.0.1:9010/robot";
		GameSetting.uri = new Uri(server);
		data = Path.GetFullPath(data ?? Path.Combine(Path.GetTempPath(), "robot-game"));
		Application.dataPath = Path.Combine(data, "app");
		Application.persistentDataPath = Path.Combine(data, "save");
		Application.streamingAssetsPath = Path.Combine(data, "app", "StreamingAssets");
		Directory.CreateDirectory(Application.persistentDataPath);
		UnityPlayer.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
	}

	// a typed argument as the handler's parameter type: a number, bool or enum, an object path for a GameObject
	static object Argument(GameObject target, string method, string text)
	{
		foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name != method || m.GetParameters().Length != 1) continue;
				Type type = m.GetParameters()[0].ParameterType;
				if (type == typeof(GameObject)) return UnityPlayer.FindPath(text);
				if (type.IsEnum) return Enum.Parse(type, text);
				return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			}
		return text;
	}

	public static void Main(string[] args)
	{
		Configure(args);
		RegisterScenes();
		UnityPlayer.LoadScene("logo");
		Console.WriteLine("logo loaded. Commands: run N | click PATH | type PATH TEXT | call PATH METHOD [ARG] | drag PATH TARGET | touch X Y | lift [X Y] | key NAME | screen | quit");
		string line;
		while (!UnityPlayer.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			bool onObject = words.Length > 1 && words[0] != "run" && words[0] != "key" && words[0] != "touch" && words[0] != "lift";
			GameObject target = onObject ? UnityPlayer.FindPath(words[1]) : null;
			if (onObject && target == null)
			{
				Console.WriteLine("no active object at " + words[1]);
				continue;
			}
			// a collider switched off (a locked point, the open tab, a disabled button) takes no touch
			Collider hit = onObject ? target.GetComponent<Collider>() : null;
			if ((words[0] == "click" || words[0] == "drag") && hit != null && !hit.enabled)
			{
				Console.WriteLine("collider switched off at " + words[1]);
				continue;
			}
			switch (words[0])
			{
			case "run":
				UnityPlayer.RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
				break;
			case "click":
				// a touch hits the object's collider (NGUI buttons carry one)
				UICamera.lastHit = new RaycastHit { collider = hit ?? target.AddComponent<BoxCollider>() };
				UICamera.Notify(target, "OnPress", true);
				UICamera.Notify(target, "OnPress", false);
				UICamera.Notify(target, "OnClick", null);
				UnityPlayer.Frame();
				break;
			case "type":
				UIInput input = target.GetComponent<UIInput>();
				if (input == null)
					Console.WriteLine("no input at " + words[1]);
				else
					input.value = words.Length > 2 ? words[2] : "";
				break;
			case "call":
				string[] call = (words.Length > 2 ? words[2] : "").Split(' ', 2);
				if (call.Length > 1)
					target.SendMessage(call[0], Argument(target, call[0], call[1]));
				else
					target.SendMessage(call[0]);
				UnityPlayer.Frame();
				break;
			case "drag":
				// as NGUI delivers a drag: press, drag (held for a few frames, as a finger takes its time), then
				// over the target the release and the drop of the dragged object on the target
				GameObject onto = UnityPlayer.FindPath(words.Length > 2 ? words[2] : "");
				UICamera.lastHit = new RaycastHit { collider = hit ?? target.AddComponent<BoxCollider>() };
				UICamera.Notify(target, "OnPress", true);
				UICamera.Notify(target, "OnDrag", Vector2.zero);
				UnityPlayer.RunFrames(6);
				// a target whose collider is off as the finger lifts (a slot is on only while a robot is held) takes no drop
				Collider under = onto == null ? null : onto.GetComponent<Collider>();
				if (under != null && !under.enabled)
				{
					Console.WriteLine("collider switched off at " + words[2]);
					onto = null;
				}
				UICamera.lastHit = new RaycastHit { collider = onto == null ? null : under ?? onto.AddComponent<BoxCollider>() };
				UICamera.Notify(target, "OnPress", false);
				UICamera.Notify(onto, "OnDrop", target);
				UnityPlayer.Frame();
				break;
			case "touch":
			case "lift":
				// a finger on the screen at X Y (for the next frame), lifted where it is or after sliding to X Y
				string[] at = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Vector2 point = at.Length > 2 ? new Vector2(float.Parse(at[1], CultureInfo.InvariantCulture), float.Parse(at[2], CultureInfo.InvariantCulture)) : new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				if (words[0] == "touch") Input.Touch(point);
				else { Input.MoveTouch(point); Input.Lift(); }
				UnityPlayer.Frame();
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				UnityPlayer.Frame();
				break;
			case "screen":
				Console.Write(UnityPlayer.Describe());
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
			}
		}
	}
}
