/*
 * Runs rounds without a scene. A ManagerController is created on a GameObject, the save is loaded
 * through its XMLController, and a bare Rigidbody2D becomes the rocket body, with the moon set at
 * 384400 real units and a height of 5000. Fly resets the round, then repeats the physics step, a
 * PlayerLoop frame and the fuel update until OnBeforeEndGameEvent fires or the frame cap is
 * reached. Tests then call EndGame, UpdateHealth, ComputeCheckPoint and the spawner directly. The
 * two lists record every event argument in order, so the tests can check that an event fired
 * exactly once.
 */
using System.Collections.Generic;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.View;
using UnityEngine;
using Xunit;

namespace Polandball.Tests
{
	/// <summary>
	/// Rounds through ManagerController as the engine stand-in creates it, the rocket flown as
	/// RocketView flies it: physics each fixed step, fuel each frame.
	/// </summary>
	public class RoundTests : Saves
	{
		/// <summary>
		/// The manager and the controllers it hands out are shared by Fly and the tests.
		/// </summary>
		ManagerController m_manager;
		RocketController m_rocket;
		Rigidbody2D m_body;
		/// <summary>
		/// These lists are appended to by the event handlers set up in the constructor, and they
		/// are never cleared during a test.
		/// </summary>
		List<GameTaxonomy.BEFORE_END_TYPE> m_beforeEnd = new List<GameTaxonomy.BEFORE_END_TYPE>();
		List<GameTaxonomy.ENDGAME> m_end = new List<GameTaxonomy.ENDGAME>();

		public RoundTests()
		{
			// PlayerLoop.Reset runs before the manager is created and again in Dispose, which
			// brackets each test.
			PlayerLoop.Reset();
			m_manager = new GameObject("Manager").AddComponent<ManagerController>();
			XMLController xml = m_manager.GetXMLController();
			// Each load step must succeed, and && stops at the first one that fails.
			Assert.True(xml.UpdateSettingsOnStart() && xml.UpdateStatusOnStart() && xml.UpdateAttributesOnStart() && xml.UpdateUpgradesOnStart());
			xml.UpdatePlayerProperties();

			GameObject start = new GameObject("Start");
			GameObject rocket = new GameObject("Rocket");
			m_body = rocket.AddComponent<Rigidbody2D>();
			m_rocket = m_manager.GetRocketController();
			m_rocket.SetRigidBody(m_body, start.transform);
			// Scene height converts to reported distance at the ratio 384400 / 5000; for example,
			// a best height of 300 reports 300 × 384400 / 5000 = 23064.
			m_rocket.SetDistanceMoon(384400, 5000);
			m_rocket.OnBeforeEndGameEvent += t => m_beforeEnd.Add(t);
			m_rocket.EndGameEvent += t => m_end.Add(t);
		}

		public override void Dispose()
		{
			PlayerLoop.Reset();
			base.Dispose();
		}

		// from the play button to the end of the round or maxFrames, and the height reached
		float Fly(int maxFrames = 5000)
		{
			// Health, mode, fuel and start time are reset before each flight, the same way the
			// play button does it.
			m_rocket.ResetHealth();
			m_manager.PlayerMode = GameTaxonomy.PLAYER_MODE.PLAYING;
			m_rocket.ResetFuel();
			m_rocket.GetRocketPhysics().ResetRocketStartTime();
			// The loop stops as soon as one new before-end event is recorded, even if an earlier
			// test step already added events.
			int before = m_beforeEnd.Count;
			float top = 0;
			for (int i = 0; i < maxFrames && m_beforeEnd.Count == before; i++)
			{
				m_rocket.GetRocketPhysics().UpdatePhysics(0, false, false, false, false);
				PlayerLoop.Frame();
				m_rocket.UpdateFuelConsumption(false, false);
				// The highest point is tracked because the position is reset to 0 after the round
				// ends.
				top = Mathf.Max(top, m_rocket.GetPositionY());
			}
			return top;
		}

