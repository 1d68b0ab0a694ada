// The host's part of Stump It: its scenes built in code, as the Unity editor would have saved them,
// with only the objects and fields the scripts touch, and blank placeholder textures and materials.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene's objects by hand, one public method per scene, and wires the scripts' fields
/// to these objects and to the placeholder textures and materials made here.
/// </summary>
static class Scenes {
	/// <summary>
	/// Given to the level selection as its androidURl; no other scene uses it.
	/// </summary>
	const string fullAppPage = "https://play.google.com/store/apps/details?id=com.norverel.stumpit";
	// in the order of the flags and gloves textures the scripts index
	static readonly string[] countries = { "Australia", "England", "India", "New Zealand", "Pakistan", "South Africa", "Sri Lanka", "West indies" };

	/// <summary>
	/// A placeholder texture that carries only a name, so drawn images and materials can be told
	/// apart by that name alone.
	/// </summary>
	static Texture Tex(string name) {
		return new Texture { name = name };
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are world coordinates, not offsets from
	/// the parent; a null parent leaves the object at the root.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A Make object with a Collider of the given width, height and depth; these boxes are what ray
	/// casts from clicks and taps can hit.
	/// </summary>
	static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, GameObject parent = null) {
		GameObject go = Make(name, x, y, z, parent);
		go.AddComponent<Collider>().size = new Vector3(width, height, depth);
		return go;
	}

	/// <summary>
	/// The part gets z 0 and its own new Material named by the second argument, so two parts never
	/// share one material object.
	/// </summary>
	static MeshRenderer Part(string name, string material, float x, float y, GameObject parent) {
		MeshRenderer part = Make(name, x, y, 0, parent).AddComponent<MeshRenderer>();
		part.material = new Material { name = material };
		return part;
	}

	/// <summary>
	/// The parent may be null, as Make allows, which puts the label at the root.
	/// </summary>
	static TextMesh Label(string name, float x, float y, GameObject parent) {
		return Make(name, x, y, 0, parent).AddComponent<TextMesh>();
	}

