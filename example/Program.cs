// The start: does the engine's part for one whole run through the stand-in in stubs/. Each level that the
// scripts load is built as its scene would be, and played as a player would:
//   dotnet run --project example -- [plane 1-4] [last level 1-6]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// Both arguments are optional, so with none plane 1 is flown and only level 1 is played.
// planeNumber picks from a four-element array below, so any value outside 1 to 4 throws there.
int planeNumber = args.Length > 0 ? int.Parse(args[0]) : 1, lastLevel = args.Length > 1 ? int.Parse(args[1]) : 1;
// This holds the last HUD line printed. Frames compares each new line with it, so only changes are
// written, and it carries over from one game level to the next.
string hud = "";

// LoadLevel only records the name in levelAsked, and the loop below does the loading.
Application.LoadLevel("StartScreen");
// Each pass loads the level that was asked for last. The run ends on any level with no matching
// case, such as TryAgainScreen or a start screen with LevelNumb set, because nothing there asks
// again.
while (Application.levelAsked is string level)
{
	// Load must come first: it destroys the previous level's objects and timed calls and clears
	// levelAsked, so the scene built below stands alone and a new ask can be seen.
	Engine.Load(level);
	Console.WriteLine("== " + level);
	switch (level)
	{
		// Back on the start screen after level 6, the run ends.
		case "StartScreen" when PlayerPrefs.GetInt("LevelNumb") == 0:
			var start = Scenes.Start();
			// One frame runs before any press so that every behaviour's Start has run.
			Engine.Frame();
			start.playScrn();
			break;
		case "PlaneSelection":
			var planes = Scenes.Planes();
			Engine.Frame();
			// planeNumber 3 calls PlaneThree at index 2.
			new Action[] { planes.PlaneOne, planes.PlaneTwo, planes.PlaneThree, planes.PlaneFour }[planeNumber - 1]();
			// planeSel counts from 0, hence the +1.
			Console.WriteLine("Plane " + (PlayerPrefs.GetInt("planeSel") + 1) + " chosen");
			break;
		case "LevelScreen":
			var levels = Scenes.Levels();
			Engine.Frame();
			// The five buttons in btn belong to levels 2 to 6, so index i prints as level i + 2,
			// and only buttons left interactable after Start are listed.
			Console.WriteLine("Levels open: 1" + string.Concat(levels.btn.Select((b, i) => b.GetComponent<Button>().interactable ? ", " + (i + 2) : "")));
			// An unset LevelNumb reads 0, which Max turns into level 1.
			int next = Math.Max(1, PlayerPrefs.GetInt("LevelNumb"));
			// Past lastLevel no button is pressed and the run stops. With the defaults this
			// happens after level 1 is won, once WinScreen has come back here with LevelNumb at 2.
			if (next <= lastLevel)
				new Action[] { levels.level1, levels.level2, levels.level3, levels.level4, levels.level5, levels.level6 }[next - 1]();
			break;
		case "GameScreen":
			var game = Scenes.Game();
			var plane = game.plane.GetComponent<PlaneMoving>();
			// Start runs first, before the throttle and stick are touched.
			Frames(game, 1);
			game.slider.value = 60;
			// The slider and the plane are set apart, since nothing links a Slider's value to a
			// call here.
			plane.AdjustSpeed(60);
			// The stick is held at Vertical -1 for 50 frames, then centred.
			CrossPlatformInputManager.SetAxis("Vertical", -1);
			Frames(game, 50);
			CrossPlatformInputManager.SetAxis("Vertical", 0);
			Frames(game, 100, "a");
			// Only posters the level switched on are touched, each as a trigger followed by 20
			// frames with "q" held.
			foreach (var poster in game.posters.Where(p => p.activeSelf))
			{
				Engine.Touch(game.plane, poster, true);
				Frames(game, 20, "q");
			}
			// The runway is touched as a collision. The 650 frames give the level's timed calls
			// room to ask for the next level, and Frames stops as soon as one is asked.
			Engine.Touch(game.plane, game.runway);
			Frames(game, 650);
			break;
		case "WinScreen":
			var win = Scenes.Win();
			Engine.Frame();
			// Nextlevel asks for the level screen, where the new LevelNumb picks the next button.
			win.Nextlevel();
			break;
	}
}

// Runs frames with a key held until a level is asked for, and prints the HUD when it changes.
void Frames(Game game, int count, string key = null)
{
	// Clear at the end drops this key, and any other held key as well.
	if (key != null) Input.held.Add(key);
	// The loop stops once a level is asked, so no frame runs on a scene that the outer loop is
	// about to destroy.
	for (; count > 0 && Application.levelAsked == null; count--)
	{
		Engine.Frame();
		// The three HUD texts form one line, and a change in any of them prints the whole line.
		string now = game.time.text + "  " + game.altitude.text + "  " + game.poster.text;
		if (now != hud) Console.WriteLine(hud = now);
	}
	Input.held.Clear();
}

/// <summary>
/// This holds the GameScreen objects that Scenes.Game builds, for the example and the tests to
/// drive or check. It has no behaviour.
/// </summary>
public class Game
{
	public GameObject plane, propeller, camera, runway, ground, obstacle;
	public GameObject[] models, posters, terrain;
	public Text time, altitude, poster, win;
	public Slider slider;
	public menuButtons menu;
}

