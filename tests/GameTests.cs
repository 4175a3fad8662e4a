/*
 * Runs the game through Runner.Run on scripted commands and checks both the printed blocks and the
 * scene left behind. The engine keeps the last level's objects after Run returns, so that scene
 * can still be inspected. Play returns one block per command, so s[i] is the output of the command
 * at index i. Sprites, Distance and Shown each read a single fact out of a block or the live
 * scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays the game through the host's runner on its own commands. The scripts' static
/// fields live across runs, so each test sets those it relies on; the tests share one collection.
/// </summary>
public class GameTests
{
	static readonly string[] Cars = { "Tsunami", "Vulcan", "Bullet350", "ForceZ" };

	/// <summary>Runs the commands from a fresh start; one block of output for each command.</summary>
	static List<string> Play(int car, int steering, params string[] commands)
	{
		// count is reset too, so an earlier run cannot leave it changed.
		MainMenu.selecting = car;
		MainMenu.b = steering;
		MainMenu.count = 0;
		StringWriter output = new StringWriter();
		Runner.Run(new StringReader(string.Join("\n", commands)), output);
		// RemoveEmptyEntries drops the empty piece before the first '> '.
		return output.ToString().Split("> ", StringSplitOptions.RemoveEmptyEntries).ToList();
	}

	static string[] Sprites(string block)
	{
		string line = block.Split('\n').First(l => l.StartsWith("sprites: "));
		// 9 is the length of 'sprites: '.
		return line.Substring(9).TrimEnd().Split(", ");
	}

	static bool Shown(string name)
	{
		GameObject go = GameObject.Find(name);
		// GetComponent<Behaviour> returns the UISprite or UILabel, because Transform is not a
		// Behaviour.
		return go != null && go.GetComponent<Behaviour>().enabled;
	}

	/// <summary>
	/// Four nextItem presses wrap from c1 back to c1, and prevItem wraps from c1 to c4. Three more
	/// presses reach c3, and 'car3' hides the carousel, so play races Bullet350.
	/// </summary>
	[Fact]
	public void CarouselWrapsBothWaysAndTheChosenCarRaces()
	{
		List<string> s = Play(0, 0, "selection", "nextItem", "nextItem", "nextItem", "nextItem", "prevItem",
			"nextItem", "nextItem", "nextItem", "car3", "play");
		Assert.Equal(new[] { "SoundOn=SOUND", "Quitt", "SelectCar", "c1", "Next", "Back", "Selection" }, Sprites(s[0]));
		Assert.Contains("c2", Sprites(s[1]));
		Assert.Contains("c1", Sprites(s[4]));
		Assert.Contains("c4", Sprites(s[5]));
		Assert.Contains("c3", Sprites(s[8]));
		Assert.Equal(new[] { "SoundOn=SOUND", "Quitt", "SelectCar" }, Sprites(s[9]));
		Assert.Contains("car Bullet350:", s[10]);
	}

	/// <summary>
	/// Only the first 'mode' shows a video ad. 'play' opens the race with on-screen Left and Right
	/// and leaves b at 0; 'accel' hides them and leaves b at 1.
	/// </summary>
	[Fact]
	public void ModeShowsTheChoiceAndOneVideoAdThenEachModeOpensTheRace()
	{
		List<string> s = Play(1, 1, "mode", "mode", "play");
		Assert.Contains("HZVideoAd shown", s[0]);
		Assert.Equal(new[] { "SoundOn=SOUND", "Select", "btn", "acc", "Quitt", "SelectCar" }, Sprites(s[0]));
		Assert.DoesNotContain("HZVideoAd shown", s[1]);
		Assert.StartsWith("play\nlevel 2 Race", s[2]);
		Assert.Contains("Left", Sprites(s[2]));
		Assert.Contains("Right", Sprites(s[2]));
		Assert.Equal(0, MainMenu.b);

		s = Play(1, 0, "accel");
		Assert.StartsWith("accel\nlevel 2 Race", s[0]);
		Assert.DoesNotContain("Left", Sprites(s[0]));
		Assert.DoesNotContain("Right", Sprites(s[0]));
		Assert.Equal(1, MainMenu.b);
	}

	/// <summary>
	/// After 'quiting1' the runner stops, so 'selection' adds no fifth block.
	/// </summary>
	[Fact]
	public void QuitDialogOpensClosesAndEndsTheGame()
	{
		List<string> s = Play(0, 0, "mode", "quiting", "quiting2", "quiting1", "selection");
		Assert.Equal(new[] { "SoundOn=SOUND", "Quitt", "QuitPanell", "Yess", "Noo", "SelectCar" }, Sprites(s[1]));
		Assert.Equal(new[] { "SoundOn=SOUND", "Quitt", "SelectCar" }, Sprites(s[2]));
		Assert.Equal("quiting1\napplication quit\n", s[3]);
		Assert.Equal(4, s.Count);
	}

	[Fact]
	public void MoreFunOpensTheStore()
	{
		List<string> s = Play(0, 0, "MoreFun");
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=SampleStudio", s[0]);
	}

	/// <summary>
	/// The muted sprite name carries into the race, where the engine audio is off, and it survives
	/// 'quiting' plus 105 loading frames. Pressing sound twice restores the unmuted state.
	/// </summary>
	[Fact]
	public void SoundChoiceMutesTheRaceAndSurvivesTheReturnToTheMenu()
	{
		List<string> s = Play(1, 0, "sound", "wait 0.02", "play", "quiting", "wait 2.1");
		Assert.Contains("SoundOn=SOUND OF", Sprites(s[1]));
		Assert.Contains("engine audio off", s[2]);
		Assert.StartsWith("wait 2.1\nlevel 0 MainMenu", s[4]);
		Assert.Contains("SoundOn=SOUND OF", Sprites(s[4]));
		UnityEngine.Object[] sounds = UnityEngine.Object.FindObjectsOfType(typeof(SoundCont));
		Assert.Single(sounds);
		Assert.False(((SoundCont)sounds[0]).GetComponent<AudioSource>().enabled);

		s = Play(1, 0, "sound", "wait 0.02", "sound", "wait 0.02", "play");
		Assert.Contains("SoundOn=SOUND", Sprites(s[3]));
		Assert.Equal(0, SoundCont.c);
		Assert.True(GameObject.Find("Sound").GetComponent<AudioSource>().enabled);
		Assert.Contains("engine audio on", s[4]);
	}

	/// <summary>
	/// Loading lasts 100 frames: 99 frames after 'quiting' it is still shown, and the next frame
	/// opens the menu.
	/// </summary>
	[Fact]
	public void LoadingScreenOpensTheMenuAfterTwoSeconds()
	{
		List<string> s = Play(1, 0, "play", "quiting", "wait 1.98", "wait 0.02");
		Assert.StartsWith("quiting\nlevel 1 loading", s[1]);
		Assert.StartsWith("wait 1.98\nlevel 1 loading", s[2]);
		Assert.StartsWith("wait 0.02\nlevel 0 MainMenu", s[3]);
	}

	/// <summary>
	/// Car n races with PowerUp n+1, and car 4 races with PowerUp1; Find sees only active objects.
	/// </summary>
	[Fact]
	public void EachCarRacesWithItsOwnPowerUp()
	{
		string[] powerUps = { "PowerUp2", "PowerUp3", "PowerUp4", "PowerUp1" };
		for (int car = 1; car <= 4; car++)
		{
			Play(car, 0, "play");
			for (int other = 1; other <= 4; other++)
			{
				Assert.Equal(car == other, GameObject.Find(Cars[other - 1]) != null);
				Assert.Equal(car == other, GameObject.Find(powerUps[other - 1]) != null);
			}
		}
	}

	/// <summary>
	/// The rear brake of 60 in block 1 is still the coasting brake from that frame's Update, which
	/// runs before the press; the next test shows it cleared a frame later.
	/// </summary>
	[Fact]
	public void DrivingButtonsSetTorqueSteeringAndBrakes()
	{
		List<string> s = Play(1, 0, "play", "MoveForward", "turn", "turn1", "velocity 40", "turn", "turn2",
			"MoveForward2", "velocity 0", "MoveForward1", "turn", "HandBrake", "hold Vertical");
		Assert.Contains("steer 0, motor 100, brake front 0 rear 60", s[1]);
		Assert.Contains("steer 10,", s[2]);
		Assert.Contains("steer -10,", s[3]);
		Assert.Contains("steer 1,", s[5]);
		Assert.Contains("steer 0, motor 0,", s[7]);
		Assert.Contains("motor -100,", s[9]);
		Assert.Contains("steer -20,", s[10]);
		Assert.Contains("motor 0, brake front 100 rear 0", s[11]);
		Assert.Contains("brake front 100 rear 0", s[12]);
		Assert.Contains("car ForceZ: steer 0, motor 0,", Play(4, 0, "play", "MoveForward", "rpm 1100", "MoveForward")[3]);
	}

	/// <summary>
	/// Coasting leaves two wheels at stiffness 0.04 forward and 0.08 sideways. A drive button plus
	/// one more frame clears the rear brake.
	/// </summary>
	[Fact]
	public void CoastingSlipsAndBrakesTheRearWheelsAndADriveButtonGivesTheGripBack()
	{
		for (int car = 1; car <= 4; car++)
		{
			Assert.Contains("brake front 0 rear 60", Play(car, 0, "play", "wait 0.02")[1]);
			Assert.Equal(2, Wheels().Count(w => w.forwardFriction.stiffness == 0.04f && w.sidewaysFriction.stiffness == 0.08f));
			Assert.Contains("brake front 0 rear 0", Play(car, 0, "play", "wait 0.02", "MoveForward", "wait 0.02")[3]);
			Assert.All(Wheels(), w => Assert.Equal(1f, w.forwardFriction.stiffness * w.sidewaysFriction.stiffness));
		}
	}

	static IEnumerable<WheelCollider> Wheels()
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(WheelCollider)).Cast<WheelCollider>();
	}

	/// <summary>
	/// With b at 1, tilt ±0.5 steers Tsunami ±10, tilt 0.1 falls in the dead zone, and Bullet350
	/// turns a tilt of -0.5 into a steer of +20.
	/// </summary>
	[Fact]
	public void TiltSteersOutsideTheDeadZoneAndBullet350Mirrored()
	{
		List<string> s = Play(1, 1, "accel", "tilt -0.5", "tilt 0.5", "tilt 0.1");
		Assert.Contains("steer -10,", s[1]);
		Assert.Contains("steer 10,", s[2]);
		Assert.Contains("steer 0,", s[3]);

		s = Play(3, 1, "accel", "tilt -0.5");
		Assert.Contains("car Bullet350: steer 20,", s[1]);
	}

	/// <summary>
	/// The timer shows 2 after 'wait 2' despite the 50 menu frames, and it stays at 2 over 3 s at
	/// timeScale 0. At rpm 500 the distance grows 0.2 per 10 s: the 2 s before the pause give 0.04,
	/// so the readings are 0.24 and then 0.44.
	/// </summary>
	[Fact]
	public void DashboardShowsSpeedTimeAndDistance()
	{
		List<string> s = Play(1, 0, "wait 1", "play", "rpm 500", "wait 2", "pausing", "wait 3", "ress", "wait 10", "wait 10");
		Assert.Contains("Speed 72km/h", s[2]);
		Assert.Contains("| Time 2 |", s[3]);
		Assert.Contains("| Time 2 |", s[5]);
		Assert.StartsWith("ress\nlevel 2 Race, timeScale 1", s[6]);
		Assert.Equal(0.24, Distance(s[7]));
		Assert.Equal(0.44, Distance(s[8]));
		for (int car = 2; car <= 4; car++)
			Assert.Equal(0.2, Distance(Play(car, 0, "play", car == 3 ? "rpm -500" : "rpm 500", "wait 10")[2]));
	}

	static double Distance(string block)
	{
		string text = block.Substring(block.IndexOf("Distance ") + 9);
		return double.Parse(text.Substring(0, text.IndexOf(" km")), System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Race frames before the last wait add up to 1 + 1 + 25 + 3 + 9960 = 9990, which is 199.8 s,
	/// so the car is still racing; wait 0.5 adds 25 frames and passes 200 s. Three checkpoints and
	/// the finish give Vulcan 350, and ForceZ, restarted after one checkpoint, keeps 50.
	/// </summary>
	[Fact]
	public void CheckpointsInTimeScoreAndTheFinishEndsTheRunAt200Seconds()
	{
		List<string> s = Play(2, 0, "play", "trigger Checkpoint", "wait 0.02", "wait 0.5", "trigger Checkpoint1",
			"trigger Checkpoint2", "trigger Finish", "wait 199.2", "wait 0.5");
		Assert.Contains("CheckPointt", Sprites(s[2]));
		Assert.DoesNotContain("CheckPointt", Sprites(s[3]));
		Assert.Equal(350, CarMove1.achievement);
		Assert.StartsWith("wait 199.2\nlevel 2 Race, timeScale 1", s[7]);
		Assert.StartsWith("wait 0.5\nlevel 2 Race, timeScale 0", s[8]);
		Assert.Contains("GameOverPP", Sprites(s[8]));
		Assert.Single(s, b => b.Contains("HZInterstitialAd shown"));

		Play(4, 0, "play", "trigger Checkpoint", "wait 0.02", "restarting", "wait 0.02");
		Assert.Equal(50, CarMove3.achievement);
	}

	/// <summary>
	/// wait 39.9 is 1995 frames, and the car is still racing. wait 0.2 crosses 40 s, which shows
	/// the interstitial and the game-over panel with the three result labels.
	/// </summary>
	[Fact]
	public void MissingTheFirstDeadlineEndsTheRun()
	{
		List<string> s = Play(1, 0, "play", "wait 39.9", "wait 0.2");
		Assert.StartsWith("wait 39.9\nlevel 2 Race, timeScale 1", s[1]);
		Assert.StartsWith("wait 0.2\nHZInterstitialAd shown (default)\nlevel 2 Race, timeScale 0", s[2]);
		Assert.Equal(new[] { "Left", "Right", "GameOverP", "RestartAgain" }, Sprites(s[2]));
		Assert.True(Shown("TimeTaken") && Shown("DistanceMove") && Shown("Achieved"));
	}

	/// <summary>
	/// The game-over sprite carries each car's suffix, from 'GameOverP' to 'GameOverPPP1'.
	/// </summary>
	[Fact]
	public void OverspeedEndsTheRunAndBackwardsToo()
	{
		Assert.Contains("GameOverP", Sprites(Play(1, 0, "play", "rpm 1250")[1]));
		Assert.Contains("GameOverP", Sprites(Play(1, 0, "play", "rpm -1250")[1]));
		Assert.Contains("GameOverPP", Sprites(Play(2, 0, "play", "rpm -1250")[1]));
		Assert.Contains("GameOverPPP", Sprites(Play(3, 0, "play", "rpm 1250")[1]));
		Assert.Contains("GameOverPPP1", Sprites(Play(4, 0, "play", "rpm -1250")[1]));
	}

	/// <summary>
	/// Resume restores timeScale 1 and hides the panel, and restarting puts the timer back to 0.
	/// From any car's pause menu, quitting opens loading at timeScale 1, so wait 3 reaches the
	/// menu.
	/// </summary>
	[Fact]
	public void PauseMenuResumesRestartsAndQuitsForEveryCar()
	{
		List<string> s = Play(2, 0, "play", "wait 1", "pausing", "ress", "restarting", "wait 0.1");
		Assert.StartsWith("pausing\nHZVideoAd shown (default)\nlevel 2 Race, timeScale 0", s[2]);
		Assert.Equal(new[] { "Leftt", "Rightt", "PausePanell", "Pausee", "Resumee", "Restartt", "Quitt" }, Sprites(s[2]));
		Assert.StartsWith("ress\nlevel 2 Race, timeScale 1", s[3]);
		Assert.Equal(new[] { "Leftt", "Rightt", "Pausee" }, Sprites(s[3]));
		Assert.Contains("| Time 0\n", s[5]);
		Assert.Contains("car Vulcan:", s[5]);

		for (int car = 1; car <= 4; car++)
		{
			s = Play(car, 0, "play", "pausing", "quiting", "wait 3");
			Assert.StartsWith("quiting\nlevel 1 loading, timeScale 1", s[2]);
			Assert.StartsWith("wait 3\nlevel 0 MainMenu, timeScale 1", s[3]);
		}
	}

	[Fact]
	public void ReplayAfterGameOverGoesThroughTheLoadingScreen()
	{
		List<string> s = Play(1, 0, "play", "rpm 1250", "replay", "wait 2");
		Assert.StartsWith("replay\nlevel 1 loading, timeScale 1", s[2]);
		Assert.StartsWith("wait 2\nlevel 0 MainMenu", s[3]);
	}

	/// <summary>
	/// The barrier moves Tsunami to z 5 and turns it to y -90, while Vulcan stays at the origin.
	/// </summary>
	[Fact]
	public void BarrierTurnsAndMovesOnlyTsunami()
	{
		Assert.Contains("position (0, 0, 5), rotation (0, -90, 0)", Play(1, 0, "play", "hit Barrier")[1]);
		Assert.Contains("position (0, 0, 0), rotation (0, 0, 0)", Play(2, 0, "play", "hit Barrier")[1]);
	}
}