	/// <summary>
	/// The object stays at the origin with no parent, for scripts and GUI texts whose place does
	/// not matter.
	/// </summary>
	static T Add<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}

	// A GUITexture at a viewport point (0..1).
	static GUITexture Picture(string name, float x, float y) {
		return Make(name, x, y, 0).AddComponent<GUITexture>();
	}

	/// <summary>
	/// Ten units toward -z, the camera faces +z toward the scene; an orthographic size of 3 makes
	/// the view 6 units tall.
	/// </summary>
	static Camera MainCamera(float x, float y) {
		GameObject go = Make("Main Camera", x, y, -10);
		go.tag = "MainCamera";
		Camera cam = go.AddComponent<Camera>();
		cam.orthographicSize = 3;
		return cam;
	}

	public static void MainMenu() {
		GameObject click = new GameObject("clickSound");
		click.AddComponent<AudioSource>();
		click.AddComponent<effectsOFF>();
		// The main menu has no camera or boxes: exitbutton gets only textures and the click sound.
		exitbutton menu = new GameObject("menu").AddComponent<exitbutton>();
		menu.isFullEdition = false;
		menu.clickSound = click.audio;
		menu.rateButton = Tex("rateButton");
		menu.moreButton = Tex("moreButton");
		menu.exitButton = Tex("exitButton");
		menu.StartButton = Tex("StartButton");
		menu.howToPlay = Tex("howToPlay");
		menu.buyFull = Tex("buyFull");
		menu.helpTextImage = Tex("helpTextImage");
		menu.backt = Tex("backt");
		menu.tittleButton = Tex("tittleButton");
		GameObject music = new GameObject("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<backGroundControl>();
	}

	/// <summary>
	/// The level selection script sits on the camera itself and gets that camera for its rays,
	/// which reach 100 units.
	/// </summary>
	public static void LevelSelection() {
		Camera cam = MainCamera(0, 0);
		cam.gameObject.AddComponent<AudioSource>();
		cam.gameObject.AddComponent<effectsOFF>();
		levelSelection selection = cam.gameObject.AddComponent<levelSelection>();
		selection.cam = cam;
		selection.rayLength = 100;
		selection.lockedImage = Tex("locked");
		selection.loadingImage = Tex("loading");
		selection.Image0 = Tex("back");
		selection.Image1 = Tex("exit");
		selection.Image2 = Tex("bar");
		selection.androidURl = fullAppPage;
		GameObject[] levels = new GameObject[9];
		// The nine level boxes form a 3 by 3 grid: x is -3 + 3*(i%3) and y is 1.5 - 1.5*(i/3) in
		// integer steps, so i=4 lands at (0, 0) and i=8 at (3, -1.5).
		for(int i = 0; i < 9; i++) {
			levels[i] = Box("level" + (i + 1), -3 + 3 * (i % 3), 1.5f - 1.5f * (i / 3), 0, 2, 1, 1);
			levels[i].AddComponent<MeshRenderer>().material = new Material { name = "level", mainTexture = Tex("level" + (i + 1)) };
			// Only level2 to level6 (i 1 to 5) get a lock; level1 and the last row stay open.
			if(i >= 1 && i <= 5) {
				levelUnlocks unlocks = levels[i].AddComponent<levelUnlocks>();
				// For i=1 this gives "0", the same key under which the match tests find level 1's
				// won matches.
				unlocks.targetLevelName = "" + (i - 1);
				unlocks.unlockValue = 3;
				unlocks.changeTexture = selection.lockedImage;
			}
		}
		// The last row, level7 to level9, is handed over as texts.
		selection.texts = new[] { levels[6], levels[7], levels[8] };
		// The back and exit boxes have no renderer; they exist only to be hit at the top corners.
		Box("back", -4, 2.5f, 0, 1.5f, 0.8f, 1);
		Box("exit", 4, 2.5f, 0, 1.5f, 0.8f, 1);
	}

	/// <summary>
	/// The camera is raised to y 0.5 for the match list.
	/// </summary>
	public static void Database() {
		Camera cam = MainCamera(0, 0.5f);
		cam.gameObject.AddComponent<AudioSource>();
		DataScorllobjectCreator list = cam.gameObject.AddComponent<DataScorllobjectCreator>();
		// Reads level1.txt to level9.txt from a Levels folder beside the program, so index 0 holds
		// level 1; File.ReadAllText throws if any of the nine files is missing.
		list.databaseAsset = Enumerable.Range(1, 9).Select(i => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", "level" + i + ".txt")))).ToArray();
		list.objectContainer = new GameObject[3];
		list.scrollObject = Slot();
		list.Image0 = Tex("back");
		list.Image1 = Tex("exit");
		list.Image2 = Tex("bar");
		list.loadingImage = Tex("loading");
		// At z -1 these boxes lie in front of the slots at z 0, so where they overlap a ray from
		// the camera hits them first, because only the nearest hit is returned.
		Box("back", -4, 2.8f, -1, 1.5f, 0.8f, 1);
		Box("exit", 4, 2.8f, -1, 1.5f, 0.8f, 1);
	}

	// The match slot prefab: its card, won mark, flags and the balls, wickets and runs texts.
	static GameObject Slot() {
		// The slot box is 4 wide and 1.5 tall at y 2.5, and every part below is placed at that
		// same height.
		GameObject slot = Box("slot", 0, 2.5f, 0, 4, 1.5f, 0.2f);
		slot.tag = "Player";
		databaseScrollableObject match = slot.AddComponent<databaseScrollableObject>();
		match.meshRender1 = Part("card", "card", 0, 2.5f, slot);
		match.meshRender2 = Part("wonMark", "won", 1.8f, 2.5f, slot);
		match.flagLeft = Part("flagLeft", "flag", -1.5f, 2.5f, slot);
		match.flagRigh = Part("flagRight", "flag", 1.5f, 2.5f, slot);
		match.ballsText = Label("balls", 0, 2.9f, slot);
		match.wicketsText = Label("wickets", 0, 2.5f, slot);
		match.RunsText = Label("runs", 0, 2.1f, slot);
		// One flag material per country, in the countries order and named after the country, so a
		// slot's flag reads as the country name (for example "flagLeft: England").
		match.flags = countries.Select(n => new Material { name = n }).ToArray();
		return Host.Prefab(slot);
	}

	// The match: the ball flies from the bowler's hand (z 12) past the batsman's trigger to the keeper's gloves (z -1.5);
	// the keeper throws it at the middle stump (z 2.5). The main camera looks along +z.
	public static void Stadium() {
		Camera cam = MainCamera(0, 1.5f);
		cam.gameObject.AddComponent<Animation>();

		// The ball starts at the bowler's end on the line x 0.42, y 2.042, the same line as the
		// trigger, the gloves and the ends of the paths, so it flies straight along z.
		GameObject ball = Box("ball", 0.42f, 2.042f, 12, 0.2f, 0.2f, 0.2f);
		ball.tag = "ball";
		ball.AddComponent<Rigidbody>();
		Animation paths = ball.AddComponent<Animation>();
		// Six left and six right paths, each 0.4 s long, end 0.1 to either side of the gloves' x:
		// 0.32 and 0.52.
		for(int i = 1; i <= 6; i++) {
			paths["Ball_Left" + i].length = paths["Ball_Right" + i].length = 0.4f;
			paths["Ball_Left" + i].endPosition = new Vector3(0.32f, 2.042f, -1.5f);
			paths["Ball_Right" + i].endPosition = new Vector3(0.52f, 2.042f, -1.5f);
		}
		BallScript ballScript = ball.AddComponent<BallScript>();

		// At z 4 the trigger lies between the bowler (z 12) and the gloves (z -1.5); as a trigger
		// it notes the ball passing without stopping it.
		GameObject trigger = Box("ballTrigger", 0.42f, 2.042f, 4, 0.6f, 0.6f, 0.6f);
		trigger.collider.isTrigger = true;
		ballTrigger triggerScript = trigger.AddComponent<ballTrigger>();
		GameObject bat = Box("bat", -0.6f, 1.5f, 4.5f, 0.3f, 1, 0.3f);
		bat.collider.isTrigger = true;

		GameObject gloves = Box("gloves", 0.42f, 2.042f, -1.5f, 1, 0.6f, 0.6f);
		gloves.transform.rotation = new Quaternion(0, 1, 0, 0); // half a turn about the vertical, facing the bowler's end
		gloves.AddComponent<Animation>();
		// An assignment's value is the value assigned, so glovesMaterial is the very Material put
		// on the renderer, and glovesChangeTexture changes the texture the gloves show.
		Material glovesMaterial = gloves.AddComponent<MeshRenderer>().material = new Material { name = "gloves" };
		Gloves keeper = gloves.AddComponent<Gloves>();
		keeper.rightGlove = Make("rightGlove", 0.42f, 2.042f, -1.5f, gloves).transform;
		keeper.timeUpMat = new Material { name = "timeUp" };
		keeper.displayBar = Make("timeBar", 0, 4, 0).transform;
		// x 0.42 and z 2.5 are the middle stump's position, made in the loop below, so the keeper
		// throws at the middle stump.
		keeper.moveTowards = new Vector3(0.42f, 1, 2.5f);
		keeper.limits = new Vector4(-1, 2, 1, 3);
		keeper.triggerScript = triggerScript;
		glovesChangeTexture kit = gloves.AddComponent<glovesChangeTexture>();
		kit.mat = glovesMaterial;
		// One gloves texture per country, in the same order as the flags.
		kit.texs = countries.Select(n => Tex("gloves " + n)).ToArray();

		GameObject[] stumps = new GameObject[3], places = new GameObject[3];
		for(int i = 0; i < 3; i++) {
			// Stumps stand at x 0.22, 0.42 and 0.62; the middle one is on the ball's line.
			stumps[i] = Box("stump" + (i + 1), 0.22f + 0.2f * i, 1, 2.5f, 0.1f, 1, 0.1f);
			places[i] = Make("stumpPlace" + (i + 1), 0, 0, 0);
		}

		GameObject batsman = Make("batsman", -0.6f, 1.2f, 4.6f);
		batsman.AddComponent<Animation>();
		SkinnedMeshRenderer batsmanKit = batsman.AddComponent<SkinnedMeshRenderer>();
		player striker = batsman.AddComponent<player>();
		// The pause and return pictures both sit at the viewport's top right corner.
		striker.pauseButton = Picture("pause", 1, 1);
		striker.returnButton = Picture("return", 1, 1);
		striker.pausePrefab = Host.Prefab(new GameObject("pauseMenu"));
		striker.pausePrefab.AddComponent<pauseScript>().resumeButton = Tex("resume");
		striker.ballScript = ballScript;

		GameObject bowlerObject = Make("bowler", 0.42f, 0.5f, 13);
		bowlerObject.AddComponent<Animation>();
		SkinnedMeshRenderer bowlerKit = bowlerObject.AddComponent<SkinnedMeshRenderer>();
		bowlerObject.AddComponent<whatIsrandom>();
		bowler bowling = bowlerObject.AddComponent<bowler>();
		// The bowler is wired to batting further down (bowling.ballthrow), because battingPower is
		// made only after this point.
		bowling.ballCollider = ball.collider;
		bowling.ballScript = ballScript;

		battingPower batting = Add<battingPower>("batting");
		batting.ballObject = ball;
		batting.ballpowertext = Add<GUIText>("ballPower");
		batting.uicam = cam;
		batting.ballAnimation = paths;
		batting.ballTrigger = trigger.transform;
		batting.bs = ballScript;
		// Seven points each along the ball's line: the left ones at z 3, 3.3 … 4.8 and the right
		// ones offset by 0.15, at z 3.15 … 4.95.
		batting.leftVector = Enumerable.Range(0, 7).Select(i => new Vector3(0.42f, 2.042f, 3 + 0.3f * i)).ToArray();
		batting.rightVector = Enumerable.Range(0, 7).Select(i => new Vector3(0.42f, 2.042f, 3.15f + 0.3f * i)).ToArray();
		batting.trailRender = ball.AddComponent<TrailRenderer>();
		// Three prefabs named spin, medium and fast, each showing its name followed by " ball".
		batting.typeIndication = new[] { "spin", "medium", "fast" }.Select(n => {
			GUIText type = Add<GUIText>(n);
			type.text = n + " ball";
			return Host.Prefab(type.gameObject);
		}).ToArray();
		batting.batColider = bat.collider;
		bowling.ballthrow = batting;

		gameController game = Add<gameController>("gameController");
		game.gameObject.AddComponent<AudioSource>();
		game.battingCountry = Label("battingCountry", -3, 4, null);
		game.battingScore = Label("battingScore", -2, 4, null);
		game.battingWicketsInHand = Label("battingWicketsInHand", -1, 4, null);
		game.bowlingCountry = Label("bowlingCountry", 1, 4, null);
		game.bowlingScore = Label("bowlingScore", 2, 4, null);
		game.bowlingWickets = Label("bowlingWickets", 3, 4, null);
		// Seven over labels along y -1 at x -2.5 to 3.5 (i=1 gives -3.5+1); their objects also
		// serve as the run display containers.
		game.textDisplay = Enumerable.Range(1, 7).Select(i => Label("over" + i, -3.5f + i, -1, null)).ToArray();
		game.displayRunsContainer = game.textDisplay.Select(t => t.gameObject).ToArray();
		// A second row of seven at y -2 shows the over to rewrite.
		game.rewriteTextDisplay = Enumerable.Range(1, 7).Select(i => Label("rewrite" + i, -3.5f + i, -2, null)).ToArray();
		game.powerBar = Make("powerBar", 0, 4.5f, 0).transform;
		game.ballScript = ballScript;
		// The ball and the game controller point at each other; BallScript reads the controller's
		// stumps and labels on collision and when a ball ends.
		ballScript.gameController = game;
		// BallScript counts a wicket only when the object it hits is one of these stumps.
		game.wicketsContainer = stumps;
		game.wicketsStoredData = places;
		// Index 0 is the win picture and index 1 the loss picture.
		game.winOrLossTextures = new[] { Picture("win", 0, 0), Picture("loss", 0, 0) };
		game.debugText = Add<GUIText>("debugText");
		game.skinRender = batsmanKit;
		game.bowlerskinRender = bowlerKit;
		game.winSound = Add<AudioSource>("winSound");
		game.lostSound = Add<AudioSource>("lostSound");
		game.facebookImage = Tex("facebook");
		game.twitterImage = Tex("twitter");
		game.Image0 = Tex("back");
		game.Image1 = Tex("exit");
		game.Image2 = Tex("bar");
		GUITexture posted = Picture("posted", 0.5f, 0.5f);
		// A 200 by 80 inset shifted by half its size centres the picture on the screen's middle.
		posted.pixelInset = new Rect(-100, -40, 200, 80);
		game.posted = Host.Prefab(posted.gameObject);
		game.cameraUI = Make("uiCamera", 0, 0, -10).transform;
		// The same GUITexture as the batsman's pause button.
		game.pauseImage = striker.pauseButton;
		game.camAnimation = cam.animation;

		// The stadium stands behind the pitch at z 20.
		GameObject stadium = Make("stadium", 0, 0, 20);
		stadium.AddComponent<MeshRenderer>().material = new Material { name = "stadium" };
		changeStadiumTextures looks = stadium.AddComponent<changeStadiumTextures>();
		looks.stadiumTextures = new[] { Tex("stadium day"), Tex("stadium night") };
		looks.grass = new[] { Tex("grass 1"), Tex("grass 2"), Tex("grass 3") };
		// grass2 gets the pitch textures, and mat2 below is the pitch material.
		looks.grass2 = new[] { Tex("pitch 1"), Tex("pitch 2"), Tex("pitch 3") };
		looks.mat = new Material { name = "grass" };
		looks.mat2 = new Material { name = "pitch" };
		Add<stumpItTotalController>("stumpItTotalController");
	}
}
