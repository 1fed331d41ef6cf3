/*
 * xUnit tests that play whole rounds through the Play base class. Each test starts with Start, for
 * a platform where input matters, and most then Launch. After that it feeds Do command strings
 * such as "frames N", "key W down" or "click Name". The game is checked through the text readouts
 * returned by Shown, through Mode and through the Rocket. Meet spawns one actor through the game's
 * own spawner and moves it onto the rocket, so that the next frames bring the contact.
 */
using System.Linq;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using Xunit;

namespace Polandball.Tests
{
	/// <summary>
	/// The start, the flight and the end of a round, through play/'s scene.
	/// </summary>
	public class FlightTests : Play
	{
		// one actor of that type from the game's spawner, put where the rocket is
		GameObject Meet(GameTaxonomy.ACTOR_TYPE type)
		{
			// The spawner returns no handle to the object it makes, so the object is found
			// afterwards by its template name plus the "(Clone)" suffix that Instantiate appends.
			ManagerController.Instance.GetSpawnerController().SpawnActor(type);
			GameObject actor = m_scene.Find("Tpl_" + type + "(Clone)");
			Vector2 at = Rocket.GetRigidBody().position;
			// Both the transform and the Rigidbody2D are moved, so that the drawn object and the
			// physics body sit at the same point on the rocket.
			actor.transform.position = at;
			actor.GetComponent<Rigidbody2D>().position = at;
			return actor;
		}

		[Fact]
		public void TheStartLoadsTheSaveAndShowsTheMenu()
		{
			Start();
			// With a fresh save the readouts are the starting values: 1000 money, thrust 3350 and
			// 0 out of 384400 KM.
			Assert.Equal("MENU", Shown("mode:"));
			Assert.Equal("1000", Shown("text StatusMoneyText:"));
			Assert.Equal("Thrust:3350", Shown("text ThrustText:"));
			Assert.Equal("0 / 384400 KM", Shown("text StatusDistanceText:"));
		}

		[Fact]
		public void ALaunchRisesBurnsFuelAndShowsTheKilometres()
		{
			Start();
			Launch();
			Assert.Equal(GameTaxonomy.PLAYER_MODE.PLAYING, Mode);
			Do("frames 200");
			Assert.True(Rocket.GetPositionY() > 50);
			// The fuel readout has the form "current/total"; the part before the slash must have
			// fallen below the tank's total.
			Assert.True(float.Parse(Shown("fuel:").Split('/')[0]) < Rocket.GetTotalFuel());
			Assert.True(int.Parse(Shown("text DistanceText: KM:")) > 0);
		}

		[Theory]
		[InlineData(RuntimePlatform.WindowsPlayer, "", "key A down")]
		[InlineData(RuntimePlatform.WindowsPlayer, "click InputButton", "mouse 0 360 down")]
		[InlineData(RuntimePlatform.Android, "", "down LeftButton")]
		[InlineData(RuntimePlatform.Android, "click InputButton", "touch 0 640")]
		[InlineData(RuntimePlatform.Android, "click InputButton|click InputButton", "tilt -1")]
		public void EachInputTypeSteersTheRocketLeft(RuntimePlatform platform, string settings, string steer)
		{
			Start(platform);
			if (settings != "")
				Do(new[] { "click SettingsButton" }.Concat(settings.Split('|')).Concat(new[] { "click SettingsBack" }).ToArray());
			Launch();
			Do(steer, "frames 100");
			// The message names the steer command and the final x, so a failing theory case shows
			// which input did not steer.
			Assert.True(Rocket.GetPositionX() < -1, steer + " left the rocket at x " + Rocket.GetPositionX());
		}

		[Fact]
		public void BoostClimbsFasterThanBrakeAndWidensTheView()
		{
			Start();
			Launch();
			// the booster part's effects follow the boost in every round
			Do("click BackButton", "click BackYes", "frames 2", "click PlayButton", "frames 30");
			Do("key W down", "frames 50");
			Assert.NotNull(m_scene.Find("BoosterFx1"));
			// The camera readout holds "fov N"; the text after "fov " is parsed, and boosting must
			// widen it past 40.
			Assert.True(float.Parse(Shown("camera:").Split("fov ")[1]) > 40);
			Do("frames 100");
			float boosted = Rocket.GetPositionY();
			// a key let go while paused ends the boost on resuming
			Do("key P down", "frames 1", "key P up", "frames 1", "key W up", "frames 5", "key P down", "frames 1", "key P up", "frames 2");
			Assert.False(Rocket.GetIsBoostingSound());

			// A second Start with Continue gives a new round whose height after braking is
			// compared with the boosted height kept from the first run.
			Start();
			Do("click ContinueButton", "click PlayButton", "frames 150");
			string fuel = Shown("fuel:");
			Do("key S down", "frames 40");
			Assert.True(Rocket.GetPositionY() < boosted);
			// the brake burns no fuel
			Assert.Equal(GameTaxonomy.PLAYER_MODE.PLAYING, Mode);
			Assert.Equal(fuel, Shown("fuel:"));
			// and the brake: a press after the pause brakes again
			Do("key P down", "frames 1", "key P up", "frames 1", "key S up", "frames 5", "key P down", "frames 1", "key P up", "frames 2");
			// Do returns the output of the commands it ran, and the brake sound's clip name must
			// appear in it after one frame.
			Assert.Contains("Breaks_AudioClip", Do("key S down", "frames 1"));
		}

