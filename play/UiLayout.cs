// The scene's canvases (playing, menu, finish) and the tutorial prefab, with their buttons wired.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.View;
using Polandball.Code.View.Tutorials;
using Polandball.Code.View.UI;
using Polandball.Code.View.UI.EndGame;
using Polandball.Code.View.UnityAds;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;

namespace Polandball.Play
{
	public partial class Scene
	{
		// the shop's slots and attributes, and the settings buttons, by the names the scene gives them
		static readonly (PLAYER_ITEMS item, string name)[] ITEMS = { (PLAYER_ITEMS.FUSELAGE, "Fuselage"), (PLAYER_ITEMS.ENGINE, "Engine"),
			(PLAYER_ITEMS.BOOSTER, "Booster"), (PLAYER_ITEMS.WINGS, "Wings"), (PLAYER_ITEMS.HEAD, "Head"), (PLAYER_ITEMS.CONTAINER, "Container") };
		/// <summary>
		/// Each name builds its object names, e.g. "Thrust" gives ThrustAttribute and
		/// ThrustAttributeLabel.
		/// </summary>
		static readonly (PLAYER_ATTRIBUTES attribute, string name)[] ATTRIBUTES = { (PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE, "Money"),
			(PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE, "Thrust"), (PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE, "Armor"), (PLAYER_ATTRIBUTES.WEIGHT_ATTRIBUTE, "Weight"),
			(PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE, "Fuel"), (PLAYER_ATTRIBUTES.DRAG_ATTRIBUTE, "Drag"), (PLAYER_ATTRIBUTES.HANDLING_ATTRIBUTE, "Handling") };
		static readonly (PLAYER_SETTINGS setting, string name)[] SETTINGS = { (PLAYER_SETTINGS.SFX, "Sfx"), (PLAYER_SETTINGS.MUSIC, "Music"),
			(PLAYER_SETTINGS.GRAPHICS_DETAILS, "Graphics"), (PLAYER_SETTINGS.RADAR, "Radar"), (PLAYER_SETTINGS.INPUT, "Input") };
		/// <summary>
		/// Sets nine model tiles per part panel and nine booster prefab paths, root1 to root9.
		/// </summary>
		const int MODELS = 9;

		GameObject NewCanvas(string name)
		{
			GameObject g = Obj(name);
			Add<RectTransform>(g);
			Add<Canvas>(g);
			return g;
		}

