/*
 * Plays the game through the example host by text commands and checks what it prints and what
 * state its objects reach. The constructor points Engine.Out at one StringWriter and calls
 * Host.Start. Run clears that writer, passes each command to Host.Run and returns only the text
 * those commands produced. Tests then look up objects by name in Engine.Objects and assert on
 * their components or on static game state. Parallel runs are turned off because Engine, Host,
 * GameManager, Time and Input are static and shared by every test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each part of the game played through the example host's scenes, with the input a user gives.</summary>
public class GameTests
{
	/// <summary>
	/// Collects every line the game writes through Engine.Out.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts from a fresh Host.Start.
	/// </summary>
	public GameTests()
	{
		Engine.Out = output;
		Host.Start();
	}

	/// <summary>
	/// The writer is cleared first, so the result holds only the output of this call's commands.
	/// </summary>
	string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands) Host.Run(command);
		return output.ToString();
	}

	/// <summary>
	/// First throws if no object has the name; with duplicates the earliest in Engine.Objects wins.
	/// </summary>
	static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

	static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	/// <summary>
	/// The part is escaped, so characters such as '.' and '?' in the store link are matched
	/// literally.
	/// </summary>
	static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	/// <summary>Home, Play, the level-select screen, a level picked by touch, then Start.</summary>
	string Play(string levelTouch = "touch 96 448") => Run("touch 480 320", "wait 92", levelTouch, "touch 480 77", "wait 1");

	[Fact]
	public void PlayGoesThroughLoadingToLevelSelectWithTheClickSound()
	{
		string text = Run("touch 480 320", "wait 92");
		// [\s\S]* spans newlines, so this only checks the three lines appear in this order.
		Assert.Matches("Sound plays: Play[\\s\\S]*Scene loaded: loading[\\s\\S]*Scene loaded: LevelSelect", text);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectShowsThirtyButtonsWithLevelOneUnlocked()
	{
		Run("touch 480 320", "wait 92");
		for (int level = 1; level <= 30; level++)
		{
			Transform button = Find(level.ToString()).transform;
			// Only level 1 has its Locked child inactive.
			Assert.Equal(level > 1, button.gameObject.GetComponentsInChildren<Transform>().First(t => t.name == "Locked").gameObject.activeSelf);
			Assert.Equal(level == 1 ? "stars_1" : "stars_0", button.gameObject.GetComponentsInChildren<Renderer>()[0].material.mainTexture.name);
			// The button's two TextMesh texts in child order: its number, then "0".
			Assert.Equal(new[] { level.ToString(), "0" }, button.gameObject.GetComponentsInChildren<TextMesh>().Select(t => t.text));
		}
	}

	[Fact]
	public void APickedLevelStartsAndPlusAndMoinMoveThePanelOverTime()
	{
		// Touching 275 448 picks level 2, which the test reads back as GameManager.levelCount.
		Assert.Contains("Scene loaded: Level2", Play("touch 275 448"));
		Assert.Equal(2, GameManager.levelCount);
		// Restarts the host to return to the first scene before using the panel arrows.
		Host.Start();
		Run("touch 480 320", "wait 92", "touch 736 77", "wait 10");
		float x = Find("Panel").transform.position.x;
		// After 10 waits the panel is partway, strictly between 0 and -800.
		Assert.InRange(x, -799, -1);
		Run("wait 50");
		Assert.Equal(-800, Find("Panel").transform.position.x);
		Run("touch 224 77", "wait 50");
		Assert.Equal(Vector3.zero, Find("Panel").transform.position);
	}

	[Fact]
	public void PickingALevelLogsItsOwnScore()
	{
		// Score index 29 belongs to the thirtieth level; it is reset before the asserts so a
		// failed assert cannot leave 7 in the static array.
		GameManager.score[29] = 7;
		string text = Run("touch 480 320", "wait 92", "touch 3117 192");
		GameManager.score[29] = 0;
		Assert.Equal(30, GameManager.levelCount);
		Assert.Contains("7", text);
		Assert.DoesNotContain("Exception", text);
	}

	[Fact]
	public void RightAndLeftSteerTheMotorDrivesAndBurnsFuelAndTheBrakeBrakes()
	{
		Play();
		Run("touch 170 50 30");
		Assert.Equal(30, Get<WheelCollider>("FL").steerAngle);
		Assert.Equal(0, Get<WheelCollider>("RL").steerAngle);
		Assert.Equal(50, Get<WheelCollider>("RL").motorTorque);
		Assert.Equal(0, Get<WheelCollider>("FL").motorTorque);
		float fuel = Get<carMotor>("player").gazoline;
		// Driving burns fuel, and the gauge width is twice the fuel to three decimals.
		Assert.InRange(fuel, 98, 99.5f);
		Assert.Equal(fuel * 2, Get<GUITexture>("Gauge").pixelInset.width, 3);
		Run("touch 50 50");
		Assert.Equal(-30, Get<WheelCollider>("FR").steerAngle);
		Run("touch 910 50");
		Assert.Equal(0, Get<WheelCollider>("RL").motorTorque);
		// All four wheels brake with 100, and the motor torque drops to 0 meanwhile.
		Assert.All(new[] { "FL", "FR", "RL", "RR" }, n => Assert.Equal(100, Get<WheelCollider>(n).brakeTorque));
		Run("wait 1");
		Assert.Equal(0, Get<WheelCollider>("RL").brakeTorque);
	}

	[Fact]
	public void TheMotorGivesNoTorqueInTheAirOutOfFuelOrAfterACrash()
	{
		Play();
		Run("trigger AirDetector exit Sol");
		Assert.Equal(0, Get<WheelCollider>("RL").motorTorque);
		Run("trigger AirDetector stay Sol");
		Assert.Equal(50, Get<WheelCollider>("RL").motorTorque);
		// A nearly empty tank must end at exactly 0 within two waits.
		Get<carMotor>("player").gazoline = 0.01f;
		Run("wait 2");
		Assert.Equal(0, Get<carMotor>("player").gazoline);
		Assert.Equal(0, Get<WheelCollider>("RL").motorTorque);
		// Refuelled first, so the zero torque after the roof trigger comes from the crash alone.
		Get<carMotor>("player").gazoline = 50;
		Run("trigger Roof enter Sol");
		Assert.Equal(0, Get<WheelCollider>("RL").motorTorque);
	}

	[Fact]
	public void OnDesktopTheButtonsTakeTheMouseAndNotTouches()
	{
		Play();
		// On WindowsPlayer a touch on the reset button leaves the car in place; only the mouse
		// moves it up 3.
		Run("platform WindowsPlayer", "touch 910 590");
		Assert.Equal(Vector3.zero, Find("player").transform.position);
		Run("mouse 910 590 2");
		Assert.Equal(new Vector3(0, 3, 0), Find("player").transform.position);
	}

	[Fact]
	public void TheChaseCameraFollowsAndPullsBackAndTheButtonsSwitchCameras()
	{
		Play();
		Assert.Equal(-10, Find("Camera1").transform.position.z, 3);
		Run("velocity player 0 0 20", "wait 1");
		// At speed 20 along z the chase camera sits at -20 instead of -10.
		Assert.Equal(-20, Find("Camera1").transform.position.z, 3);
		Run("touch 170 590 3");
		Assert.True(Find("Camera2").activeSelf);
		Assert.False(Find("Camera1").activeSelf);
		Run("touch 50 590");
		Assert.True(Find("Camera1").activeSelf);
		Assert.False(Find("Camera2").activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndHomeLeavesWithTimeRunning()
	{
		Play();
		Run("touch 480 590");
		// Pause sets timeScale to 0, and leaving by Home must set it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("PausePanel").activeSelf);
		Assert.Contains("Scene loaded: Home", Run("touch 380 320", "wait 92"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(LevelManager.gameStarted);
	}

	[Fact]
	public void TheRoofOnTheGroundCrashesOnceUnlessTheLevelIsFinished()
	{
		Play();
		// Two roof hits on Sol and one on Wall give a single crash: one log line and one blood
		// effect.
		string text = Run("trigger Roof enter Sol", "trigger Roof enter Sol", "trigger Roof enter Wall");
		Assert.Equal(1, Count(text, "Collision SOL"));
		Assert.Single(Engine.Objects, o => o.name == "CFX2_Blood_Add(Clone)");
		Assert.True(Find("CrashPanel").activeSelf);
		Assert.False(LevelManager.gameStarted);
		Host.Start();
		Play();
		// A finished level ignores the roof hit, so no crash panel shows.
		Get<LevelManager>("LevelManager").levelFinished = true;
		Run("trigger Roof enter Sol");
		Assert.False(Find("CrashPanel").activeSelf);
	}

	[Fact]
	public void RestartReloadsTheLevelPlayedOnceWithTheInterstitial()
	{
		Play("touch 275 448");
		Run("trigger Roof enter Sol");
		// Two began touches on the restart button in the same frame must still load the level only
		// once.
		Touch finger = new Touch { position = new Vector2(580, 320), phase = TouchPhase.Began };
		Input.touches = new[] { finger, finger };
		string text = Run("wait 93");
		Assert.Contains("ChartBoost: interstitial", text);
		Assert.Equal(1, Count(text, "Je charge le level 2"));
		Assert.Equal("Level2", Application.loadedLevelName);
		Run("trigger Roof enter Sol");
		// The second restart in the same session shows no interstitial.
		text = Run("mouse 580 320 3", "wait 92");
		Assert.DoesNotContain("ChartBoost", text);
		Assert.Contains("Scene loaded: Level2", text);
	}

	[Fact]
	public void RestartPastTheLastLevelGoesToEndGameAndItsButtonHome()
	{
		Play();
		// Level 31 is past the thirtieth, so restart loads EndGame.
		GameManager.currentLevel = 31;
		Run("trigger Roof enter Sol", "touch 580 320", "wait 92");
		Assert.Equal("EndGame", Application.loadedLevelName);
		Run("touch 480 320", "wait 92");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void ResetPutsTheCarUprightThreeUnitsHigher()
	{
		Play();
		Transform car = Find("player").transform;
		car.rotation = Quaternion.Euler(0, 0, 90);
		Run("touch 910 590 5");
		// Vector3 equality in the stub is approximate, so small float error from the reset
		// rotation still passes.
		Assert.Equal(Vector3.zero, car.eulerAngles);
		Assert.Equal(new Vector3(0, 3, 0), car.position);
	}

	[Fact]
	public void ACollisionDentsTheBodyAndRepairMorphsItBack()
	{
		Play();
		Run("collide player 25");
		Vector3[] dented = Get<MeshFilter>("Body").mesh.vertices;
		// A hit at 25 moves vertex 0 to z 0.7 and leaves vertex 2 untouched.
		Assert.Equal(0.7f, dented[0].z, 3);
		Assert.Equal(new Vector3(1, 0, 0), dented[2]);
		Run("mouse 900 321", "wait 110");
		// After repair the dented copy must match the shared mesh again.
		Assert.Equal(Get<MeshFilter>("Body").sharedMesh.vertices, Get<MeshFilter>("Body").mesh.vertices);
	}

	[Fact]
	public void EveryContactPointOfACollisionDents()
	{
		Play();
		ContactPoint front = new ContactPoint { point = new Vector3(0, 0, 1), normal = new Vector3(0, 0, -1) };
		ContactPoint back = new ContactPoint { point = new Vector3(0, 0, -1), normal = new Vector3(0, 0, 1) };
		// Sent directly, with one contact at each end, so both vertex 0 and vertex 1 must be
		// dented.
		Find("player").SendMessage("OnCollisionEnter", new Collision { contacts = new[] { front, back }, relativeVelocity = new Vector3(0, 0, 25) });
		Vector3[] dented = Get<MeshFilter>("Body").mesh.vertices;
		Assert.Equal(0.7f, dented[0].z, 3);
		Assert.Equal(-0.7f, dented[1].z, 3);
	}

	[Fact]
	public void RateOpensTheStorePageOnce()
	{
		// Two touches on Rate open the store link only once.
		Assert.Equal(1, Count(Run("touch 480 200", "touch 480 200"), "Open URL: https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void KeyDWritesTheCarPoseAndDropsAGate()
	{
		Play();
		Find("player").transform.position = new Vector3(1, 2, 3);
		Run("key d");
		// The pose is appended in the stub's F1 ToString formats, position then rotation, joined
		// by '#'.
		Assert.EndsWith("\n(1.0, 2.0, 3.0)#(0.0, 0.0, 0.0, 1.0)", Get<TextGui>("Dots").stringToEdit);
		Assert.Equal(new Vector3(1, 2, 3), Find("Gate(Clone)").transform.position);
	}

	[Fact]
	public void LeavingTheLoopTurnsItsExitOffAndItsEntryOn()
	{
		Play();
		Run("trigger Looping exit player");
		Assert.False(Get<Collider>("LoopExit").enabled);
		Assert.True(Get<Collider>("LoopEntry").enabled);
	}

	[Fact]
	public void TheCoinTheCanAndThePieceTurnAtTheirRates()
	{
		Play();
		float coin = Find("Coin").transform.eulerAngles.y, can = Find("Can").transform.eulerAngles.z, piece = Find("Windmill").transform.eulerAngles.y;
		Run("wait 30");
		// Over 30 waits: the coin turns 2 degrees per wait, the can 1.2 and the windmill 1.5.
		Assert.Equal(60, Find("Coin").transform.eulerAngles.y - coin, 2);
		Assert.Equal(36, Find("Can").transform.eulerAngles.z - can, 2);
		Assert.Equal(45, Find("Windmill").transform.eulerAngles.y - piece, 2);
	}

	[Fact]
	public void ButtonsAndTextsAreSizedToTheScreen()
	{
		// The Play inset 380, 280, 200 by 80 is centred on 480, 320, the point the tests touch for
		// Play.
		Assert.Equal(new Rect(380, 280, 200, 80), Get<GUITexture>("Play").pixelInset);
		Assert.Equal(new Rect(-480, -320, 960, 640), Get<GUITexture>("Background").pixelInset);
		Assert.Equal(32, Get<GUIText>("Title").fontSize);
	}

	[Fact]
	public void UnknownCommandsAndObjectsAreSaidAndTheHostGoesOn()
	{
		// Each bad command gives one line and the host keeps running; "\r" is stripped so the
		// check holds whatever the line endings.
		Assert.Equal("unknown command: fly\nno object named nobody\n", Run("fly", "show nobody").Replace("\r", ""));
		Assert.Contains("Scene loaded: loading", Run("touch 480 320"));
	}
}