		[Fact]
		public void PickupsAddMoneyFuelAndHealthWithALabel()
		{
			Start();
			Launch();
			Do("frames 100");
			Meet(GameTaxonomy.ACTOR_TYPE.MONEY);
			Do("frames 2");
			// Money goes from the starting 1000 to 1001, and a "+1" label appears.
			Assert.Equal("Money: 1001", Shown("text MoneyText:"));
			Assert.Equal("+1", Shown("text MoneyLabel:"));

			float fuel = float.Parse(Shown("fuel:").Split('/')[0]);
			Meet(GameTaxonomy.ACTOR_TYPE.FUEL);
			Do("frames 2");
			// One fuel pickup must add more than 30 to the current fuel.
			Assert.True(float.Parse(Shown("fuel:").Split('/')[0]) > fuel + 30);

			GameObject magnet = Meet(GameTaxonomy.ACTOR_TYPE.MAGNET);
			Do("frames 2");
			// A magnet that was taken is turned off in the scene and switches the rocket's magnet
			// on.
			Assert.False(magnet.activeSelf);
			Assert.True(Rocket.MagnetActive);
		}

		[Fact]
		public void HitsCostHealthOrMoney_GermanyPaysAndHollandPushes()
		{
			Start();
			Launch();
			Do("frames 100");
			Meet(GameTaxonomy.ACTOR_TYPE.BELGIUM);
			Do("frames 2");
			// Out of 360 health, Belgium takes 40 (to 320) and Germany takes 80 more (to 240),
			// while Germany also gives one money (1001) that Greece then takes away again (1000).
			Assert.Equal("320/360", Shown("health:"));

			Meet(GameTaxonomy.ACTOR_TYPE.GERMANY);
			Do("frames 2");
			Assert.Equal("240/360", Shown("health:"));
			Assert.Equal("Money: 1001", Shown("text MoneyText:"));

			Meet(GameTaxonomy.ACTOR_TYPE.GREECE);
			Do("frames 2");
			Assert.Equal("Money: 1000", Shown("text MoneyText:"));

			GameObject holland = Meet(GameTaxonomy.ACTOR_TYPE.HOLLAND);
			float speed = Rocket.GetRigidBody().velocity.y;
			Do("frames 1");
			// Holland touches the rocket for one frame and is then turned off, so the later check
			// measures the push it gave during that contact.
			holland.SetActive(false);
			Do("frames 2");
			Assert.True(Rocket.GetRigidBody().velocity.y > speed + 20);
		}

		[Fact]
		public void ActorsSpawnAroundTheRocketUpToTheirCaps()
		{
			Start();
			Launch();
			Do("frames 400");
			// Only objects whose name ends in "(Clone)" are counted, which leaves the spawner's
			// templates out of the count.
			var actors = Object.FindObjectsOfType(typeof(Code.View.ActorTypeView)).Cast<Code.View.ActorTypeView>().Where(a => a.name.EndsWith("(Clone)")).ToList();
			int money = actors.Count(a => a.GetActorType() == GameTaxonomy.ACTOR_TYPE.MONEY);
			Assert.InRange(money, 1, 10);
			// Each spawned actor must lie within 200 units of the rocket.
			Assert.All(actors, a => Assert.True((a.transform.position - Rocket.GetRigidBody().transform.position).magnitude < 200));
		}

		[Fact]
		public void NoFuelEndsTheRound_TheEndPanelShowsAndTheRoundIsSaved()
		{
			Start();
			Launch();
			Do("frames 100");
			Meet(GameTaxonomy.ACTOR_TYPE.MONEY);
			FramesUntilMenu();
			Assert.Equal(GameTaxonomy.PLAYER_MODE.MENU, Mode);
			Assert.True(m_scene.Find("EndGamePanel").activeInHierarchy);
			Assert.True(Rocket.GetLastRound() > 0);
			// The money readout equals the starting 1000 plus what the last round earned.
			Assert.Equal((1000 + Rocket.GetLastRound()).ToString(), Shown("money:"));
			Assert.Equal(1, ManagerController.Instance.GetUpgradeController().GetTurnNumber());
			Assert.True(Rocket.GetBestDistance() > 500);
			// At the end of the round the rocket is back near the ground, below y 2.
			Assert.True(Rocket.GetPositionY() < 2);
		}

		[Fact]
		public void CheckpointsAreAnnouncedAndTheBestDistanceLineShowsNextRound()
		{
			Start();
			Launch();
			// Steps one frame at a time, for at most 1000 frames, until the rocket reaches y 500,
			// where the first checkpoint message is expected; the extra frame after the loop gives
			// the message time to appear.
			for (int i = 0; i < 1000 && Rocket.GetPositionY() < 500; i++)
				Do("frames 1");
			Do("frames 1");
			Assert.Equal("Check Point 1 Reached!", Shown("text CheckPointText:"));
			FramesUntilMenu();

			Do("click PlayButton", "frames 30");
			Assert.False(m_scene.Find("BestDistanceLine").activeInHierarchy);
			Rigidbody2D body = Rocket.GetRigidBody();
			// The body is put 20 below the best distance of the last round, and the transform is
			// set to match; within two frames this must show the line that was hidden at the start
			// of the round.
			body.position = new Vector2(0, Rocket.GetBestDistance() - 20);
			body.transform.position = body.position;
			Do("frames 2");
			Assert.True(m_scene.Find("BestDistanceLine").activeInHierarchy);
		}

		[Fact]
		public void ReachingTheMoonFinishesTheGame()
		{
			Start();
			Launch();
			Rigidbody2D body = Rocket.GetRigidBody();
			// The body is put 25 below y 5000, and within 5 frames the mode must be FINISHED_GAME;
			// the finish panel must be showing after 60 more frames.
			body.position = new Vector2(0, 5000 - 25);
			body.transform.position = body.position;
			Do("frames 5");
			Assert.Equal(GameTaxonomy.PLAYER_MODE.FINISHED_GAME, Mode);
			Do("frames 60");
			Assert.True(m_scene.Find("FinishGamePC").activeInHierarchy);
		}
	}
}