		// Flight: money, KM, distance bar, health bar, fuel needle, the hold buttons, pause and back.
		void PlayingCanvas()
		{
			GameObject canvas = NewCanvas("CanvasPlaying");
			Label("MoneyText", canvas, "Money: 0");
			Label("DistanceText", canvas, "KM: 0");
			GameObject health = Obj("HealthBar", canvas);
			// The health bar starts full.
			Add<Slider>(health).value = 1;
			Add<Image>(Obj("HealthFill", health));
			GameObject bar = Obj("DistanceBar", canvas);
			Add<RectTransform>(bar).sizeDelta = new Vector2(30, 400);
			// The bar's maximum is the moon's height, so it fills when the rocket reaches the
			// moon.
			Add<Slider>(bar).maxValue = MOON_HEIGHT;
			// DistanceMarker is inactive because DistanceBarView uses it as its DistancePrefab.
			Add<Image>(Obj("DistanceMarker", canvas, false));
			Add<DistanceBarView>(bar, new { DistancePrefab = O("DistanceMarker"), HeightObject = bar, Parent = bar });
			GameObject gauge = Obj("FuelGauge", canvas);
			Add<Image>(Obj("FuelNeedle", gauge));
			Add<FuelSliderView>(gauge, new { fuel_hand = O("FuelNeedle") });
			Add<OutOfFuel>(Label("FuelWarningText", canvas).gameObject);
			Label("CheckPointText", canvas, "", false);

			// the boost and brake scripts stay active (they also read W/S); their buttons show by input type
			UseBoostersButtonView boost = Add<UseBoostersButtonView>(Obj("BoostControl", canvas), new { rocketView = O("Rocket"), audioManager = O("AudioBooster") });
			UseBrakeButtonView brake = Add<UseBrakeButtonView>(Obj("BrakeControl", canvas), new { rocketView = O("Rocket"), audioManager = O("AudioBrake") });
			Hold(Obj("BoostButtonLeft", canvas), boost.OnClickDown, boost.OnClickUp);
			Hold(Obj("BoostButtonRight", canvas), boost.OnClickDown, boost.OnClickUp);
			Hold(Obj("BrakeButton", canvas), brake.OnClickDown, brake.OnClickUp);
			// Left steers with an axis of -1 and right with +1. Each is a hold button whose
			// release calls OnClickUp.
			foreach (var (name, axis) in new[] { ("LeftButton", -1f), ("RightButton", 1f) })
			{
				GameObject b = Obj(name, canvas);
				SetAxisButtonView steer = Add<SetAxisButtonView>(b, new { Rocket = O("Rocket"), AxisValue = axis });
				Hold(b, steer.OnClick, steer.OnClickUp);
			}
			GameObject pause = Obj("PauseButton", canvas);
			Label("PauseText", canvas, "PAUSED", false);
			PauseButtonView pauseView = Add<PauseButtonView>(pause, new { PauseText = O("PauseText") });
			// As a hold button, pause calls OnClick on press and OnClickUp on release.
			Hold(pause, pauseView.OnClick, pauseView.OnClickUp);

			// the back button presses the pause view too, so the question waits with the flight stopped
			Hold(Obj("BackButton", canvas), pauseView.OnClick, pauseView.OnClickUp);
			GameObject back = Obj("PanelBackToMenu", canvas, false);
			Opens("BackButton", "PanelBackToMenu");
			Label("BackQuestion", back, "Back to the menu?");
			foreach (string name in new[] { "BackYes", "BackNo" })
			{
				BackToMenu view = Add<BackToMenu>(Obj(name, back), new { BackAndExitView = O("Manager"), PauseButtonScript = pause });
				// Each answer runs its BackToMenu handler first, then closes the question and
				// activates nothing.
				Click(name, name == "BackYes" ? view.Click : view.ClickNo, Swap(name, "", "PanelBackToMenu"));
			}
		}

		// The menu: main menu, status, the round hub, shop (parts and attributes), settings, dev panel,
		// rate, ads, no-internet, tutorial background, story and the texture-atlas tool.
		void MenuCanvas()
		{
			// All menu objects are made before any script, because the scripts look their
			// references up by name with O.
			MenuObjects();
			MainMenuScripts();
			HubScripts();
			ShopScripts();
			PanelScripts();
		}

