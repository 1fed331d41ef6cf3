// The scene's world: manager, audio, camera, rocket, terrain, background, moon, spawners and their templates.
using System.Collections.Generic;
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.View;
using Polandball.Code.View.NPC;
using Polandball.Code.View.UI;
using Polandball.Code.View.UnityAds;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;
using MOVE = Polandball.Code.View.NPCMovementView.MOVEMENT_TYPE;

namespace Polandball.Play
{
	public partial class Scene
	{
		// the rocket's part slots (RocketComponentsView) and effects (RocketView)
		static readonly string[] SLOTS = { "Helmet", "Fuselage", "Wings", "FuelContainer", "Boosters", "Engine" };
		/// <summary>
		/// Each name becomes an inactive child of the rocket with its own ParticleSystem.
		/// WorldScripts then fetches them by these exact names for RocketView and
		/// RocketComponentsView, so renaming one here means changing the matching O(...) lookup
		/// too.
		/// </summary>
		static readonly string[] FX = { "HitFx", "FuelFx", "HealthFx", "FireEngineFx", "MagnetFx", "BoostCountryFx", "BoostCountryFx2", "SmokeTrail", "ExplosionFx" };
		/// <summary>
		/// Each name becomes a child of Audio with its own AudioSource, and WorldScripts later adds
		/// an AudioSettingsView to each one. AudioMusic is the only one given a clip, and it is set
		/// to loop.
		/// </summary>
		static readonly string[] AUDIO = { "AudioMusic", "AudioSFX", "AudioRocketEngine", "AudioVoice", "AudioCrash", "AudioBooster", "AudioBrake", "AudioUI" };
		// the order Unity wakes the roots in: the manager first, since every other Awake uses
		// ManagerController.Instance; CanvasPlaying, the finish ball and the templates stay inactive
		static readonly string[] ACTIVATION = { "Manager", "EventSystem", "MainCamera", "Audio", "LaunchPad", "Rocket", "Terrain", "Background", "Moon",
			"Spawner", "CloudSpawner", "CheckPoints", "BestDistance", "Radar", "PickupLabels", "Ads", "PolandBall", "PolandBallColliders", "STUFF",
			"CanvasMenu", "CanvasFinish" };
		// the moon is at the top of the distance bar (PlayerModel.TotalDistance); the rocket
		// (radius 1) starts overlapping the terrain, whose top is at 0
		const float MOON_HEIGHT = 5000;
		/// <summary>
		/// The camera, launch pad and rocket all start at this y. The terrain is centred at -10
		/// with a height of 20, so its box spans -20 to 0. With radius 1 the rocket's bottom is at
		/// -0.05, just inside it.
		/// </summary>
		const float START_HEIGHT = 0.95f;
		// building a template or prefab: its inner names are not scene names
		bool m_asset;

		// Unity's scene load: every object, its components and references, then activation in order.
		void Load()
		{
			// Both collections are emptied first, so a repeated Load does not keep entries from an
			// earlier build.
			m_objects.Clear();
			m_hold.Clear();
			// The world objects and the three canvases come before WorldScripts. WorldScripts
			// looks up canvas objects such as ContinueButton, HealthBar and EndGamePanel by name,
			// so they must already exist.
			WorldObjects();
			PlayingCanvas();
			MenuCanvas();
			FinishCanvas();
			WorldScripts();
			Templates();
			TutorialPrefab();
			BoostersPrefab();
			ApplyFields();
			// Activation follows the ACTIVATION array, not the order the builders created things
			// in. A root not named there is not activated by this loop.
			foreach (string root in ACTIVATION)
			{
				O(root).SetActive(true);
			}
		}

