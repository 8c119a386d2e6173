using System;
using System.Buffers.Binary;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The values and objects the scene table and the views give the game where its code makes them certain, each
	// driven the way its button, drag or tween reaches it; and rules of the game's own code that following them showed broken.
	public class JoinTests
	{
		static GameObject View(string path)
		{
			GameObject view = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
			UnityPlayer.Frame();
			return view;
		}

		// what the data tables would make (they cannot be read), blank but for what a test gives it
		internal static T Blank<T>()
		{
			return (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
		}

		internal static Player BlankPlayer()
		{
			Player player = Blank<Player>();
			typeof(Player).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, player);
			player.uCode = "-1";
			return player;
		}

		// the first request of that command the server is sent, running frames until it comes
		static byte[] Sent(GameServer server, short cmd)
		{
			byte[] sent = null;
			TestGame.RunUntil(() => { lock (server.Received) sent = server.Received.Find(r => BinaryPrimitives.ReadInt16BigEndian(r.AsSpan(6)) == cmd); return sent != null; });
			server.Stop();
			return sent;
		}

		// as NGUI delivers a drop: the dragged object let go over the target
		static void Drop(GameObject item, GameObject onto)
		{
			UICamera.lastHit = new RaycastHit { collider = onto.GetComponent<Collider>() ?? onto.AddComponent<BoxCollider>() };
			UICamera.Notify(onto, "OnDrop", item);
			UnityPlayer.Frame();
		}

		[Fact]
		public void AChatLanguageRowMakesItsLanguageTheTranslationTargetAndSavesIt()
		{
			TestGame.Start("logo");
			TalkNet.INSTANCE.to = "zh";
			LanguageSet row = View("UI/prefab/home/SettingUI").transform.Find("setUI/list/2").GetComponent<LanguageSet>();

			row.setLogic();

			Assert.Equal("de", TalkNet.INSTANCE.to);
			Assert.Equal("de", PlayerPrefs.GetString("toLan", "auto"));
			Assert.Equal(row.show, TalkNet.INSTANCE.show);
			Assert.True(row.select.gameObject.activeSelf);
			Assert.False(row.setui.list[0].select.gameObject.activeSelf);
		}

		[Fact]
		public void TheDoneNoticeSlidesInAndOutByItselfAndFreesTheQueueForTheNext()
		{
			TestGame.Start("logo");
			GameObject total = GameObject.Find("netTotalLogic");
			TotalLogic logic = total.GetComponent<TotalLogic>();
			logic.addCjTishi(0, "first");
			logic.addCjTishi(1, "second");

			total.SendMessage("cjTishiLogic");
			GameObject notice = total.GetComponent<TotalLogicUI>().cjJobTIshi;
			UnityPlayer.RunFrames(40);
			Assert.True(notice.activeSelf);
			UnityPlayer.RunFrames(40);

			Assert.False(notice.activeSelf);
			Assert.Equal("second", Assert.Single(logic.cjTishiList).cont);
			total.SendMessage("cjTishiLogic");
			Assert.True(notice.activeSelf);
		}

		[Fact]
		public void ATalkBringsTheNextSpeakerOnceThePortraitSlidesOutAndClosesAfterTheLastLine()
		{
			TestGame.Start("logo");
			GameObject total = GameObject.Find("netTotalLogic");
			total.SendMessage("openNoteachTalk", "0|first|1|second");
			GameObject talk = total.GetComponent<TotalLogicUI>().talk;
			TalkUI ui = talk.GetComponent<TalkUI>();
			UnityPlayer.RunFrames(40);

			// the bubble's tap: the girl's line is followed by the dog's
			talk.SendMessage("clickTalk");
			UnityPlayer.RunFrames(40);
			Assert.Equal("second", ui.talkLabel.text);
			Assert.True(ui.headDog.activeSelf);

			UnityPlayer.RunFrames(40);
			talk.SendMessage("clickTalk");
			UnityPlayer.RunFrames(40);
			Assert.False(talk.activeSelf);

			// a line with no portrait (-1) shows its bubble at once, and its tap brings the next line
			total.SendMessage("openNoteachTalk", "-1|third|1|fourth");
			UnityPlayer.RunFrames(40);
			Assert.True(ui.talkBj.activeSelf);
			talk.SendMessage("clickTalk");
			UnityPlayer.RunFrames(40);
			Assert.Equal("fourth", ui.talkLabel.text);
		}

		[Fact]
		public void TappingTheDrawsChestLightsItsGlowThenShakesItOpen()
		{
			TestGame.Start("PartRewardGame");
			GameObject chest = View("UIBJ/WarBox/Prefabs/baoxiang/baoxiangReward");

			chest.SendMessage("clickLogic");
			Assert.False(chest.GetComponent<BoxCollider>().enabled);
			UnityPlayer.RunFrames(40);

			Assert.True(chest.GetComponent<AnimPlayer>().isName("baoxiang04"));
			Assert.True(chest.GetComponent<BoxCollider>().enabled);
		}

		[Fact]
		public void APartDroppedOnTheDonationSlotStartsADonationOfOne()
		{
			TestGame.Start("donateScene");
			GameObject part = View("UI/prefab/assemble/Icon").transform.Find("assembelButton").gameObject;
			Donate.usenum = 3;

			Drop(part, GameObject.Find("Logic/dragObject"));

			Assert.Equal(1, Donate.usenum);
		}

		[Fact]
		public void TheUnionSearchTakesTheNameTypedIntoItsInput()
		{
			TestGame.Start("gameguild");
			WorldGuildManage world = GameObject.Find("WorldPanel").GetComponent<WorldGuildManage>();
			// closed as an earlier search's answer leaves it
			world.loadingObj.SetActive(false);

			world.searchLabel.GetComponent<UIInput>().value = "Robots";
			world.SendMessage("searchStrClick");

			Assert.Equal("Robots", world.searchLabel.text);
			Assert.True(world.loadingObj.activeSelf);
		}

		[Fact]
		public void AnEggPopsOutOfAFoeWhoseHpFallsBelowItsMark()
		{
			TestGame.Start("vo");
			GameResources.fightDataBase = new FightDataBase();
			Robot robot = new Robot();
			robot.initBaseData(10, 10, 100, 10, 100);
			ActorController foe = new GameObject("foe") { tag = "NPC" }.AddComponent<ActorController>();
			foe.actor = new Actor("gun", robot);
			foe.playerCenter = foe.transform;
			EggManager eggs = GameObject.Find("EggManager").GetComponent<EggManager>();
			eggs.InitEggs("1-100", 1);

			foe.actor.currentHp = 0;
			eggs.EggCheck(foe);
			GameResources.fightDataBase = null;

			Egg egg = eggs.GetComponentInChildren<Egg>();
			Assert.Equal(Egg.State.Drop, egg.state);
			Assert.Equal(5f, egg.rigidbody.velocity.y);
		}

		[Fact]
		public void AUnionSearchSendsTheAreaOfTheRowPicked()
		{
			GameServer server = TestGame.Server();
			TestGame.Start("gameguild", server.GameUrl);
			BlankPlayer().myunion = new MyUnion();
			// closed, as GuildRoot.Start leaves it for a player in no union
			GameObject.Find("MyGuildPanel").SetActive(false);
			WorldGuildManage world = GameObject.Find("WorldPanel").GetComponent<WorldGuildManage>();

			world.areaObject.transform.Find("2").GetComponent<LangUi>().setSelet();
			world.searchTopOkClick();

			byte[] search = Sent(server, CmdID.CMD_UNION_SEARCH);
			Player.setInstanceNull();
			Assert.EndsWith("0|0|French", Encoding.UTF8.GetString(search));
		}

		[Fact]
		public void ATapStepEndsWhenItsButtonIsClickedAndNothingElse()
		{
			GameServer server = TestGame.Server();
			TestGame.Start("logo", server.GameUrl);
			Player player = BlankPlayer();
			// a saved keep-out step on one button, ended by a tap (endIfType 1)
			TeachEvent step = new TeachEvent { id = 0, type = 4, endIfType = 1, isSave = 1, eventContStr = "0|teachButton", reward = new[] { -1 } };
			player.teachManage = Blank<TeachManage>();
			player.teachManage.mainList = new() { step };
			player.teachManage.eventList = new();
			player.teachManage.teachMap = new() { { 0, step } };
			GameObject button = new GameObject("teachButton");
			button.AddComponent<BoxCollider>();
			GameObject keepOut = GameObject.Find("netTotalLogic").GetComponent<TotalLogicUI>().keepOut;

			step.teachStart();
			UnityPlayer.Frame();
			UICamera.Notify(keepOut.GetComponent<KeepOut>().colliderObject, "OnClick", null);
			Assert.Equal(1, step.state);
			UICamera.Notify(button, "OnClick", null);

			byte[] teach = Sent(server, CmdID.CMD_TEACH);
			Player.setInstanceNull();
			Assert.Equal(2, step.state);
			Assert.False(keepOut.activeSelf);
			Assert.NotNull(teach);
		}

		[Fact]
		public void TheAccountBindingOpensTheLoginPanelAndLeavesTheRenameClosed()
		{
			TestGame.Start("logo");
			BlankPlayer();
			TotalLogicUI ui = GameObject.Find("netTotalLogic").GetComponent<TotalLogicUI>();
			ui.openFaceBookLogin();
			LoginLogic login = ui.faceBookLogin.GetComponent<LoginLogic>();
			Player.setInstanceNull();
			Assert.True(login.login.activeInHierarchy);
			Assert.False(login.rename.activeSelf);
		}

		[Fact]
		public void APartThatFailsToDownloadEndsItsLoadSoTheQueuedLoadsGoOn()
		{
			TestGame.Start("logo");
			GameSetting.downloadUrl = "file://" + System.IO.Path.Combine(System.IO.Path.GetTempPath(), "no-bundles-" + Guid.NewGuid());
			Parts head = new Parts { name = "Spear_head_iron" };
			PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ALONE, null, null, head);
			UnityPlayer.RunFrames(10);
			Assert.True(PartSkinLoader.instance.AllPartsLoaded);
		}

		[Fact]
		public void ThePartListBuildsAButtonForEachPartOnceItHasSlidIn()
		{
			TestGame.Start("assemble");
			BlankPlayer();
			Parts head = new Parts { name = "Spear_head_iron", type = Constant.PartsTYPE.HEAD };
			head.initNameList();
			// as Logic.loadIcon hands the new list its parts
			GameObject icons = View("UI/prefab/assemble/Icon1");
			icons.SendMessage("addIcon", new IconDate { PartsList = { head }, levelList = { "1" }, numList = { "1" }, isIconCont = true });

			UnityPlayer.RunFrames(60);

			Player.setInstanceNull();
			Assert.Equal("0", Assert.Single(icons.GetComponent<AssembleIcon>().getAconList()).name);
		}

		[Fact]
		public void TheWarPromptShowsItsRepairButtonAgainAfterAFullBagPrompt()
		{
			TestGame.Start("logo");
			Player player = BlankPlayer();
			player.robotPlayer = Blank<RobotPlayer>();
			player.robotPlayer.robotlist = new();
			player.warPostionPlayer = new WarPostionPlayer();
			// home keeps one prompt: first for a full bag, then for too few robots
			GameObject prompt = View("UI/prefab/home/WarTishi");
			WarTishi.isMax = true;
			prompt.SendMessage("startDH");
			WarTishi.isMax = false;
			prompt.SendMessage("startDH");

			Player.setInstanceNull();
			Assert.True(prompt.GetComponent<WarTishi>().rmbButton.activeSelf);
		}

		[Fact]
		public void TheModuleBonusAddsEachModuleToItsOwnStat()
		{
			// an attack module and a life module (types 0 and 3), the bonus counting each in full
			Robot robot = new Robot();
			robot.bergMap[0] = new Berg { type = 0, value = 10 };
			robot.bergMap[1] = new Berg { type = 3, value = 50 };
			Actor actor = Blank<Actor>();
			actor.robot = robot;
			actor.buffers = new() { new Buffer { type = Buffer.BufferType.BERG_BUFF_UP, values = 100 } };

			Assert.Equal(robot.Hp + 50, actor.Hp);
			Assert.Equal(robot.Crit, actor.Crit);
		}

		[Fact]
		public void AColourDroppedOnTheRobotSpendsTheColourPressed()
		{
			// the colour screen, which Logic opens on its second frame
			Logic.UiType = 2;
			TestGame.Start("assemble");
			Player player = BlankPlayer();
			player.colorList = new() { new ColorRobot { type = 0, num = 2 }, new ColorRobot { type = 1, num = 2 } };
			// the painting's achievement and task counts
			player.friendlist = new();
			player.achieveGame = Blank<AchieveGame>();
			player.achieveGame.achieveNum = new AchieveNum();
			player.achieveGame.achieveMap = new();
			player.taskManage = Blank<TaskManage>();
			typeof(TaskManage).GetField("taskMap", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(player.taskManage, new System.Collections.Generic.Dictionary<int, CareerTask>());
			UnityPlayer.RunFrames(3);
			Logic.UiType = 1;
			Logic logic = GameObject.Find("Logic").GetComponent<Logic>();
			Parts head = new Parts { name = "Spear_head_iron", type = Constant.PartsTYPE.HEAD };
			head.initNameList();
			logic.robot = new Robot();
			logic.robot.addParts(Constant.PartsTYPE.HEAD, head);
			logic.selectType = Constant.PartsTYPE.HEAD;
			// the head's colours, the drop's target as Logic.loadIcon makes them
			GameObject icons = View("UI/prefab/assemble/Icon");
			icons.SendMessage("addIconColor", new IconDate { iconNameList = { "0", "1" }, numList = { "2", "2" } });
			GameObject robot = GameObject.Find("defalut");
			robot.GetComponent<MyDragDropSurface>().target = icons;

			GameObject colour = icons.GetComponent<AssembleIcon>().getAconList()[1];
			UICamera.lastHit = new RaycastHit { collider = colour.GetComponent<Collider>() };
			UICamera.Notify(colour, "OnPress", true);
			Drop(colour, robot);

			Player.setInstanceNull();
			Assert.Equal(1, player.colorList[1].num);
			Assert.Equal(2, player.colorList[0].num);
			Assert.Equal(1, head.colorType);
		}

		[Fact]
		public void ASavedTranslationWhoseTextHoldsTheEntrySeparatorStillLoadsTheOthers()
		{
			TestGame.Start("logo");
			PlayerPrefs.SetString("talkLan", "7:@:de:@:a@##@b@##@8:@:en:@:c");
			TalkNet.INSTANCE.tranTalkMap.Clear();
			TalkNet.INSTANCE.getTranTalk();
			Assert.Equal("a", TalkNet.INSTANCE.tranTalkMap["7"].tranTalk);
			Assert.Equal("c", TalkNet.INSTANCE.tranTalkMap["8"].tranTalk);
			TalkNet.INSTANCE.tranTalkMap.Clear();
		}

		[Fact]
		public void AnAttackersCritBuffMakesItsOwnHitsCrit()
		{
			TestGame.Start("vo");
			GameResources.fightDataBase = new FightDataBase();
			GameResources.animBaseDatas = new() { ["gun"] = new AnimBaseData() };
			if (FightSceneManager.instance == null) FightSceneManager.instance = new GameObject("fsm").AddComponent<FightSceneManager>();
			FightSceneManager.instance.fightEffects = new();
			ActorController Make(string name)
			{
				Robot robot = new Robot();
				robot.initBaseData(10, 10, 100, 0, 100);   // no crit of its own
				ActorController controller = new GameObject(name).AddComponent<ActorController>();
				controller.actor = new Actor("gun", robot);
				controller.actor.actorController = controller;
				controller.playerCenter = controller.transform;
				controller.debuffManager = new DebuffManager(controller);
				return controller;
			}
			ActorController attacker = Make("attacker"), defender = Make("defender");
			attacker.actor.buffers = new() { new Buffer { type = Buffer.BufferType.CIRT_UP, values = 1000 } };
			object[] hit = { 100, 1f, false, attacker.actor, new AttackData() };
			typeof(ActorController).GetMethod("Damage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(defender, hit);
			GameResources.fightDataBase = null;
			Assert.True((bool)hit[2]);
		}
	}
}
