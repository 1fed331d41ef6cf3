/*
 * Drives the whole game scene through text commands such as click, frames, key and slide, using
 * Play's Do and Shown helpers. Each test covers one flow: the menu, the shop, attributes,
 * settings, pause and back, the tutorial, ads, rating, sign-in, the camera, the developer panel
 * and the story. Start must come before any Do, because it builds the scene that Do runs against.
 * A second Start in the same test rebuilds the scene over the same per-test data folder, which is
 * how the tests check that values were saved. Shown returns null when no line of the show output
 * starts with the prefix, so Assert.Null means the element is not displayed.
 */
using System.IO;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using Xunit;

namespace Polandball.Tests
{
	/// <summary>
	/// The menu, the shop, settings and the rest, through play/'s scene.
	/// </summary>
	public class MenuTests : Play
	{
		// a round flown until the fuel runs out and the menu is back
		void Round()
		{
			// The 30 frames let the launch begin before FramesUntilMenu polls single frames, up to
			// 3000, for the return to MENU. If the round never ends, it stops there without
			// failing, and the later asserts catch it.
			Do("click PlayButton", "frames 30");
			FramesUntilMenu();
		}

		/// <summary>
		/// Waits 30 frames after opening the shop and again after choosing the tab, so the panel
		/// and its tiles are up before the next click.
		/// </summary>
		void OpenShop(string tab)
		{
			Do("click ShopButton", "frames 30", "click " + tab, "frames 30");
		}

		[Fact]
		public void ContinueKeepsTheSave_NewGameStartsAgain()
		{
			Start();
			Do("click NewGameButton");
			OpenShop("EngineTab");
			Do("click EngineModel1", "click BuyButton", "click UpgradesBack");
			// A new game starts with 1000, and EngineModel1 costs 600, which leaves 400.
			Assert.Equal("400", Shown("money:"));

			// The rebuilt scene reads the same data folder, so Continue must show the 400 left by
			// the purchase.
			Start();
			Do("click ContinueButton");
			Assert.Equal("400", Shown("money:"));
			// NewGameYes confirms the reset, which brings the money back to 1000 and the thrust
			// back to the default engine's 3350.
			Do("click MenuButton", "click NewGameButton", "click NewGameYes");
			Assert.Equal("1000", Shown("money:"));
			Assert.Equal("Thrust:3350", Shown("text ThrustText:"));
		}

		[Fact]
		public void BuyingAPartFitsIt_UnlocksTheNext_AndTooLittleMoneyIsRefused()
		{
			Start();
			Do("click NewGameButton");
			OpenShop("EngineTab");
			// a locked model is a question mark and cannot be chosen
			Assert.Equal("", Shown("text EngineModel2/Text:"));
			Do("click EngineModel1");
			Assert.Equal("Price:600", Shown("text PriceText:"));
			// Do returns the click's output, and the AudioUI marker shows that the purchase played
			// a sound; the settings test checks that this marker disappears once SFX is off.
			Assert.Contains("on AudioUI", Do("click BuyButton"));
			// The same 400 must appear both in the header and in the upgrades panel.
			Assert.Equal("400", Shown("money:"));
			Assert.Equal("400", Shown("text UpgradesMoneyText:"));
			// Fitting EngineModel1 raises the thrust from 3350 to 3400, and the controller reports
			// ENGINE_TRABANT in the engine slot.
			Assert.Equal("Thrust:3400", Shown("text ThrustText:"));
			Assert.Equal(GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT, ManagerController.Instance.GetUpgradeController().LoadedItem(GameTaxonomy.PLAYER_ITEMS.ENGINE));

			// EngineModel2 became selectable only because model 1 was bought, and its price is
			// 800.
			Do("click EngineModel2");
			Assert.Equal("Price:800", Shown("text PriceText:"));
			Do("click BuyButton");
			// Because 800 is more than 400, the purchase is refused with a message, and the money
			// stays the same.
			Assert.Equal("Not enough money!", Shown("text NotEnoughMoneyText:"));
			Assert.Equal("400", Shown("money:"));

			// fitting a model already bought costs nothing
			Do("click NotEnoughMoneyOk", "click EngineModel0", "click BuyButton");
			// EngineModel0 is the default engine, already owned, so the money stays 400 and the
			// thrust returns to 3350.
			Assert.Equal("400", Shown("money:"));
			Assert.Equal("Thrust:3350", Shown("text ThrustText:"));
		}

		[Fact]
		public void AnAttributeLevelShowsItsBonusAndPrice_AndBuysTheNext()
		{
			Start();
			// Each panel step gets a couple of frames so the attribute texts are refreshed before
			// they are read.
			Do("click NewGameButton", "click AttributesButton", "frames 2", "click ThrustAttribute", "frames 2");
			// Levels run from 0 to 4, and a new game starts at 0.
			Assert.Equal("Thrust 0 / 4", Shown("text AttributeNameText:"));
			Assert.Contains("Price:200", Shown("text AttributeNextText:"));
			// Buying level 1 costs 200, so 1000 becomes 800. The thrust becomes 3350 × 102 / 100 =
			// 3417.
			Do("click BuyAttributeButton", "frames 2");
			Assert.Equal("Thrust 1 / 4", Shown("text AttributeNameText:"));
			Assert.Equal("800", Shown("money:"));
			Assert.Equal("800", Shown("text AttributeMoneyText:"));
			Assert.Equal("Thrust:3417", Shown("text ThrustText:"));
		}