		void WorldObjects()
		{
			// Manager gets no components here. WorldScripts adds ManagerController and the rest
			// once every object they reference has been built.
			Obj("Manager");
			Add<UnityEngine.EventSystems.EventSystem>(Obj("EventSystem"));
			GameObject audio = Obj("Audio");
			foreach (string name in AUDIO)
			{
				Add<AudioSource>(Obj(name, audio));
			}
			// AudioMusic is fetched back by name after the loop; it is the only source configured
			// here.
			AudioSource music = O("AudioMusic").GetComponent<AudioSource>();
			music.clip = Asset<AudioClip>("Audio/Music");
			music.loop = true;

			// The camera sits at z -20. This is the same value passed as cameraZoomZ to CameraView
			// and as ZoomZ to TerrainView in WorldScripts.
			GameObject cam = Obj("MainCamera", null, true, 0, START_HEIGHT, -20);
			cam.tag = "MainCamera";
			Add<Camera>(cam).fieldOfView = 35;
			// LaunchPad marks the start point. RocketView gets it as ResetTransform and
			// ChangeBlendFactorOnMaterialsWhenClose as ReferenceTransform.
			Obj("LaunchPad", null, true, 0, START_HEIGHT);

			GameObject rocket = Obj("Rocket", null, true, 0, START_HEIGHT);
			Add<Rigidbody2D>(rocket);
			// Radius 1 together with START_HEIGHT 0.95 makes the rocket begin slightly sunk into
			// the terrain's top edge.
			Add<CircleCollider2D>(rocket).radius = 1;
			Add<SpriteRenderer>(rocket);
			foreach (string slot in SLOTS)
			{
				Obj(slot, rocket);
			}
			// The parachute starts inactive. RocketComponentsView receives it, and ParachuteView
			// is added to it in WorldScripts.
			Obj("Parachute", rocket, false);
			foreach (string fx in FX)
			{
				Add<ParticleSystem>(Obj(fx, rocket, false));
			}

			GameObject terrain = Obj("Terrain", null, true, 0, -10);
			// A 400 by 20 box centred at (0, -10) covers x from -200 to 200 and y from -20 to 0.
			Add<BoxCollider2D>(terrain).size = new Vector2(400, 20);
			Add<Renderer>(terrain).sharedMaterial = Asset<Material>("Materials/Terrain");
			// The background sits at z 10, behind the rocket at z 0. Its material is the same
			// asset WorldScripts gives BackGroundView, ChangeBackgroundColor and the camera blend
			// component.
			Add<Renderer>(Obj("Background", null, true, 0, 0, 10)).sharedMaterial = Asset<Material>("Materials/Background");
			GameObject moon = Obj("Moon", null, true, 0, MOON_HEIGHT);
			CircleCollider2D moonCollider = Add<CircleCollider2D>(moon);
			moonCollider.isTrigger = true;
			// A trigger of radius 30 at y 5000 reaches down to y 4970, so the rocket touches it
			// before reaching MOON_HEIGHT.
			moonCollider.radius = 30;
			Add<SpriteRenderer>(moon);

			Obj("Spawner");
			GameObject clouds = Obj("CloudSpawner");
			// Four markers at the origin differ only in z: Near runs from -5 to 0 and Far from 5
			// to 20. SimpleSpawnerView's two regions use them as start and end.
			Obj("CloudNearStart", clouds, true, 0, 0, -5);
			Obj("CloudNearEnd", clouds, true, 0, 0, 0);
			Obj("CloudFarStart", clouds, true, 0, 0, 5);
			Obj("CloudFarEnd", clouds, true, 0, 0, 20);
			Obj("CheckPoints");
			GameObject best = Obj("BestDistance");
			// The line and the label start inactive. BestDistanceView receives them as
			// lineRenderer and TextPrefab.
			Add<LineRenderer>(Obj("BestDistanceLine", best, false));
			Label("BestDistanceLabel", best, "Best distance", false);
			Obj("Radar");
			GameObject labels = Obj("PickupLabels");
			// Money, health and fuel labels are handed to RocketEventsUIView as its three UI
			// texts.
			Label("MoneyLabel", labels);
			Label("HealthLabel", labels);
			Label("FuelLabel", labels);
			Obj("Ads");

			// the menu's jelly ball and its decor; the finish panel's ball
			GameObject ball = Obj("PolandBall", null, true, 0, 3);
			Add<SpriteRenderer>(ball);
			Add<UnityJellySprite>(ball);
			Obj("PolandBallColliders");
			Obj("STUFF");
			// PolandBallFinish is not in ACTIVATION, so Load never activates it.
			Add<UnityJellySprite>(Obj("PolandBallFinish"));
		}