		void MenuObjects()
		{
			GameObject menu = NewCanvas("CanvasMenu");
			GameObject main = Obj("MainMenuPanel", menu);
			GameObject primary = Obj("MainMenuPrimaryPanel", main);
			Objs(primary, "NewGameButton ContinueButton SettingsButton TutorialButton StoryButton IntroVideoButton MerchButton NoAdsButton StoreBuyButton "
				+ "LoginButton AchievementsButton LeaderboardButton");
			// Continue starts hidden. LoadObjects and CheckContinueButton hold it as a reference.
			O("ContinueButton").SetActive(false);
			// The anchor sits at y 3, the same height as PolandBall, which
			// ResetPolandballMenuPosition moves back to it.
			Obj("PolandballMenuAnchor", primary, true, 0, 3);
			GameObject newGame = Obj("NewGamePanel", main, false);
			Label("NewGameQuestion", newGame, "Start a new game? Your progress will be lost.");
			Objs(newGame, "NewGameYes NewGameNo");
			Labels(Obj("StatusPanel", menu), "FuelText ArmorText ThrustText DragText WeightText HandlingText StatusMoneyText StatusDistanceText");

			GameObject hub = Obj("EndGamePanel", menu, false);
			Label("TipsText", hub);
			GameObject banner = Obj("NoAdsBanner", hub, false);
			Label("NoAdsBannerText", banner);
			Obj("NoAdsBannerButton", banner);
			Objs(hub, "PlayButton ShopButton AttributesButton MenuButton");
			foreach (var (_, name) in ITEMS)
			{
				Add<Image>(Obj(name + "PartImage", Obj(name + "PartButton", hub)));
				Add<Image>(Obj(name + "Preview", hub));
			}

			GameObject attributes = Obj("AttributesPanel", menu, false);
			GameObject grid = Obj("AttributesGrid", attributes);
			foreach (var (_, name) in ATTRIBUTES)
			{
				GameObject b = Obj(name + "Attribute", grid);
				Add<Image>(b);
				Label(name + "AttributeLabel", b);
			}
			Obj("AttributesClose", attributes);
			GameObject info = Obj("AttributeInfoPanel", attributes, false);
			Labels(info, "AttributeNameText AttributeCurrentText AttributeNextText AttributeMoneyText");
			Add<Image>(Obj("AttributeImage", info));
			Objs(info, "BuyAttributeButton AttributeInfoBack");

			GameObject shop = Obj("UpgradesPanel", menu, false);
			Add<Slider>(Obj("LoadingSlider", Obj("LoadingPanel", shop)));
			Objs(shop, string.Join(" ", ITEMS.Select(i => i.name + "Tab")));
			foreach (var (_, name) in ITEMS)
			{
				// Only the Fuselage panel is active at the start. The tabs swap between the
				// panels.
				GameObject panel = Obj(name + "Panel", shop, name == "Fuselage");
				for (int i = 0; i < MODELS; i++)
				{
					GameObject tile = Obj(name + "Model" + i, panel);
					Add<Image>(tile);
					// DynamicTab finds the tile's label by this name
					Label("Text", tile);
				}
			}
			Label("BuyButtonText", Obj("BuyButton", shop), "Buy");
			Label("PartsTitle", shop, "Parts");
			Labels(shop, "PropertiesText DescriptionText PriceText UpgradesMoneyText");
			Add<Image>(Obj("SelectedImage", shop));
			Obj("UpgradesBack", shop);

			// active at the start: its script hides it on the first menu frame and then listens
			GameObject poor = Obj("NotEnoughMoneyPanel", menu);
			Label("NotEnoughMoneyText", poor, "Not enough money!");
			Obj("NotEnoughMoneyOk", poor);

			GameObject settings = Obj("SettingsPanel", menu, false);
			foreach (var (_, name) in SETTINGS)
			{
				Label(name + "ButtonText", Obj(name + "Button", settings));
			}
			Label("GraphicsInfoText", settings);
			Objs(settings, "DevButton SettingsBack");

			GameObject dev = Obj("DevPanel", menu, false);
			Obj("ResetPrefsButton", dev);
			Add<Slider>(Obj("ThrustSlider", dev)).maxValue = 100;
			Label("ThrustValueText", dev);
			// The toggle starts off, matching DevInfoText, which starts inactive.
			Add<Toggle>(Obj("DevToggle", dev)).isOn = false;
			Label("DevInfoText", dev, "Developer info on", false);
			Objs(dev, "LoadSceneButton AtlasButton DevBack");

			GameObject rate = Obj("RatePanel", menu, false);
			Label("RateText", rate, "Do you like Polandball? Rate it!");
			Objs(rate, "RateNow RateLater RateNever");
			GameObject ads = Obj("UnityAdsPanel", menu, false);
			Label("LastWinText", ads);
			Objs(ads, "WatchAdButton SkipAdButton");
			GameObject offline = Obj("PanelNoInternet", menu, false);
			Label("NoInternetText", offline, "No internet connection");
			Obj("NoInternetOk", offline);

			Obj("TutorialBackground", menu, false);
			GameObject story = Obj("StoryPanel", menu, false);
			Add<Image>(Obj("StoryImage", story));
			Label("StoryText", story, "Poland can into space!", false);
			Obj("StorySkip", story);
			Label("TextureAtlasTool", menu, "Texture atlas tool", false);
		}