		[Fact]
		public void SettingsToggleAreSavedAndTakeEffect()
		{
			Start();
			// Each setting is toggled once from its first-run state. Graphics goes from High to
			// Low, so the music source must stop playing.
			Do("click SettingsButton", "click SfxButton", "click MusicButton", "click GraphicsButton", "click RadarButton", "frames 2");
			Assert.Equal("SFX: Off", Shown("text SfxButtonText:"));
			Assert.Equal("Graphics Details: Low", Shown("text GraphicsButtonText:"));
			Assert.False(m_scene.Find("AudioMusic").GetComponent<AudioSource>().isPlaying);

			// After the rebuild the toggles come back from the save. No AudioUI marker appears
			// because SFX is still off, and a stored graphics detail of 0 is Low.
			Start();
			Assert.DoesNotContain("on AudioUI", Do("click SettingsButton", "frames 2"));
			Assert.Equal("Music: Off", Shown("text MusicButtonText:"));
			Assert.Equal("RADAR: Off", Shown("text RadarButtonText:"));
			Assert.Equal(0, ManagerController.Instance.GetSettingsController().GetGraphicsDetails());
		}

		[Fact]
		public void PauseKeyAndButton_EscapeWalksBack_BackEndsTheRound()
		{
			Start();
			// P is pressed and released on separate frames, which toggles the pause on.
			Do("click NewGameButton", "click PlayButton", "frames 30", "key P down", "frames 1", "key P up", "frames 1");
			Assert.Equal(GameTaxonomy.PLAYER_MODE.PAUSED, Mode);
			// While paused, the rocket's height must stay exactly the same for 20 frames.
			float y = Rocket.GetPositionY();
			Do("frames 20");
			Assert.Equal(y, Rocket.GetPositionY());
			Do("key P down", "frames 1", "key P up", "frames 1");
			Assert.Equal(GameTaxonomy.PLAYER_MODE.PLAYING, Mode);

			// the back button pauses until it is answered, in every round
			Do("click BackButton", "frames 1", "click BackNo", "frames 1");
			Assert.Equal(GameTaxonomy.PLAYER_MODE.PLAYING, Mode);
			// A round ended with BackYes returns to MENU and does not count as a turn, so the turn
			// number stays 0.
			Do("click BackButton", "frames 1", "click BackYes", "frames 2");
			Assert.Equal(GameTaxonomy.PLAYER_MODE.MENU, Mode);
			Assert.Equal(0, ManagerController.Instance.GetUpgradeController().GetTurnNumber());
			// On a second round, BackButton alone must freeze the rocket until the question is
			// answered.
			Do("click PlayButton", "frames 30", "click BackButton");
			y = Rocket.GetPositionY();
			Do("frames 20");
			Assert.Equal(y, Rocket.GetPositionY());
			// This returns to the menu so that the shop can be opened from there.
			Do("click BackYes", "frames 2");

			OpenShop("EngineTab");
			// Escape closes the upgrades panel opened by OpenShop.
			Do("key Escape down", "frames 1", "key Escape up", "frames 1");
			Assert.False(m_scene.Find("UpgradesPanel").activeInHierarchy);
		}

		[Fact]
		public void TheTutorialPagesForwardBackAndJumps()
		{
			Start();
			// NotNull only checks that a page's text line is shown. TutNext1 moves from page 1 to
			// page 2.
			Do("click TutorialButton", "frames 2");
			Assert.NotNull(Shown("text TutText1:"));
			Do("click TutNext1", "frames 1");
			Assert.NotNull(Shown("text TutText2:"));
			// TutSide4 jumps straight to page 4, and TutBack4 steps back to page 3.
			Do("click TutSide4", "frames 1", "click TutBack4", "frames 1");
			Assert.NotNull(Shown("text TutText3:"));
			// Closing the tutorial removes its text and shows the main menu again.
			Do("click TutClose", "frames 2");
			Assert.Null(Shown("text TutText3:"));
			Assert.NotNull(Shown("button NewGameButton"));
		}