		void WorldScripts()
		{
			GameObject manager = O("Manager"), cam = O("MainCamera"), rocket = O("Rocket");
			Add<ManagerController>(manager);
			Add<GoogleAnalyticsView>(manager);
			Add<PolandBall.PolandSoomla.InitSoomla>(manager);
			// Several keys below differ from the object names they hold, such as SecondaryPanel
			// taking SettingsPanel and NotEnoughMoney taking NotEnoughMoneyPanel, so a renamed
			// panel must be changed in both places.
			Add<LoadObjects>(manager, new { ContinueButton = O("ContinueButton"), RatePanel = O("RatePanel") });
			Add<BackAndExitView>(manager, new
			{
				MainMenuPanel = O("MainMenuPanel"), NewGamePanel = O("NewGamePanel"), MainMenuPrimaryPanel = O("MainMenuPrimaryPanel"),
				EndGamePanel = O("EndGamePanel"), AttributesPanel = O("AttributesPanel"), UpgradesPanel = O("UpgradesPanel"),
				SecondaryPanel = O("SettingsPanel"), CanvasPlaying = O("CanvasPlaying"), FinishGame = O("FinishGame"), FinishGamePC = O("FinishGamePC"),
				ContinueButton = O("ContinueButton"), PolandBall = O("PolandBall"), PolandBallColliders = O("PolandBallColliders"),
				PauseButton = O("PauseButton"), STUFF = O("STUFF"), NotEnoughMoney = O("NotEnoughMoneyPanel"), UnityAdsPanel = O("UnityAdsPanel"),
				PauseText = O("PauseText"), PanelBackToMenu = O("PanelBackToMenu"), PanelNoInternet = O("PanelNoInternet"),
				AudioSFX = O("AudioSFX"), AudioRocketEngine = O("AudioRocketEngine")
			});
			foreach (string name in AUDIO)
			{
				Add<AudioSettingsView>(O(name));
			}

			// One material asset is shared by the camera blend, background parallax and background
			// colour components, so all three act on the same material.
			Material background = Asset<Material>("Materials/Background");
			Add<CameraView>(cam, new { mainCamera = cam, player = rocket, cameraZoomZ = -20f });
			Add<ChangeCameraViewAngleBasedOnExternalValue>(cam);
			Add<ChangeBlendFactorOnMaterialsWhenClose>(cam, new
			{
				BackgroundMaterial = background, CloudMaterials = new[] { Asset<Material>("Materials/Cloud1"), Asset<Material>("Materials/Cloud2") },
				ReferenceTransform = O("LaunchPad"), MoonTransform = O("Moon")
			});

			Add<ActorTypeView>(rocket, new { Type = ACTOR_TYPE.PLAYER });
			Add<PlayerAudioCollision>(rocket, new
			{
				audioManager = O("AudioSFX"), audioManagerEngine = O("AudioRocketEngine"), audioManagerVoice = O("AudioVoice"), audioManagerCrash = O("AudioCrash")
			});
			// The rocket GameObject itself is passed as rigidBody; it carries the Rigidbody2D
			// added in WorldObjects.
			Add<RocketVelocityView>(rocket, new { rigidBody = rocket });
			Add<RocketComponentsView>(rocket, new
			{
				Helmet = O("Helmet"), Fuselage = O("Fuselage"), Wings = O("Wings"), Fuel_Container = O("FuelContainer"), Boosters = O("Boosters"),
				Engine = O("Engine"), ExplosionParticleSystem = O("ExplosionFx"), Parachute = O("Parachute")
			});
			Add<RocketView>(rocket, new
			{
				MainCamera = cam, MoneyText = O("MoneyText"), DistanceText = O("DistanceText"), HealthBarSlider = O("HealthBar"), HealthBarFill = O("HealthFill"),
				DistanceBar = O("DistanceBar"), StartDelay = 0.5f, ChangeFOV = cam, ResetTransform = O("LaunchPad"), UpType = UP_TYPE.PLAYER_UP,
				BoostButtonLeft = O("BoostButtonLeft"), BoostButtonRight = O("BoostButtonRight"), BrakeButton = O("BrakeButton"),
				LeftButton = O("LeftButton"), RightButton = O("RightButton"),
				fuelParticle = O("FuelFx"), hitParticle = O("HitFx"), healthParticle = O("HealthFx"), fireEngineParticle = O("FireEngineFx"),
				magnetParticle = O("MagnetFx"), boostParticle_from_country = O("BoostCountryFx"), boostParticle_from_country2 = O("BoostCountryFx2"),
				SmokeTrail = O("SmokeTrail"), CanvasPlaying = O("CanvasPlaying"), CanvasMenu = O("CanvasMenu"), EndGamePanel = O("EndGamePanel")
			});
			Add<ParachuteView>(O("Parachute"));

			Add<BackGroundView>(O("Background"), new { MainCamera = cam, player = rocket, ParallaxMaterial = background, ParallaxSpeed = 0.01f });
			Add<ChangeBackgroundColor>(O("Background"), new
			{
				BackgroundMaterial = background, MainCamera = cam,
				predefinedColors = new[] { new Color(0.4f, 0.7f, 1f), new Color(0.2f, 0.4f, 0.8f), new Color(0.9f, 0.6f, 0.4f), new Color(0.1f, 0.1f, 0.3f) }
			});
			Add<TerrainView>(O("Terrain"), new { MainCamera = cam, player = rocket, ZoomZ = -20f, ParallaxSpeed = 0.01f, ParallaxMaterial = Asset<Material>("Materials/Terrain") });
			Add<TerrainCollisionView>(O("Terrain"));
			Add<ActorTypeView>(O("Moon"), new { Type = ACTOR_TYPE.MOON });
			// m_mobile selects which finish panel the moon opens: FinishGame on mobile, otherwise
			// FinishGamePC.
			Add<MoonView>(O("Moon"), new { FinishGamePanel = O(m_mobile ? "FinishGame" : "FinishGamePC") });

			Add<CheckPointView>(O("CheckPoints"), new { CheckPointTextUI = O("CheckPointText"), audioManager = O("AudioSFX") });
			Add<BestDistanceView>(O("BestDistance"), new { lineRenderer = O("BestDistanceLine"), TextPrefab = O("BestDistanceLabel"), audioManager = O("AudioSFX") });
			Add<RadarView>(O("Radar"), new { RocketTransform = rocket, SpawnerView = O("Spawner") });
			Add<RocketEventsUIView>(O("PickupLabels"), new { UIText_Money = O("MoneyLabel"), UIText_Health = O("HealthLabel"), UIText_Fuel = O("FuelLabel") });
			Add<UnityAdManager>(O("Ads"), new { ObjectsToActivate = Os("UnityAdsPanel"), ObjectsToDeactivate = Os("EndGamePanel") });
			Add<NoAdsBanner>(O("Ads"), new { AdReplacement = O("NoAdsBanner"), AdReplacementText = O("NoAdsBannerText") });
		}