		void MainMenuScripts()
		{
			// The three handlers run in this order: the new-game check without the continue
			// button, the panel swap, then the continue-button check.
			Click("NewGameButton", Add<NewGame>("NewGameButton", new { ContinueButton = O("ContinueButton") }).OnClickWithoutContinueButton,
				Add<EnableOnEnableNewGame>("NewGameButton", new
				{
					ObjectsToActivate = Os("NewGamePanel"), ObjectsToDeactivate = Os("MainMenuPrimaryPanel PolandBall STUFF"),
					ObjectsToActivateNewGame = Os("EndGamePanel"), ObjectsToDeactivateNewGame = Os("MainMenuPanel PolandBall PolandBallColliders STUFF")
				}).OnClick,
				Add<CheckContinueButton>("NewGameButton", new { ContinueButton = O("ContinueButton") }).OnClick);
			// Continue opens the round hub and hides the main menu with its ball and decor.
			Opens("ContinueButton", "EndGamePanel", "MainMenuPanel PolandBall PolandBallColliders STUFF");
			Opens("SettingsButton", "SettingsPanel", "MainMenuPanel PolandBall PolandBallColliders");
			Click("TutorialButton", Add<TutorialActivator>("TutorialButton", new
			{
				parent = O("CanvasMenu"), ObjectsToActivate = Os("TutorialBackground"), ObjectsToDeactivate = Os("MainMenuPrimaryPanel PolandBall STUFF"),
				tutorialClose = O("TutorialBackground"), menuType = 0
			}).OnClick);
			Opens("StoryButton", "StoryPanel");
			Click("IntroVideoButton", Add<ShowIntroYoutube>("IntroVideoButton").OnClickShowVideo);
			Click("MerchButton", Add<Merch>("MerchButton").OnClick);
			Click("NoAdsButton", Add<Merch>("NoAdsButton").OnClickNoAds);
			Click("StoreBuyButton", Add<PolandBall.PolandSoomla.StoreBuy>("StoreBuyButton").OnClick);
			// GPGMenu rides on the login button without being wired to its click.
			Add<GPGMenu>("LoginButton");
			Click("LoginButton", Add<Login>("LoginButton").OnClick);
			Click("AchievementsButton", Add<Login>("AchievementsButton").OnShowAchievments);
			Click("LeaderboardButton", Add<LeaderboardButton>("LeaderboardButton").OnClick);
			Add<ResetPolandballMenuPosition>("PolandballMenuAnchor", new { PolandballMenu = O("PolandBall") });
			Click("NewGameYes", Add<NewGame>("NewGameYes", new { ContinueButton = O("ContinueButton") }).OnClick,
				Swap("NewGameYes", "EndGamePanel", "NewGamePanel MainMenuPanel PolandBallColliders"));
			// "No" restores exactly what NewGameButton hid.
			Opens("NewGameNo", "MainMenuPrimaryPanel PolandBall STUFF", "NewGamePanel");
			Add<ContentUpdater_RocketStatusPanel_Text>("StatusPanel", new
			{
				FuelText = O("FuelText"), ArmorText = O("ArmorText"), ThrustText = O("ThrustText"), DragText = O("DragText"), WeightText = O("WeightText"),
				HandlingText = O("HandlingText"), MoneyText = O("StatusMoneyText"), DistanceText = O("StatusDistanceText")
			});
		}