		[Fact]
		public void ABetterEngineFliesHigher_NoFuelEndsTheRound_ItsMoneyIsSavedAndTheTurnCounted()
		{
			float first = Fly();
			Assert.Equal(GameTaxonomy.BEFORE_END_TYPE.NO_FUEL, Assert.Single(m_beforeEnd));
			// Two coins are collected. The second EndGame call must not add a second end event or
			// pay again, so the total is 1000 + 2 = 1002 and the turn count is 1.
			m_rocket.UpdateMoney(Vector3.zero, 1, false);
			m_rocket.UpdateMoney(Vector3.zero, 1, false);
			m_rocket.EndGame(true, GameTaxonomy.ENDGAME.DIE_NORMAL);
			m_rocket.EndGame(true, GameTaxonomy.ENDGAME.DIE_NORMAL);
			Assert.Equal(GameTaxonomy.ENDGAME.DIE_NORMAL, Assert.Single(m_end));
			Assert.Equal(1002, m_manager.GetTotalMoney());
			Assert.Equal(2, m_rocket.GetLastRound());
			Assert.Equal(1, m_manager.GetUpgradeController().GetTurnNumber());
			Assert.True(m_manager.GetUpgradeController().GetKMNumber() > 0);
			Assert.Equal(0f, m_rocket.GetPositionY());

			UpdateController update = m_manager.GetUpgradeController();
			// The engine is fitted directly, without buying it, and the next flight must go higher
			// than the first.
			Assert.True(update.UpdateItems(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_HUBBLETELESCOPE));
			Assert.True(Fly() > first);
		}

		[Fact]
		public void HealthReachingZeroEndsTheRoundWithNoLife()
		{
			Fly(10);
			// This leaves 1 health point. No event fires until SMALL_DAMAGE takes health to 0,
			// which raises NO_LIFE, and health stays at 0.
			m_rocket.UpdateHealth(-m_rocket.GetInitialHealth() + 1);
			Assert.Empty(m_beforeEnd);
			m_rocket.UpdateHealth(RocketView.SMALL_DAMAGE);
			Assert.Equal(GameTaxonomy.BEFORE_END_TYPE.NO_LIFE, Assert.Single(m_beforeEnd));
			Assert.Equal(0, m_rocket.GetCurrentHealth());
			// a burger cannot fill past the initial health
			m_rocket.ResetHealth();
			m_rocket.UpdateHealth(40);
			Assert.Equal(m_rocket.GetInitialHealth(), m_rocket.GetCurrentHealth());
		}

		[Fact]
		public void ACheckpointIsRaisedOnceAtItsHeight()
		{
			int raised = 0;
			m_rocket.CheckPointEvent += () => raised++;
			Fly(1);
			// the first checkpoint is 10 percent of the moon's height of 5000
			m_body.position = new Vector2(0, 499);
			m_rocket.ComputeCheckPoint();
			Assert.Equal(0, raised);
			m_body.position = new Vector2(0, 500);
			m_rocket.ComputeCheckPoint();
			m_rocket.ComputeCheckPoint();
			Assert.Equal(1, raised);
			// A height of 6000 is above the moon, so twenty calls bring the count up to the number
			// of checkpoints, with each one raised only once.
			m_body.position = new Vector2(0, 6000);
			for (int i = 0; i < 20; i++)
				m_rocket.ComputeCheckPoint();
			Assert.Equal(m_rocket.GetAllCheckPoints().Length, raised);
		}

		[Fact]
		public void ANewBestDistanceIsKept_AShorterOneIsNot()
		{
			Fly(1);
			m_body.position = new Vector2(0, 300);
			// BeforeEndGame then EndGame records 300 as the best distance. A later round ending at
			// 200 keeps it at 300.
			m_rocket.BeforeEndGame(GameTaxonomy.BEFORE_END_TYPE.COLLISION_TERRAIN);
			m_rocket.EndGame(true, GameTaxonomy.ENDGAME.DIE_NORMAL);
			Assert.Equal(300f, m_rocket.GetBestDistance());

			Fly(1);
			m_body.position = new Vector2(0, 200);
			m_rocket.BeforeEndGame(GameTaxonomy.BEFORE_END_TYPE.COLLISION_TERRAIN);
			m_rocket.EndGame(true, GameTaxonomy.ENDGAME.DIE_NORMAL);
			Assert.Equal(300f, m_rocket.GetBestDistance());
			// The distance number follows the best height and is not the sum of both rounds: 300
			// gives 23064, not the 38440 that 500 would give.
			Assert.Equal(300 * 384400 / 5000, m_manager.GetUpgradeController().GetKMNumber());
		}

		[Fact]
		public void TheBackButtonEndsTheRoundWithoutSavingIt()
		{
			Fly(1);
			// A round ended by the back button with EndGame(false, ...) saves neither its 5 coins
			// nor a turn.
			m_rocket.UpdateMoney(Vector3.zero, 5, false);
			m_rocket.EndGame(false, GameTaxonomy.ENDGAME.BUTTON_BACK);
			Assert.Equal(GameTaxonomy.ENDGAME.BUTTON_BACK, Assert.Single(m_end));
			Assert.Equal(1000, m_manager.GetTotalMoney());
			Assert.Equal(0, m_manager.GetUpgradeController().GetTurnNumber());
		}