		// Spawner templates, one per actor type that spawns (inactive; the spawner clones them), and the clouds.
		void Templates()
		{
			// Until m_asset is reset at the end of this method, built objects count as template
			// parts. This lets every country ball reuse child names such as Body, Props and Fx.
			m_asset = true;
			var templates = new List<GameObject>();
			// The pickups come first so that Serbia's throw list can find Tpl_POTATO and Tpl_BEER
			// in templates. All six get trigger colliders of radius 0.6.
			foreach (ACTOR_TYPE type in new[] { ACTOR_TYPE.MONEY, ACTOR_TYPE.FUEL, ACTOR_TYPE.BURGER, ACTOR_TYPE.MAGNET, ACTOR_TYPE.POTATO, ACTOR_TYPE.BEER })
			{
				GameObject pickup = Template(type, true);
				// Only money, fuel and burgers get a MagnetView, so the magnet pulls those three
				// and never potatoes or beer.
				if (type == ACTOR_TYPE.MONEY || type == ACTOR_TYPE.FUEL || type == ACTOR_TYPE.BURGER)
				{
					Add<MagnetView>(pickup, new { rocket = O("Rocket") });
				}
				templates.Add(pickup);
			}
			// The loop walks the enum's numeric range, so every type declared between BELGIUM and
			// USA_2 inclusive becomes a country ball. Reordering the enum changes which ones
			// spawn.
			for (ACTOR_TYPE type = ACTOR_TYPE.BELGIUM; type <= ACTOR_TYPE.USA_2; type++)
			{
				templates.Add(CountryBall(type, templates));
			}
			// The spawner receives one list holding the pickups first, then the country balls.
			Add<SpawnerView>(O("Spawner"), new { Camera = O("MainCamera"), Objects = templates });

			var clouds = new List<GameObject>();
			// Tpl_Cloud1 and Tpl_Cloud2 use Materials/Cloud1 and Cloud2, the same materials the
			// camera's blend component receives as CloudMaterials.
			for (int i = 1; i <= 2; i++)
			{
				GameObject cloud = Obj("Tpl_Cloud" + i);
				Add<ActorTypeView>(cloud, new { Type = ACTOR_TYPE.CLOUD });
				Add<CloudSettingsView>(cloud);
				Add<SpriteRenderer>(Obj("cloud", cloud)).sharedMaterial = Asset<Material>("Materials/Cloud" + i);
				clouds.Add(cloud);
			}
			// Both regions fade sprites between alpha 0.3 and 1. Near uses depth -1 and Far uses
			// -2.
			Add<SimpleSpawnerView>(O("CloudSpawner"), new
			{
				PlayerTransform = O("Rocket"), cam = O("MainCamera"), Objects = clouds,
				Regions = new[]
				{
					Value<RegionTransforms>(new { RegionName = "Near", StartRegion = O("CloudNearStart"), EndRegion = O("CloudNearEnd"), SpriteAlphaMin = 0.3f, SpriteAlphaMax = 1f, Depth = -1 }),
					Value<RegionTransforms>(new { RegionName = "Far", StartRegion = O("CloudFarStart"), EndRegion = O("CloudFarEnd"), SpriteAlphaMin = 0.3f, SpriteAlphaMax = 1f, Depth = -2 })
				}
			});
			m_asset = false;
		}