		// The round hub: launch, shop, attributes, back to the menu, the six part buttons, tips and the house banner.
		void HubScripts()
		{
			Add<Tips>("TipsText", new { TipsTextUI = O("TipsText") });
			Click("NoAdsBannerButton", Add<Merch>("NoAdsBannerButton").OnClickNoAds);
			Add<DelayButtonInputView>("PlayButton", new { Button = O("PlayButton") });
			// CanvasPlaying first: its pause button's OnEnable sets PLAYING, the next two set WAIT_BEFORE_PLAY
			Click("PlayButton", Swap("PlayButton", "CanvasPlaying", "EndGamePanel CanvasMenu"),
				Add<NewGame>("PlayButton", new { ContinueButton = O("ContinueButton") }).OnClickHide,
				Add<UIChangeGameStateOnClick>("PlayButton", new { NextState = PLAYER_MODE.WAIT_BEFORE_PLAY }).OnClick,
				Add<SetPlayerStateView>("PlayButton").OnClick);
			// The shop opens together with its loading panel, which fills LoadingSlider.
			Click("ShopButton", Swap("ShopButton", "UpgradesPanel", "EndGamePanel"), Add<ActivateLoadSlider>("ShopButton", new { LoadPanel = O("LoadingPanel") }).OnClick);
			Opens("AttributesButton", "AttributesPanel");
			Add<DelayButtonInputView>("MenuButton", new { Button = O("MenuButton") });
			Click("MenuButton", Swap("MenuButton", "MainMenuPanel MainMenuPrimaryPanel PolandBall PolandBallColliders STUFF", "EndGamePanel"),
				Add<CheckContinueButton>("MenuButton", new { ContinueButton = O("ContinueButton") }).OnClick);
			foreach (var (item, name) in ITEMS)
			{
				Add<LoadUpgradesButton>(name + "PartButton", new { Upgrade = item, ChildImage = O(name + "PartImage") });
				// A part button opens the shop on that part's panel and hides the other part
				// panels. Its TabActivator then selects the part.
				Click(name + "PartButton", Swap(name + "PartButton", "UpgradesPanel " + name + "Panel", "EndGamePanel " + OtherPanels(name)), TabOpener(name + "PartButton", item));
			}
		}

		// The other part tabs' panels.
		static string OtherPanels(string name)
		{
			// For "Engine" this gives "FuselagePanel BoosterPanel WingsPanel HeadPanel
			// ContainerPanel".
			return string.Join(" ", ITEMS.Where(i => i.name != name).Select(i => i.name + "Panel"));
		}

		// TabActivator: shows the fitted model of the slot.
		UnityEngine.Events.UnityAction TabOpener(string button, PLAYER_ITEMS item)
		{
			// Every call adds another TabActivator to the button, so a tab and a part button each
			// get their own.
			return Add<TabActivator>(button, new { item, PropertiesText = O("PropertiesText"), DescriptionText = O("DescriptionText"), SelectedImage = O("SelectedImage") }).OnClick;
		}

		// The shop: part tabs with nine models each and the buy button; attributes with their info panel.
		void ShopScripts()
		{
			Add<LoadUpgradesPanel>("LoadingPanel", new { LoadingSlider = O("LoadingSlider") });
			foreach (var (item, name) in ITEMS)
			{
				Click(name + "Tab", Swap(name + "Tab", name + "Panel", OtherPanels(name)), TabOpener(name + "Tab", item));
				// One array serves both the tiles' click scripts and DynamicTab's PanelButtons,
				// with index 0 to 8 in the same order.
				GameObject[] tiles = Enumerable.Range(0, MODELS).Select(i => O(name + "Model" + i)).ToArray();
				foreach (GameObject tile in tiles)
				{
					Click(tile, Add<ClickOnUpgradeButton>(tile).OnClick);
				}
				Add<DynamicTab>(name + "Panel", new
				{
					PanelUpgrade = item, PanelButtons = tiles, RocketUpgradeButtonText = Os("PartsTitle"), PropertiesText = O("PropertiesText"),
					PanelMoneyText = O("PriceText"), PanelBuySelectButtonText = O("BuyButtonText"), PanelButton = O("BuyButton"), SelectedImage = O("SelectedImage"),
					DescriptionText = O("DescriptionText"), EndGamePanel_UpgradeButtonImage = O(name + "PartImage"), EndGamePanel_UpgradeComponentImage = O(name + "Preview")
				});
			}
			Click("BuyButton", Add<ClickOnBuyButton>("BuyButton", new { TotalMoneyText = O("UpgradesMoneyText") }).OnClick);
			Opens("UpgradesBack", "EndGamePanel", "UpgradesPanel");

			foreach (var (attribute, name) in ATTRIBUTES)
			{
				// the selection first: the info panel reads it when it opens
				Click(name + "Attribute", Add<ClickOnAtributeButton>(name + "Attribute", new { Attribute = attribute, TextLabel = O(name + "AttributeLabel") }).OnClick,
					Swap(name + "Attribute", "AttributeInfoPanel", "AttributesGrid"));
			}
			// Closing activates nothing and only hides the attributes panel.
			Opens("AttributesClose", "", "AttributesPanel");
			Add<LoadAttributePanel>("AttributeInfoPanel", new
			{
				AttributeName = O("AttributeNameText"), CurrentValue = O("AttributeCurrentText"), NextValue = O("AttributeNextText"),
				TotalMoneyValue = O("AttributeMoneyText"), AttributeImage = O("AttributeImage"), BuyButton = O("BuyAttributeButton")
			});
			Click("BuyAttributeButton", Add<ClickOnAttributeBuyButton>("BuyAttributeButton").OnClick);
			Opens("AttributeInfoBack", "AttributesGrid", "AttributeInfoPanel");
			Add<UIScaleEffect>("NotEnoughMoneyPanel");
			Click("NotEnoughMoneyOk", Add<NotEnoughMoneyView>("NotEnoughMoneyOk", new { parent = O("NotEnoughMoneyPanel") }).OnClick);
		}