		[Fact]
		public void InputWaitsAfterTheRound_TheMagnetRunsOut()
		{
			Assert.True(m_rocket.CanUseInput());
			// Input stays blocked for INPUT_DELAY seconds of frame time.
			m_rocket.StartInputDelay();
			Assert.False(m_rocket.CanUseInput());
			Frames(RocketController.INPUT_DELAY);
			Assert.True(m_rocket.CanUseInput());

			GameObject effect = new GameObject("Magnet");
			ParticleSystem particles = effect.AddComponent<ParticleSystem>();
			particles.Play();
			// The magnet lasts MAGNET_DURATION seconds. The UpdateMagnet call after that turns it
			// off, hides the effect object and stops the particles.
			m_rocket.ActivateMagnet(true);
			m_rocket.UpdateMagnet(effect, particles);
			Assert.True(m_rocket.MagnetActive);
			Frames(RocketController.MAGNET_DURATION);
			m_rocket.UpdateMagnet(effect, particles);
			Assert.False(m_rocket.MagnetActive);
			Assert.False(effect.activeSelf);
			Assert.False(particles.isPlaying);
		}

		[Fact]
		public void SpawnCapsFollowTheAltitudeBand()
		{
			SpawnerController spawner = m_manager.GetSpawnerController();
			List<GameTaxonomy.ACTOR_TYPE> spawned = new List<GameTaxonomy.ACTOR_TYPE>();
			// Counting each spawn in the handler lets the spawner's per-type caps apply.
			spawner.OnSpawnActorEvent += (type, position) => { spawned.Add(type); spawner.IncreaseActorCount(type); };
			spawner.SetRocketRigidbody(m_body);
			spawner.SetRadius(2);
			m_manager.PlayerMode = GameTaxonomy.PLAYER_MODE.PLAYING;
			m_body.velocity = new Vector2(0, 1);

			// below 500 the birds, planes and beasts come once each, then the pickups, one of each a frame
			m_body.position = new Vector2(0, 100);
			Frames(6);
			spawner.Update();
			Assert.Equal(new[] { GameTaxonomy.ACTOR_TYPE.BIRD, GameTaxonomy.ACTOR_TYPE.PLANE_SMALL_FIGHTER_R, GameTaxonomy.ACTOR_TYPE.PLANE_LIGHT_FIGHTER, GameTaxonomy.ACTOR_TYPE.PLANE_DC_2,
				GameTaxonomy.ACTOR_TYPE.DRAGON, GameTaxonomy.ACTOR_TYPE.GUARDIAN_OF_HEAVEN, GameTaxonomy.ACTOR_TYPE.DERPY_HOOVES,
				GameTaxonomy.ACTOR_TYPE.MONEY, GameTaxonomy.ACTOR_TYPE.BURGER, GameTaxonomy.ACTOR_TYPE.MAGNET, GameTaxonomy.ACTOR_TYPE.FUEL }, spawned);

			// the next band adds seven country balls, each at most once
			spawned.Clear();
			// At height 600, seven NPC types below ACTOR_NPC_COUNT are spawned, and no type is
			// spawned twice.
			m_body.position = new Vector2(0, 600);
			Frames(6);
			spawner.Update();
			Assert.Equal(7, spawned.FindAll(t => t < GameTaxonomy.ACTOR_TYPE.ACTOR_NPC_COUNT).Count);
			Assert.Equal(7, new HashSet<GameTaxonomy.ACTOR_TYPE>(spawned.FindAll(t => t < GameTaxonomy.ACTOR_TYPE.ACTOR_NPC_COUNT)).Count);

			// the next batch waits for the spawn time
			spawned.Clear();
			// An Update straight after a batch spawns no NPC, because the spawn time has not come
			// yet.
			spawner.Update();
			Assert.DoesNotContain(spawned, t => t < GameTaxonomy.ACTOR_TYPE.ACTOR_NPC_COUNT);
		}

		/// <summary>
		/// Runs frames until Time.time passes the target; the extra 0.001 makes the last frame land
		/// past the deadline even with float steps. For example, seconds = 6 starting from time T
		/// runs until Time.time reaches T + 6.001.
		/// </summary>
		void Frames(float seconds)
		{
			for (float t = Time.time + seconds; Time.time < t + 0.001f;)
				PlayerLoop.Frame();
		}
	}
}