// The levels' objects, with the public fields that their scenes set.
public static class Scenes
{
	/// <summary>
	/// The GameObject constructor adds every object to GameObject.all, so the next Engine.Load
	/// destroys it.
	/// </summary>
	static GameObject Obj(string name, bool active = true)
	{
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();

	/// <summary>
	/// Objects are named with their index, such as "poster 0" to "poster 23", and fill runs on each
	/// one before the array is returned.
	/// </summary>
	static GameObject[] Many(string name, int count, bool active, Action<GameObject> fill) =>
		Enumerable.Range(0, count).Select(i => { var o = Obj(name + " " + i, active); fill(o); return o; }).ToArray();

	public static PlayScrn Start()
	{
		var start = Add<PlayScrn>("play");
		start.ButtonPress = Add<AudioSource>("button sound");
		(start.image, start.text, start.yesbtn, start.nobtn) = (Obj("quit image"), Obj("quit text"), Obj("yes"), Obj("no"));
		// These ad behaviours are not kept, but they still get frames because every active object
		// in GameObject.all does.
		Add<StartAppBackPlugin>("StartApp");
		Add<HeyZappStart>("HeyZapp");
		return start;
	}

	public static PlaneSelection Planes()
	{
		var selection = Add<PlaneSelection>("selection");
		selection.ButtonPress = Add<AudioSource>("button sound");
		(selection.plane1, selection.plane2, selection.plane3, selection.plane4) = (Obj("plane 1"), Obj("plane 2"), Obj("plane 3"), Obj("plane 4"));
		return selection;
	}

	public static levelScr Levels()
	{
		var levels = Add<levelScr>("levels");
		levels.ButtonPress = Add<AudioSource>("button sound");
		// Loading starts hidden, and LevelSelection expects a level button to show it.
		levels.loading = Obj("loading", false);
		// Every button starts locked, and Start is expected to unlock them up to the saved level.
		levels.btn = Many("level button", 5, true, o => o.AddComponent<Button>().interactable = false);
		levels.loc = Many("lock icon", 5, true, o => { });
		// locks needs an object to copy, and LevelSelection looks for its "lock(Clone)".
		Add<locks>("locks").locked = Obj("lock");
		return levels;
	}

	public static TryAgain Win()
	{
		var win = Add<TryAgain>("try again");
		win.ButtonPress = Add<AudioSource>("button sound");
		return win;
	}

	public static Game Game()
	{
		// Every field is set before the callers run the first Engine.Frame, so scripts can read
		// one another in Start.
		var game = new Game { plane = Obj("plane"), propeller = Obj("propeller"), runway = Obj("runway"), ground = Obj("ground"), obstacle = Obj("obstacle"),
			time = Add<Text>("time"), altitude = Add<Text>("altitude"), poster = Add<Text>("posters"), win = Add<Text>("win"), slider = Add<Slider>("throttle") };
		game.plane.tag = "aeroplane";
		game.plane.AddComponent<Rigidbody>();
		var moving = game.plane.AddComponent<PlaneMoving>();
		(moving.timing, moving.heightfromSurpace, moving.sld) = (game.time, game.altitude, game.slider);
		(moving.gearObj, moving.braking, moving.stick, moving.tiled, moving.arrow) = (Obj("gear"), Obj("brake"), Obj("stick"), Obj("tilt"), Obj("hint arrow"));
		// The gear arrow starts hidden, and Brakes expects brake() to show it.
		moving.arrowgear = Obj("gear arrow", false);
		moving.arrow.AddComponent<Image>();
		moving.arrow.AddComponent<ArrowSign>();
		game.plane.AddComponent<FloatingPlayer>();
		game.plane.AddComponent<ComThing>().braking = Obj("brake button");
		game.plane.AddComponent<tiled>().sld = game.slider;
		game.propeller.AddComponent<fanRotation>();

		var posting = Add<Posting>("posting");
		posting.MainPlane = game.plane;
		// posting.plane and the camera's Aero share this one array, so the model that Posting
		// shows is the one the cockpit view hides.
		posting.plane = game.models = Many("model", 4, false, o => o.AddComponent<MeshRenderer>());
		// There are 24 posters, and LevelSetUp expects level n to show posters 4(n-1) to 4n-1.
		// Each poster's FramCollid gets the poster HUD text.
		posting.prefab = game.posters = Many("poster", 24, false, o => o.AddComponent<FramCollid>().Poster = game.poster);
		// LevelSetUp expects level n to show the first n + 1 terrain pieces.
		Add<LevelSetting>("terrain").Terr = game.terrain = Many("terrain", 7, false, o => { });

		// The tag is the level number as text, read when this runs, so LevelNumb must be set
		// before Scenes.Game is called.
		game.runway.tag = PlayerPrefs.GetInt("LevelNumb").ToString();
		game.runway.AddComponent<MeshRenderer>();
		game.runway.AddComponent<RoadBlink>();
		var road = game.runway.AddComponent<landingRoad>();
		(road.postMissing, road.winTxt) = (Obj("post missing", false), game.win);
		game.win.enabled = false;
		game.ground.AddComponent<LandGround>();
		game.obstacle.AddComponent<CollKill>();

		game.camera = Obj("camera");
		game.camera.AddComponent<Camera>();
		var cockpit = game.camera.AddComponent<SwitchCamera>();
		(cockpit.Aero, cockpit.ButtonPress) = (game.models, Add<AudioSource>("button sound"));

		game.menu = Add<menuButtons>("pause menu");
		(game.menu.ButtonPress, game.menu.planeAudio) = (cockpit.ButtonPress, game.plane.AddComponent<AudioSource>());
		(game.menu.image, game.menu.text, game.menu.yesbtn, game.menu.nobtn) = (Obj("quit image"), Obj("quit text"), Obj("yes"), Obj("no"));
		(game.menu.MenuCanva, game.menu.StartCanvas) = (Add<Canvas>("menu canvas"), Add<Canvas>("game canvas"));
		return game;
	}
}