		// Settings, dev panel, rate, ads, no internet, tutorial background, story and the atlas tool.
		void PanelScripts()
		{
			foreach (var (setting, name) in SETTINGS)
			{
				// All settings buttons share GraphicsInfoText as their extra text.
				Click(name + "Button", Add<SettingsPanel>(name + "Button", new { Text = O(name + "ButtonText"), AdditionalText = O("GraphicsInfoText"), Settings = setting }).OnClick);
			}
			Opens("DevButton", "DevPanel", "SettingsPanel");
			Opens("SettingsBack", "MainMenuPanel MainMenuPrimaryPanel PolandBall PolandBallColliders", "SettingsPanel");

			Click("ResetPrefsButton", Add<ResetPlayerPrefs_DevPanel>("ResetPrefsButton").OnClick);
			Add<DevPanelModifier>("ThrustSlider", new { modifier = DEV_PANEL_MODIFIER.THRUST_ACCEL, ValueText = O("ThrustValueText") });
			// a toggle's click flips it; the change calls the script
			ToggleGameObjectActivation devToggle = Add<ToggleGameObjectActivation>("DevToggle", new { GameObjects = Os("DevInfoText") });
			// The new value is ignored. OnClick runs on every change, including flips made by
			// code.
			O("DevToggle").GetComponent<Toggle>().onValueChanged.AddListener(on => devToggle.OnClick());
			Click("LoadSceneButton", Add<LoadSceneClickOnButtonView>("LoadSceneButton", new { SceneName = "Main" }).OnClick);
			Opens("AtlasButton", "TextureAtlasTool");
			Opens("DevBack", "SettingsPanel", "DevPanel");
			Add<TextureAtlas>("TextureAtlasTool", new
			{
				texturesSmallRedo = new[] { Asset<Texture2D>("Textures/Atlas/ball"), Asset<Texture2D>("Textures/Atlas/rocket"), Asset<Texture2D>("Textures/Atlas/moon") }
			});

			Add<RateApp>("RatePanel", new { ObjectsToDeactivate = Os("MainMenuPrimaryPanel") });
			foreach (string name in new[] { "RateNow", "RateLater", "RateNever" })
			{
				RateAppButtons rate = Add<RateAppButtons>(name);
				// Every rate answer closes the panel and brings back the primary menu.
				Click(name, name == "RateNow" ? rate.OnRate : name == "RateLater" ? rate.OnRateLater : rate.OnDontRate, Swap(name, "MainMenuPrimaryPanel", "RatePanel"));
			}

			// the ad button hides itself when clicked; the panel shows it again each time it opens
			Add<UnityEnablePanel>("UnityAdsPanel", new { LastWin = O("LastWinText") });
			// The ad panel shows WatchAdButton on each enable, because the button hides itself
			// when clicked.
			Add<EnableOnEnable>("UnityAdsPanel", new { ON_ENABLE_ObjectsToActivate = Os("WatchAdButton") });
			Click("WatchAdButton", Add<UnityAdButton>("WatchAdButton", new
			{
				UnityAdManager = O("Ads"), ObjectsToActivate = Os("EndGamePanel"), ObjectsToDeactivate = Os("UnityAdsPanel"), NoInternetConnPanel = O("PanelNoInternet")
			}).OnClickShowAd);
			Opens("SkipAdButton", "EndGamePanel", "UnityAdsPanel");
			Opens("NoInternetOk", "", "PanelNoInternet");

			Add<Tutorial_Load>("TutorialBackground", new { ObjectsToActivate_MainMenu = Os("MainMenuPrimaryPanel PolandBall STUFF") });
			Add<Story1>("StoryPanel", new { poland = O("StoryImage"), Text = O("StoryText") });
			// The skip button forces the 30-second timer on StoryPanel to end; it does not wait
			// for it.
			Click("StorySkip", Add<DisableAfterDelayView>("StoryPanel", new { Delay = 30f, audioMusic = O("AudioMusic") }).ForceDisable);
		}

