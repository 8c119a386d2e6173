using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The values and objects the scene table and the views give the game where its code makes them certain, each
	// driven the way its button, drag or tween reaches it.
	public class JoinTests
	{
		static void Start(string scene)
		{
			GameStart.Configure(new[] { "--server", "http://127.0.0.1:9/robot", "--data", Path.Combine(Path.GetTempPath(), "robot-game-test-" + Guid.NewGuid()) });
			GameStart.RegisterScenes();
			UnityPlayer.RealTime = false;
			UnityPlayer.LoadScene("logo");
			UnityPlayer.RunFrames(2);
			if (scene != "logo")
			{
				UnityPlayer.LoadScene(scene);
				UnityPlayer.Frame();
			}
		}

		static GameObject View(string path)
		{
			GameObject view = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
			UnityPlayer.Frame();
			return view;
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
			Start("logo");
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
			Start("logo");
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
			Start("logo");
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
		}

		[Fact]
		public void TappingTheDrawsChestLightsItsGlowThenShakesItOpen()
		{
			Start("PartRewardGame");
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
			Start("donateScene");
			GameObject part = View("UI/prefab/assemble/Icon").transform.Find("assembelButton").gameObject;
			Donate.usenum = 3;

			Drop(part, GameObject.Find("Logic/dragObject"));

			Assert.Equal(1, Donate.usenum);
		}

		[Fact]
		public void TheUnionSearchTakesTheNameTypedIntoItsInput()
		{
			Start("gameguild");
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
			Start("vo");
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
	}
}
