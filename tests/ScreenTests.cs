/*
 * Tests that start the game and check its persistent screens: the error view's text and visibility
 * as NetError changes, the TipsLogic lookup surviving scene loads, a fade ending in the load
 * scene, and a popup hiding after closeUI.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	// The persistent screens netTotalLogic carries over every scene: its error view and its tips; a screen's fade; a popup's close.
	public class ScreenTests
	{
		[Fact]
		public void AnErrorsDetailIsShownWithThatErrorOnly()
		{
			TestGame.Start();
			GameObject view = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/prefab/ErrorTishi"));
			UILabel label = view.GetComponent<ErrorTishi>().label;

			NetError.netError = 16;
			NetError.message = "GamePrice_1";
			UITool.errorLogic(view);
			Assert.Contains("(GamePrice_1)", label.text);

			// Code 0 must hide the view.
			NetError.netError = 0;
			UITool.errorLogic(view);
			Assert.False(view.activeSelf);

			// NetError.message still holds GamePrice_1, so this checks that error 15 shows the
			// view without that earlier detail.
			NetError.netError = 15;
			UITool.errorLogic(view);
			Assert.True(view.activeSelf);
			Assert.DoesNotContain("GamePrice_1", label.text);
			// NetError is static, so reset it for later tests.
			NetError.netError = 0;
		}

		[Fact]
		public void TheTipsNetTotalLogicMadeStayTheOnesFoundAfterAScenesOwnTipsUnload()
		{
			TestGame.Start();
			TipsLogic persistent = TipsLogic.getTipsLogic();
			Assert.NotNull(persistent);

			// home's HomeLogic carries a TipsLogic of its own, which goes when radar loads
			UnityPlayer.LoadScene("home");
			UnityPlayer.Frame();
			UnityPlayer.LoadScene("radar");
			UnityPlayer.Frame();

			// Both scene loads must leave the lookup returning the instance captured at start.
			Assert.Same(persistent, TipsLogic.getTipsLogic());
		}

		[Fact]
		public void AScreensFadeOutEndsByLoadingTheNextScreen()
		{
			TestGame.Start("home");

			GameObject.Find("bjScreenPanel").SendMessage("endDH");
			// Frames let the fade complete before the scene is checked.
			UnityPlayer.RunFrames(60);

			Assert.Equal("load", UnityPlayer.CurrentScene);
		}

		[Fact]
		public void APopupsCloseHidesItOnceItsShrinkEnds()
		{
			TestGame.Start("pveMisson");
			GameObject pointCont = GameObject.Find("PveMission").transform.Find("pointCont").gameObject;
			pointCont.SetActive(true);

			pointCont.GetComponent<PointCont>().closeUI();
			// Frames let the shrink finish before the hide is checked.
			UnityPlayer.RunFrames(40);

			Assert.False(pointCont.activeSelf);
		}
	}
}