		GameObject Template(ACTOR_TYPE type, bool trigger)
		{
			GameObject g = Obj("Tpl_" + type);
			Add<ActorTypeView>(g, new { Type = type });
			// Gravity scale 0 keeps templates from falling under physics; any motion comes from
			// their own components.
			Add<Rigidbody2D>(g).gravityScale = 0;
			CircleCollider2D collider = Add<CircleCollider2D>(g);
			collider.isTrigger = trigger;
			// Trigger templates get radius 0.6, and solid ones radius 1, matching the rocket's
			// radius.
			collider.radius = trigger ? 0.6f : 1;
			return g;
		}

		// A country ball: its movement, graphics-detail props and effect, and a few cosmetic parts.
		GameObject CountryBall(ACTOR_TYPE type, List<GameObject> templates)
		{
			// Holland, Italy and Jamaica are the only countries with trigger colliders, so the
			// rocket passes through them; every other country is solid.
			bool pusher = type == ACTOR_TYPE.HOLLAND || type == ACTOR_TYPE.ITALY || type == ACTOR_TYPE.JAMAICA;
			GameObject g = Template(type, pusher);
			// The first matching line wins. For example, CHINA gives GRAVITATIONAL_PULL, and any
			// type not named here, such as MEXICO, SERBIA or JAPAN, falls through to RANDOM.
			MOVE move = pusher ? MOVE.FRIENDLY_BOOST
				: type == ACTOR_TYPE.CHINA || type == ACTOR_TYPE.RUSSIA_2 ? MOVE.GRAVITATIONAL_PULL
				: type == ACTOR_TYPE.CANADA || type == ACTOR_TYPE.USA ? MOVE.FOLLOW_ROCKET
				: type == ACTOR_TYPE.RUSSIA ? MOVE.KAMIKAZE
				: type == ACTOR_TYPE.BELGIUM ? MOVE.LINEAR
				: type == ACTOR_TYPE.GREECE || type == ACTOR_TYPE.GERMANY ? MOVE.TOTALLY_RANDOM
				: type == ACTOR_TYPE.NORTH_COREEA ? MOVE.STATIC
				: type == ACTOR_TYPE.FRANCE ? MOVE.GRAVITATE_AROUND
				: MOVE.RANDOM;
			Add<NPCMovementView>(g, new { MovementType = move });
			GameObject body = Obj("Body", g);
			SpriteRenderer sprite = Add<SpriteRenderer>(body);
			sprite.sharedMaterial = Asset<Material>("Materials/Ball");
			GameObject props = Obj("Props", g);
			Add<BallSettings>(g, new { deactivateLow = new[] { props }, changeLowMaterials = new[] { body }, defaultMaterial = Asset<Material>("Materials/BallLow") });
			// Every country ball gets an inactive Fx child with a ParticleSystem, handed to
			// NPCStopEfx as Effect.
			Add<NPCStopEfx>(g, new { Effect = Fx("Fx", g) });
			if (type == ACTOR_TYPE.BELGIUM)
			{
				Add<EyeBlinkView>(g, new { m_PupilLeft = Add<SpriteRenderer>(Obj("PupilLeft", body)), m_PupilRight = Add<SpriteRenderer>(Obj("PupilRight", body)) });
			}
			if (type == ACTOR_TYPE.USA)
			{
				GameObject wings = Obj("Wings", g);
				Add<SpriteRenderer>(wings);
				Add<NPCWingRotationView>(wings, new { RotationSpeed = 60f });
				Add<WingsSettings>(g, new { changeLowMaterials = wings, changeMediumMaterials = wings, defaultMaterial = Asset<Material>("Materials/BallLow"), WingsMaterial = Asset<Material>("Materials/Wings") });
			}
			if (type == ACTOR_TYPE.MEXICO)
			{
				Add<NPCBikeRotationView>(Obj("Bike", g), new { RotationSpeed = 30f });
			}
			if (type == ACTOR_TYPE.SERBIA || type == ACTOR_TYPE.JAPAN)
			{
				NPCWeaponRotate weapon = Add<NPCWeaponRotate>(Obj("Weapon", g));
				Add<TriggerWeaponRotation>(g, new { npcwr = weapon, WeaponEffect = Fx("WeaponFx", g) });
			}
			if (type == ACTOR_TYPE.SERBIA)
			{
				// throws potatoes and beer (spawner templates too) at the rocket
				Add<NPCThrowItemView>(g, new { Children = templates.FindAll(t => t.name == "Tpl_POTATO" || t.name == "Tpl_BEER"), SpawnPoint = Obj("ThrowPoint", g, true, 0, 1) });
			}
			if (type == ACTOR_TYPE.CHINA)
			{
				// squashes on a hit: the sprite moves into a new scaling layer each time
				GameObject inner = Obj("Sprite", body);
				Add<SpriteRenderer>(inner);
				// This trigger of radius 1.2 is larger than China's solid collider of radius 1.
				CircleCollider2D touch = Add<CircleCollider2D>(inner);
				touch.isTrigger = true;
				touch.radius = 1.2f;
				GameObject prop = Obj("Prop", inner);
				Add<NPCPropRescaleOnCollision>(prop, new { MaxScale = new Vector2(1.2f, 1.2f), ScaleSpeed = 1f });
				// Layer starts inactive and is passed to NPCRescaleOnCollision as
				// NewParentingLayer.
				GameObject layer = Obj("Layer", g, false);
				Add<NPCReturnToInitialScale>(layer, new { MainSprite = inner });
				Add<NPCRescaleOnCollision>(inner, new { PlayerTransform = O("Rocket"), CurrentParent = body, NewParentingLayer = layer, NPCProps = new[] { prop } });
			}
			return g;
		}

		GameObject Fx(string name, GameObject parent)
		{
			// Effects are created inactive, like the rocket's effects.
			GameObject fx = Obj(name, parent, false);
			Add<ParticleSystem>(fx);
			return fx;
		}

		// The boosters part RocketComponentsView loads for every booster model: its two effects and
		// the BoosterFxActivation that drives them; registered outside the scene.
		void BoostersPrefab()
		{
			// The flag keeps BoosterFx1 and BoosterFx2 from being treated as scene names while the
			// part is built.
			m_asset = true;
			GameObject root = Obj("BoostersPart");
			GameObject fx1 = Obj("BoosterFx1", root, false), fx2 = Obj("BoosterFx2", root, false);
			Add<ParticleSystem>(fx1);
			Add<ParticleSystem>(fx2);
			Add<BoosterFxActivation>(root, new { boosterFx1 = fx1, boosterFx2 = fx2 });
			for (int k = 1; k <= MODELS; k++)
			{
				// The same root object is registered under every path from root1 to root{MODELS},
				// so every booster model resolves to this one object.
				Resources.Register("Prefabs/Rocket/Boosters/root" + k, root);
			}
			root.SetActive(true);
			m_asset = false;
		}
	}
}
