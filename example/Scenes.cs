// The host's part of Stump It: its scenes built in code, as the Unity editor would have saved them,
// with only the objects and fields the scripts touch, and blank placeholder textures and materials.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Scenes {
	const string fullAppPage = "https://play.google.com/store/apps/details?id=com.norverel.stumpit";

	static Texture Tex(string name) {
		return new Texture { name = name };
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, GameObject parent = null) {
		GameObject go = Make(name, x, y, z, parent);
		go.AddComponent<Collider>().size = new Vector3(width, height, depth);
		return go;
	}

	static MeshRenderer Part(string name, string material, float x, float y, GameObject parent) {
		MeshRenderer part = Make(name, x, y, 0, parent).AddComponent<MeshRenderer>();
		part.material = new Material { name = material };
		return part;
	}

	static TextMesh Label(string name, float x, float y, GameObject parent) {
		return Make(name, x, y, 0, parent).AddComponent<TextMesh>();
	}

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
		for(int i = 0; i < 9; i++) {
			levels[i] = Box("level" + (i + 1), -3 + 3 * (i % 3), 1.5f - 1.5f * (i / 3), 0, 2, 1, 1);
			levels[i].AddComponent<MeshRenderer>().material = new Material { name = "level", mainTexture = Tex("level" + (i + 1)) };
			if(i >= 1 && i <= 5) {
				levelUnlocks unlocks = levels[i].AddComponent<levelUnlocks>();
				unlocks.targetLevelName = "" + (i - 1);
				unlocks.unlockValue = 3;
				unlocks.changeTexture = selection.lockedImage;
			}
		}
		selection.texts = new[] { levels[6], levels[7], levels[8] };
		Box("back", -4, 2.5f, 0, 1.5f, 0.8f, 1);
		Box("exit", 4, 2.5f, 0, 1.5f, 0.8f, 1);
	}

	public static void Database() {
		Camera cam = MainCamera(0, 0.5f);
		cam.gameObject.AddComponent<AudioSource>();
		DataScorllobjectCreator list = cam.gameObject.AddComponent<DataScorllobjectCreator>();
		list.databaseAsset = Enumerable.Range(1, 9).Select(i => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", "level" + i + ".txt")))).ToArray();
		list.objectContainer = new GameObject[4];
		list.scrollObject = Slot();
		list.Image0 = Tex("back");
		list.Image1 = Tex("exit");
		list.Image2 = Tex("bar");
		list.loadingImage = Tex("loading");
		Box("back", -4, 2.8f, -1, 1.5f, 0.8f, 1);
		Box("exit", 4, 2.8f, -1, 1.5f, 0.8f, 1);
	}

	// The match slot prefab: its card, won mark, flags and the balls, wickets and runs texts.
	static GameObject Slot() {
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
		match.flags = new[] { "Australia", "England", "India", "New Zealand", "Pakistan", "South Africa", "Sri Lanka", "West indies" }.Select(n => new Material { name = n }).ToArray();
		return Host.Prefab(slot);
	}
}