		[Fact]
		public void EveryThirdRoundOffersAnAdThatPaysTheLastRoundAgain()
		{
			// The scene is built as Android for this test, and Play's Dispose puts the platform
			// back to WindowsPlayer afterwards.
			Start(RuntimePlatform.Android);
			Do("click NewGameButton");
			Round();
			Round();
			// No ad is offered after the first and second rounds, and one is offered after the
			// third.
			Assert.Null(Shown("button WatchAdButton"));
			Round();
			int money = ManagerController.Instance.GetTotalMoney();
			// Watching the ad pays the last round's coins again on top of the current total.
			Do("click WatchAdButton", "frames 3");
			Assert.Equal(money + Rocket.GetLastRound(), ManagerController.Instance.GetTotalMoney());
			// a round ended with the back button saved no coins to pay again
			Do("click PlayButton", "frames 30", "click BackButton", "click BackYes", "frames 2");
			Assert.Equal(0, Rocket.GetLastRound());
			// The output marks the opened address with [OpenURL].
			Assert.Contains("[OpenURL]", Do("click NoAdsBannerButton"));
		}

		[Fact]
		public void TheRatePanelComesAfterTheThirdTurn_NeverHidesItForGood()
		{
			Start();
			// The turn counter is written straight to 4, so the rebuilt scene starts as if several
			// rounds had been played.
			ManagerController.Instance.GetUpgradeController().UpdateStatus(GameTaxonomy.PLAYER_STATUS.TURN, 4);
			Start();
			Assert.NotNull(Shown("button RateNow"));
			// RateNow opens an address, and RateNever is saved, so the next rebuild no longer
			// shows the rate panel.
			Assert.Contains("[OpenURL]", Do("click RateNow"));
			Do("click RateNever");
			Start();
			Assert.Null(Shown("button RateNow"));
			Assert.Contains("[OpenURL] http://merch-shop.example/merch/", Do("click MerchButton"));
		}

		[Fact]
		public void SignInIsRefused_SoTheLeaderboardStaysClosed()
		{
			Start();
			// In this scene sign-in fails, and the leaderboard refuses to open without a signed-in
			// player.
			Assert.Contains("Login failed", Do("click LoginButton"));
			Assert.Contains("not signed in", Do("click LeaderboardButton"));
		}

		[Fact]
		public void TheCameraFollowsAndShakes_TheBackgroundScrolls()
		{
			Start();
			// After 200 frames of flight, the camera must be within 15 units of the rocket's
			// height.
			Do("click NewGameButton", "click PlayButton", "frames 200");
			Transform cam = m_scene.Find("MainCamera").transform;
			Assert.InRange(cam.position.y, Rocket.GetPositionY() - 15, Rocket.GetPositionY() + 15);
			Material background = m_scene.Find("Background").GetComponent<Renderer>().sharedMaterial;
			// A nonzero _DirectionY on the background material shows that the background is
			// scrolling.
			Assert.NotEqual(0f, background.GetFloat("_DirectionY"));

			// This records the camera's offset from the rocket. Collision starts a shake, and one
			// frame later the horizontal offset must differ.
			Vector3 before = cam.position - Rocket.GetRigidBody().transform.position;
			ManagerController.Instance.GetCameraController().Collision();
			Do("frames 1");
			Assert.NotEqual(before.x, (cam.position - Rocket.GetRigidBody().transform.position).x);
		}

		[Fact]
		public void TheDevPanelResetsTheSave_TheSceneReloads()
		{
			Start();
			Do("click NewGameButton");
			Round();
			// A finished round leaves saved progress. The developer panel is reached from
			// settings, and one frame lets the thrust label follow the slider to 42.5.
			Do("click ShopButton", "frames 30", "click UpgradesBack", "click MenuButton", "click SettingsButton", "click DevButton", "slide ThrustSlider 42.5", "frames 1");
			Assert.Equal("42.5", Shown("text ThrustValueText:"));
			// ResetPrefs wipes the save and LoadScene reloads the scene. Three frames later the
			// game is back in the menu with 1000 money and a best distance of 0.
			Do("click ResetPrefsButton", "click LoadSceneButton", "frames 3");
			Assert.Equal(GameTaxonomy.PLAYER_MODE.MENU, Mode);
			Assert.Equal("1000", Shown("money:"));
			Assert.Equal(0f, Rocket.GetBestDistance());
			// the reloaded shop's loading panel hides once its tiles are in
			Do("click NewGameButton", "click ShopButton", "frames 30");
			Assert.Null(Shown("slider LoadingSlider"));
		}

		[Fact]
		public void TheMovieStoryAndAtlasToolRun()
		{
			Start();
			// The output marks a played video with [Movie].
			Assert.Contains("[Movie]", Do("click IntroVideoButton"));
			// the picture rises, then the text shows and the story closes itself
			Do("click StoryButton", "frames 1010");
			Assert.Equal("Poland can into space!", Shown("text StoryText:"));
			// Sixty frames after the text appears, the story panel closes.
			Do("frames 60");
			Assert.False(m_scene.Find("StoryPanel").activeInHierarchy);
			// The atlas tool writes PNG files, and they are searched for anywhere under this
			// test's data folder.
			Do("click SettingsButton", "click DevButton", "click AtlasButton", "frames 2");
			Assert.NotEmpty(Directory.GetFiles(m_dataPath, "*.png", SearchOption.AllDirectories));
		}
	}
}