		// The finish panels (mobile and desktop): the round ends, the end movie plays, the ball sits on top.
		void FinishCanvas()
		{
			GameObject canvas = NewCanvas("CanvasFinish");
			// "" builds the mobile panel and "PC" builds the desktop one. MoonView is handed only
			// the one matching the platform.
			foreach (string suffix in new[] { "", "PC" })
			{
				GameObject panel = Obj("FinishGame" + suffix, canvas, false);
				Label("FinishText" + suffix, panel, "You reached the moon!");
				Obj("FinishAnchor" + suffix, panel, true, 0, 2);
				Obj("FinishOk" + suffix, panel);
				// Both panels get every finish script, whichever one MoonView opens.
				Add<EndGamePanel>(panel, new { CanvasPlaying = O("CanvasPlaying") });
				Add<EndGameLogicView>(panel, new { MovieName = "end.mp4" });
				Add<ResetPolandballFinishGamePosition>(panel, new { Ball = O("PolandBallFinish"), ResetTransform = O("FinishAnchor" + suffix) });
				// OK returns to the main menu and hides both the finish panel and the round hub.
				Opens("FinishOk" + suffix, "MainMenuPanel MainMenuPrimaryPanel PolandBall PolandBallColliders", "FinishGame" + suffix + " EndGamePanel");
			}
		}

		// The tutorial prefab TutorialActivator loads: a close button, side buttons and four pages
		// with next, back and close; registered under both platform paths, outside the scene.
		void TutorialPrefab()
		{
			// While m_asset is set, the prefab's inner names stay out of the scene names.
			m_asset = true;
			GameObject root = Obj("Tutorial_Menu");
			Add<RectTransform>(root);
			GameObject close = Obj("TutClose", root);
			Click(close, Add<TutorialExit>(close).OnClose);
			// Four pages give four side buttons and "Tutorial page k of 4" labels.
			var pages = new GameObject[4];
			for (int k = 1; k <= pages.Length; k++)
			{
				GameObject side = Obj("TutSide" + k, root);
				// Side button k opens tutorial k-1, so TutSide1 opens the first TUTORIALS value.
				Click(side, Add<TutorialSideButtons>(side, new { tutorial = (TUTORIALS)(k - 1) }).OnClick);
			}
			for (int k = 1; k <= pages.Length; k++)
			{
				// Only page 1 starts active. The pages array is filled here and handed to
				// TutorialMenu below.
				GameObject page = pages[k - 1] = Obj("TutPage" + k, root, k == 1);
				Label("TutText" + k, page, "Tutorial page " + k + " of " + pages.Length);
				GameObject next = Obj("TutNext" + k, page), back = Obj("TutBack" + k, page), exit = Obj("TutPanelClose" + k, page);
				Click(next, Add<Tutorial_ClickContinueBack>(next).OnClickContinue);
				Click(back, Add<Tutorial_ClickContinueBack>(back).OnClickBack);
				Click(exit, Add<TutorialExit>(exit).OnCloseFromPanel);
			}
			Add<TutorialMenu>(root, new { Tutorials = pages });
			// One root object serves both the mobile and the PC path.
			Resources.Register("Prefabs/Tutorials/Tutorial_Menu", root);
			Resources.Register("Prefabs/Tutorials/Tutorial_Menu_PC", root);
			// an asset now: a prefab's root is active, so its clone wakes when it is made
			root.SetActive(true);
			m_asset = false;
		}
	}
}
