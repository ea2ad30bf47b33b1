/*
 * These tests check each screen's scripts by playing the engine's part. Every test builds one
 * level's objects with Scenes, runs frames with Engine.Frame, reports touches with Engine.Touch
 * and presses buttons by calling the scripts' public methods. Results are read back from static
 * state the scripts leave behind: Application.levelAsked and url, PlayerPrefs, the ad list, object
 * activity and transforms. Because that state outlives a test, the constructor resets it before
 * each one.
 */
using System;
using System.Linq;
using StartApp;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The stand-in's state is shared, so the tests run one at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, named after it, then the rules that the jobs rest on. The levels are
// built as the example builds them.
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one.
	/// </summary>
	public JobTests() => Engine.Reset();

	static void Frames(int count)
	{
		for (; count > 0; count--) Engine.Frame();
	}

	/// <summary>
	/// Clear drops every held key, including any a test added by hand, as FlyingByKeys does with
	/// "a" before Hold("up").
	/// </summary>
	static void Hold(string key, int count = 1)
	{
		Input.held.Add(key);
		Frames(count);
		Input.held.Clear();
	}

	/// <summary>
	/// levelAsked is cleared first so the assert sees only what press asked. A press that asks
	/// nothing leaves null and fails the check.
	/// </summary>
	static void Asks(string level, Action press)
	{
		Application.levelAsked = null;
		press();
		Assert.Equal(level, Application.levelAsked);
	}

	/// <summary>
	/// Load comes first because it destroys earlier objects and clears levelAsked but leaves
	/// PlayerPrefs alone. LevelNumb and planeSel are then set before Scenes.Game, which reads
	/// LevelNumb for the runway tag, and before the frame that runs Start.
	/// </summary>
	static Game Play(int level, int plane = 0)
	{
		Engine.Load("GameScreen");
		PlayerPrefs.SetInt("LevelNumb", level);
		PlayerPrefs.SetInt("planeSel", plane);
		var game = Scenes.Game();
		Engine.Frame();
		return game;
	}

	[Fact]
	public void StartScreen()
	{
		var start = Scenes.Start();
		Engine.Frame();
		Assert.False(start.image.activeSelf);
		// One frame with Escape held is enough to open the quit prompt.
		Hold("escape");
		Assert.True(start.yesbtn.activeSelf);
		start.NoBtn();
		Assert.False(start.yesbtn.activeSelf);
		start.YesBtn();
		Assert.True(Application.quit);
		start.MoreGam();
		Assert.EndsWith("fly.airplane.sim.free.apps", Application.url);
		start.parking();
		Assert.EndsWith("car.parking.free.apps", Application.url);
		start.Bus();
		Assert.EndsWith("bus.city.sim.free.apps", Application.url);
		Asks("PlaneSelection", start.playScrn);
	}

	[Fact]
	public void StartScreenAds()
	{
		Scenes.Start();
		Engine.Frame();
		Assert.True(StartAppWrapper.adLoaded);
		Assert.Equal(new[] { "Heyzap" }, AdsManager.Instance.asked);
		Assert.False(Application.quit);
		// Escape is released here, not held. onBackPressed always returns false in this build, so
		// the screen quits on its own.
		Input.released.Add("escape");
		Engine.Frame();
		Assert.True(Application.quit);
	}

	[Fact]
	public void PlaneSelection()
	{
		var selection = Scenes.Planes();
		var planes = new[] { selection.plane1, selection.plane2, selection.plane3, selection.plane4 };
		var buttons = new Action[] { selection.PlaneOne, selection.PlaneTwo, selection.PlaneThree, selection.PlaneFour };
		for (int i = 0; i < 4; i++)
		{
			Asks("LevelScreen", buttons[i]);
			Assert.Equal(i, PlayerPrefs.GetInt("planeSel"));
			// Exactly one model stays active, the one for the button pressed, so each press also
			// hides the others.
			Assert.Equal(new[] { planes[i] }, planes.Where(p => p.activeSelf));
		}
		Asks("StartScreen", selection.backScr);
		Asks("StartScreen", () => Hold("escape"));
	}

	[Fact]
	public void LevelSelection()
	{
		// LevelNumb 3 opens levels up to 3: lockNumb follows it, the buttons for levels 2 and 3
		// unlock, and the lock icons for levels 4 to 6 stay shown.
		PlayerPrefs.SetInt("LevelNumb", 3);
		var levels = Scenes.Levels();
		Engine.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("lockNumb"));
		Assert.Equal(new[] { true, true, false, false, false }, levels.btn.Select(b => b.GetComponent<Button>().interactable));
		Assert.Equal(new[] { false, false, true, true, true }, levels.loc.Select(l => l.activeSelf));
		Assert.Contains(GameObject.all, o => o.name == "lock(Clone)" && o.transform.position.y == 1);
		Asks("GameScreen", levels.level3);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumb"));
		Assert.True(levels.loading.activeSelf);
		Asks("PlaneSelection", levels.planeSelct);
		Asks("StartScreen", levels.backBtn);
		Asks("StartScreen", () => Hold("escape"));
	}

	[Fact]
	public void LockNumbKeepsTheHighestLevelAndEachButtonStoresItsLevel()
	{
		// lockNumb keeps 5 over LevelNumb 2, so four buttons, for levels 2 to 5, are open. After
		// that, each of the six buttons writes its own level, 1 to 6.
		PlayerPrefs.SetInt("lockNumb", 5);
		PlayerPrefs.SetInt("LevelNumb", 2);
		var levels = Scenes.Levels();
		Engine.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("lockNumb"));
		Assert.Equal(4, levels.btn.Count(b => b.GetComponent<Button>().interactable));
		var buttons = new Action[] { levels.level1, levels.level2, levels.level3, levels.level4, levels.level5, levels.level6 };
		for (int i = 0; i < 6; i++)
		{
			Asks("GameScreen", buttons[i]);
			Assert.Equal(i + 1, PlayerPrefs.GetInt("LevelNumb"));
		}
	}

	/// <summary>
	/// Each row gives a level and the plane's x, z and heading in degrees expected after Start,
	/// with y at 2 on every level. Plane index 2 is the third model.
	/// </summary>
	[Theory]
	[InlineData(1, -295, 2700, 180)]
	[InlineData(2, 425, 1200, 180)]
	[InlineData(3, 1270, -270, 180)]
	[InlineData(4, 190, -1760, 210)]
	[InlineData(5, -1308, -1308, 330)]
	[InlineData(6, -1990, 365, 336)]
	public void LevelSetUp(int level, float x, float z, float heading)
	{
		var game = Play(level, plane: 2);
		var plane = game.plane.transform;
		Assert.Equal(new[] { game.models[2] }, game.models.Where(m => m.activeSelf));
		Assert.Equal((x, 2f, z), (plane.position.x, plane.position.y, plane.position.z));
		Assert.Equal(heading, plane.localEulerAngles.y, 0.01);
		// For level 3 this means posters 8 to 11 only, and terrain pieces 0 to 3.
		Assert.Equal(game.posters.Skip(4 * (level - 1)).Take(4), game.posters.Where(p => p.activeSelf));
		Assert.Equal(game.terrain.Take(level + 1), game.terrain.Where(t => t.activeSelf));
	}

	[Fact]
	public void FlyingByKeys()
	{
		var game = Play(1);
		var moving = game.plane.GetComponent<PlaneMoving>();
		var plane = game.plane.transform;
		game.plane.GetComponent<FloatingPlayer>().enabled = false;
		moving.AdjustSpeed(50);
		Hold("a");
		// From z 2700 at heading 180 and speed 50, one frame with "a" moves z to 2699. "q" then
		// moves it 2 further.
		Assert.Equal(2699, plane.position.z, 0.001);
		Hold("q");
		Assert.Equal(2697, plane.position.z, 0.001);
		Input.held.Add("a");
		Hold("up");
		// With "a" still held, one frame of "up" pitches 0.5 degrees and leaves z at 2697.
		Assert.Equal(0.5, plane.localEulerAngles.x, 0.001);
		Assert.Equal(2697, plane.position.z, 0.001);
		Hold("left");
		Assert.Equal(179.5, plane.localEulerAngles.y, 0.001);
		// Roll is set to 17.5 degrees first. "z" leaves it unchanged and "x" takes off 0.5.
		plane.rotation = Quaternion.Euler(0, 0, 17.5f);
		Hold("z");
		Assert.Equal(17.5, plane.localEulerAngles.z, 0.001);
		Hold("x");
		Assert.Equal(17, plane.localEulerAngles.z, 0.001);
		moving.SwitchGear();
		Assert.False(moving.gear);
		moving.SwitchGear();
		Assert.True(moving.gear);
	}

	[Fact]
	public void FlyingByStickAndTilt()
	{
		var game = Play(1);
		var plane = game.plane.transform;
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Frames(300);
		// After 300 frames of full right stick, roll settles at 335 degrees and the heading has
		// left 180.
		Assert.Equal(335, plane.localEulerAngles.z, 0.01);
		Assert.NotEqual(180, plane.localEulerAngles.y, 1);
		// With Drag at 1, roll returns to level within 100 frames.
		PlayerPrefs.SetInt("Drag", 1);
		Frames(100);
		Assert.Equal(0, plane.rotation.z, 0.0001);
		float heading = plane.localEulerAngles.y;
		Input.acceleration = new Vector3(1, 0, 0);
		Engine.Frame();
		// Tilt alone leaves the heading unchanged. Once the slider reads 6, the same tilt turns it
		// by 1 degree in one frame.
		Assert.Equal(heading, plane.localEulerAngles.y, 0.001);
		game.slider.value = 6;
		Engine.Frame();
		Assert.Equal(heading + 1, plane.localEulerAngles.y, 0.01);
		Assert.NotEqual(Quaternion.identity, game.propeller.transform.rotation);
	}

	[Fact]
	public void StickPitchesOnlyPastTakeoffSpeed()
	{
		var game = Play(1);
		var moving = game.plane.GetComponent<PlaneMoving>();
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		// At speed 30 the stick gives no pitch for 10 frames. At 50, one frame gives under a
		// degree, and after 300 more frames pitch holds at 20.
		moving.AdjustSpeed(30);
		Frames(10);
		Assert.Equal(0, game.plane.transform.localEulerAngles.x, 0.001);
		moving.AdjustSpeed(50);
		Engine.Frame();
		Assert.InRange(game.plane.transform.localEulerAngles.x, 0.1, 1);
		Frames(300);
		Assert.Equal(20, game.plane.transform.localEulerAngles.x, 0.001);
	}

	[Fact]
	public void FlightHudAndLimits()
	{
		var game = Play(1);
		var moving = game.plane.GetComponent<PlaneMoving>();
		var brake = game.plane.GetComponent<ComThing>().braking;
		// The first frame already shows 01:59, and the altitude text matches the y of 2 that the
		// level set.
		Assert.Equal("01:59", game.time.text);
		Assert.Equal("Altitude 2", game.altitude.text);
		// At height 1 the gear, brake and brake button all show. At 3 only the brake button shows,
		// and at 5 none does.
		game.plane.transform.position = new Vector3(0, 1, 0);
		Engine.Frame();
		Assert.True(moving.gearObj.activeSelf && moving.braking.activeSelf && brake.activeSelf);
		game.plane.transform.position = new Vector3(0, 3, 0);
		Engine.Frame();
		Assert.False(moving.gearObj.activeSelf || moving.braking.activeSelf);
		Assert.True(brake.activeSelf);
		game.plane.transform.position = new Vector3(0, 5, 0);
		Engine.Frame();
		Assert.False(brake.activeSelf);
		Assert.Equal("Altitude 5", game.altitude.text);
		Assert.True(moving.arrow.activeSelf);
		game.slider.value = 0.9f;
		Engine.Frame();
		Assert.False(moving.arrow.activeSelf);
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsAndEndsOnce()
	{
		var game = Play(1);
		var moving = game.plane.GetComponent<PlaneMoving>();
		// 75.42 seconds shows as 01:15, with the fraction dropped.
		moving.timer = 75.42f;
		Engine.Frame();
		Assert.Equal("01:15", game.time.text);
		Assert.Null(Application.levelAsked);
		moving.timer = 0.01f;
		// Within three frames the timer passes zero and shows 00:00. The single ad entry shows
		// that the end is handled only once, even though frames go on.
		Frames(3);
		Assert.Equal("00:00", game.time.text);
		Assert.Equal("TryAgainScreen", Application.levelAsked);
		Assert.Equal(new[] { "Heyzap" }, AdsManager.Instance.asked);
	}

	/// <summary>
	/// Heights of 500 and just below 0 count as leaving the range, and 0 itself does not.
	/// </summary>
	[Theory]
	[InlineData(500, true)]
	[InlineData(0, false)]
	[InlineData(-0.1f, true)]
	public void LeavingHeightsZeroTo500LoadsTryAgain(float height, bool crashes)
	{
		var game = Play(1);
		game.plane.transform.position = new Vector3(0, height, 0);
		Engine.Frame();
		Assert.Equal(crashes, Application.levelAsked == "TryAgainScreen");
	}

	[Fact]
	public void Brakes()
	{
		var game = Play(1);
		var body = game.plane.GetComponent<Rigidbody>();
		var moving = game.plane.GetComponent<PlaneMoving>();
		var com = game.plane.GetComponent<ComThing>();
		moving.brake();
		Engine.Frame();
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Assert.True(moving.arrowgear.activeSelf);
		body.constraints = RigidbodyConstraints.None;
		// Constraints cleared by hand come back on the next frame while the brake is held, so the
		// brake is applied every frame.
		Engine.Frame();
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		moving.brakeUP();
		Engine.Frame();
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
		// ComThing's brake and brakeUP have the same effect as PlaneMoving's.
		com.brake();
		Engine.Frame();
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		com.brakeUP();
		Engine.Frame();
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
	}

	[Fact]
	public void Posters()
	{
		var game = Play(1);
		var arrow = game.plane.GetComponent<PlaneMoving>().arrow.GetComponent<Image>();
		var runway = game.runway.GetComponent<MeshRenderer>();
		// The hint arrow's Image is still off at frame 50 and on by frame 60.
		Frames(50);
		Assert.False(arrow.enabled);
		Frames(10);
		Assert.True(arrow.enabled);
		Engine.Touch(game.plane, game.posters[0], true);
		// postDest counts the touch at once. The HUD text changes on the next frame, and the
		// poster is destroyed within 15 more frames.
		Assert.Equal(1, PlayerPrefs.GetInt("postDest"));
		Engine.Frame();
		Assert.Equal("Poster 1 /4", game.poster.text);
		Assert.Contains(game.posters[0], GameObject.all);
		Frames(15);
		Assert.DoesNotContain(game.posters[0], GameObject.all);
		foreach (var poster in game.posters.Skip(1).Take(3))
			Engine.Touch(game.plane, poster, true);
		// After all four posters, the runway renderer is off at 56 frames and back on by 66.
		Frames(56);
		Assert.Equal("Poster 4 /4", game.poster.text);
		Assert.False(runway.enabled);
		Frames(10);
		Assert.True(runway.enabled);
	}

	[Fact]
	public void Landing()
	{
		var game = Play(1);
		var body = game.plane.GetComponent<Rigidbody>();
		PlayerPrefs.SetInt("postDest", 4);
		// postDest 4 counts all of level 1's posters. The second touch must not lead to a second
		// win, as the single ad entry confirms.
		Engine.Touch(game.plane, game.runway);
		Engine.Touch(game.plane, game.runway);
		Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, body.constraints);
		Assert.True(body.useGravity);
		// The win ask comes between 495 and 505 frames after the touch, and LevelNumb moves on to
		// 2.
		Frames(495);
		Assert.Null(Application.levelAsked);
		Frames(10);
		Assert.Equal("WinScreen", Application.levelAsked);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumb"));
		Assert.Equal(new[] { "Unity" }, AdsManager.Instance.asked);
	}

	[Fact]
	public void LandingOnTheLastLevelShowsTheWinTextThenTheStartScreen()
	{
		var game = Play(6);
		PlayerPrefs.SetInt("postDest", 4);
		Engine.Touch(game.plane, game.runway);
		// On level 6 the win text shows instead. About 100 frames later the start screen is asked,
		// with LevelNumb left at 6.
		Frames(505);
		Assert.True(game.win.enabled);
		Assert.Null(Application.levelAsked);
		Frames(100);
		Assert.Equal("StartScreen", Application.levelAsked);
		Assert.Equal(6, PlayerPrefs.GetInt("LevelNumb"));
		Assert.Equal(new[] { "Unity" }, AdsManager.Instance.asked);
	}

	[Fact]
	public void LandingWithPostersMissing()
	{
		var game = Play(1);
		var missing = game.runway.GetComponent<landingRoad>().postMissing;
		PlayerPrefs.SetInt("postDest", 3);
		Engine.Touch(game.plane, game.runway);
		// Tagged for level 1, the note stays hidden. After the tag becomes "2" it shows for under
		// 26 frames, and no level is ever asked.
		Assert.False(missing.activeSelf);
		game.runway.tag = "2";
		Engine.Touch(game.plane, game.runway);
		Assert.True(missing.activeSelf);
		Frames(26);
		Assert.False(missing.activeSelf);
		Frames(600);
		Assert.Null(Application.levelAsked);
	}

	[Fact]
	public void Crashing()
	{
		var game = Play(1);
		Asks("TryAgainScreen", () => Engine.Touch(game.plane, game.obstacle));
		Asks("TryAgainScreen", () => Engine.Touch(game.plane, game.ground));
		// After these touches the plane has been destroyed.
		Assert.DoesNotContain(game.plane, GameObject.all);
	}

	[Fact]
	public void TryAgainAndWinScreens()
	{
		var screen = Scenes.Win();
		PlayerPrefs.SetInt("postDest", 3);
		Asks("GameScreen", screen.bkToScene);
		// Trying again resets postDest to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("postDest"));
		Asks("LevelScreen", screen.levelSrn);
		Asks("LevelScreen", screen.Nextlevel);
		// MainMenu and Escape lead to the Loading level.
		Asks("Loading", screen.MainMenu);
		Asks("Loading", () => Hold("escape"));
		screen.Cartaxi();
		Assert.EndsWith("yellow.taxi.driving.modern.free.apps", Application.url);
		screen.Truckhill();
		Assert.EndsWith("truck.driver.mountain.sim.free.apps", Application.url);
		screen.Army();
		Assert.EndsWith("traffic.racing.free.apps", Application.url);
	}

	[Fact]
	public void PauseMenu()
	{
		var menu = Play(1).menu;
		Assert.False(menu.MenuCanva.enabled);
		// Pausing asks for an ad, sets timeScale to 0, turns off the plane's sound and swaps the
		// canvases. ResumeBtn undoes each of these.
		menu.MnScren();
		Assert.Equal(new[] { "Unity" }, AdsManager.Instance.asked);
		Assert.Equal(0, Time.timeScale);
		Assert.False(menu.planeAudio.enabled || menu.StartCanvas.enabled);
		Assert.True(menu.MenuCanva.enabled);
		menu.ResumeBtn();
		Assert.Equal(1, Time.timeScale);
		Assert.True(menu.planeAudio.enabled && menu.StartCanvas.enabled);
		Assert.False(menu.MenuCanva.enabled);
		PlayerPrefs.SetInt("postDest", 2);
		Asks("GameScreen", menu.RestartBtn);
		Assert.Equal(0, PlayerPrefs.GetInt("postDest"));
		menu.MnScren();
		Asks("Loading", menu.MainMenu);
		// timeScale is static and Engine.Load does not reset it, so MainMenu is expected to set it
		// back to 1 after the pause.
		Assert.Equal(1, Time.timeScale);
		Hold("escape");
		Assert.True(menu.yesbtn.activeSelf);
		Assert.False(menu.planeAudio.enabled);
		menu.NoBtn();
		Assert.False(menu.yesbtn.activeSelf || menu.MenuCanva.enabled);
		Assert.True(menu.planeAudio.enabled && menu.StartCanvas.enabled);
		Asks("StartScreen", menu.YesBtn);
		menu.StartYesBtn();
		Assert.True(Application.quit);
		menu.parking();
		Assert.EndsWith("car.parking.free.apps", Application.url);
	}

	[Fact]
	public void CockpitCamera()
	{
		var game = Play(1, plane: 1);
		var model = game.models[1].GetComponent<MeshRenderer>();
		var camera = game.camera.GetComponent<Camera>();
		var cockpit = game.camera.GetComponent<SwitchCamera>();
		// Plane 1's model is hidden and the field of view drops to 20. A second call restores
		// both.
		cockpit.SwitchCameras();
		Assert.False(model.enabled);
		Assert.Equal(20, camera.fieldOfView);
		cockpit.SwitchCameras();
		Assert.True(model.enabled);
		Assert.Equal(60, camera.fieldOfView);
	}
}
