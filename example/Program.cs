using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start. It does the engine's part, building in code the scenes the engine would load and
/// running frames of 1/30 s, and the player's part: arrow taps, pause and shots.
/// Usage: [level scene, default Mode_1_Level_1] [shots that miss, default 0]
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 30;
	public static AudioSource Music;

	public static void Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "Mode_1_Level_1";
		int misses = args.Length > 1 ? int.Parse(args[1]) : 0;

		ModeController menu = LoadMenu();
		Console.WriteLine("Menu banner: " + AdMobAndroid.bannerPlacement);
		for (int mode = 0; mode < 4; mode++)
		{
			ShowMode(mode);
			Console.WriteLine("Mode " + mode + ": camera " + menu.MainCamera.transform.localPosition + ", left arrow " + menu.LeftArrowButton.activeSelf + ", right arrow " + menu.RightArrowButton.activeSelf + ", icons " + Icons(menu));
		}

		MainController main = LoadLevel(scene);
		int modeShown = MainController.ModeNumber() - 1;
		MainController.isPause = true;
		Run(1f);
		Console.WriteLine("Paused: pause screen " + main.PauseScreen.activeSelf + ", clock " + Text(main.timerText));
		MainController.isPause = false;
		Run(1f);
		Console.WriteLine("Resumed: pause screen " + main.PauseScreen.activeSelf + ", clock " + Text(main.timerText));
		Console.WriteLine(Play(main, misses).name + " opened");
		Console.WriteLine("Saved: Bear " + PlayerPrefs.GetString(DataHandler.BearKey) + " Deer " + PlayerPrefs.GetString(DataHandler.DeerKey) + " Rabbit " + PlayerPrefs.GetString(DataHandler.RabbitKey));
		Console.WriteLine("Interstitials displayed: " + AdMobAndroid.interstitialsDisplayed + ", music playing: " + Music.isPlaying);

		// The result screen's menu button puts the game's state back before it loads the menu.
		MainController.resetData();
		menu = LoadMenu();
		ShowMode(modeShown);
		Console.WriteLine("Mode " + modeShown + " icons: " + Icons(menu));
	}

	public static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
			Engine.Step(FrameTime);
	}

	/// <summary>
	/// The arrow buttons' part: moves the menu to a mode's view.
	/// </summary>
	public static void ShowMode(int mode)
	{
		MainController.ModeCount = mode;
		ModeController.changeViewZone = true;
		Run(0.1f);
	}

	/// <summary>
	/// Shoots once a second, the first shots missing, until a result screen opens or the game
	/// freezes, and returns the screen.
	/// </summary>
	public static GameObject Play(MainController main, int misses)
	{
		for (int shot = 0; Result(main) == null && Time.timeScale > 0; shot++)
		{
			Shoot(shot >= misses);
			Run(1f);
			Console.WriteLine("Clock " + Text(main.timerText) + ", kills " + Text(main.animalcountText) + ", shots " + Text(main.bulletCountText));
		}
		return Result(main);
	}

	static GameObject Result(MainController main)
	{
		return new[] { main.LevelClearScreen, main.LevelClearScreenLast, main.LevelFailedScreen }.FirstOrDefault(screen => screen.activeSelf);
	}

	/// <summary>
	/// The gun's part: counts the shot and spawns a bullet on the next live animal, or away from
	/// every animal for a miss.
	/// </summary>
	public static void Shoot(bool hit)
	{
		MainController.bulletCount++;
		MainController.updateStatus = true;
		GameObject target = GameObject.FindGameObjectsWithTag("Animal").FirstOrDefault();
		Bullet(hit && target != null ? target.transform.position : new Vector3(0, 100, 0));
	}

	public static GameObject Bullet(Vector3 position)
	{
		GameObject bullet = new GameObject("Bullet");
		bullet.tag = "Bullet";
		bullet.transform.position = position;
		bullet.AddComponent<SphereCollider>();
		bullet.AddComponent<CheckBulletDistance>();
		return bullet;
	}

	public static string Text(GameObject textMesh) { return textMesh.GetComponent<tk2dTextMesh>().text; }

	public static string Icons(ModeController menu) { return string.Join(" ", menu._logomanager.Select(icon => icon.GetComponent<tk2dSprite>().spriteId)); }

	/// <summary>
	/// The menu scene, run for its first frame: the music, kept across loads, the ads and the
	/// mode menu.
	/// </summary>
	public static ModeController LoadMenu()
	{
		Application.LoadLevel("Menu");
		LoadShared();
		if (Music == null)
		{
			Music = new GameObject("Music").AddComponent<AudioSource>();
			Music.gameObject.AddComponent<SoundController>().gamePlayBGSound = new AudioClip { name = "GamePlay" };
		}
		ModeController menu = new GameObject("ModeController").AddComponent<ModeController>();
		menu.MainCamera = new GameObject("Main Camera");
		menu.LeftArrowButton = new GameObject("LeftArrowButton");
		menu.RightArrowButton = new GameObject("RightArrowButton");
		menu._logoUI = new GameObject("LogoUI");
		menu._LevelUI = new GameObject("LevelUI");
		menu._logomanager = Enumerable.Range(1, 10).Select(level => new GameObject("Level" + level)).ToArray();
		foreach (GameObject icon in menu._logomanager)
			icon.AddComponent<tk2dSprite>();
		Run(FrameTime);
		return menu;
	}

	/// <summary>
	/// A level scene, run for its first frame: the HUD, the pause button, the screens and as many
	/// animals of the mode's kind as the level needs.
	/// </summary>
	public static MainController LoadLevel(string scene)
	{
		Application.LoadLevel(scene);
		LoadShared();
		MainController main = new GameObject("MainController").AddComponent<MainController>();
		main.timerText = TextMesh("Timer");
		main.animalcountText = TextMesh("AnimalCount");
		main.bulletCountText = TextMesh("BulletCount");
		main.PauseButton = new GameObject("PauseButton");
		main.PauseScreen = Screen("PauseScreen");
		main.LevelClearScreen = Screen("LevelClearScreen");
		main.LevelClearScreenLast = Screen("LevelClearScreenLast");
		main.LevelFailedScreen = Screen("LevelFailedScreen");
		main.levelcleared = new AudioClip { name = "LevelCleared" };
		main.levelfailed = new AudioClip { name = "LevelFailed" };
		string kind = new[] { "BEAR", "STAG", "RABBIT" }[MainController.ModeNumber() - 1];
		for (int i = 0; i < MainController.AnimalDeathCount[MainController.LevelNumber() - 1]; i++)
			Animal(kind, new Vector3(i * 20, 0, 0));
		Run(FrameTime);
		return main;
	}

	static void LoadShared()
	{
		new GameObject("DataHandler").AddComponent<DataHandler>();
		new GameObject("AdMobManager").AddComponent<SH_AdMobManager>();
	}

	public static MoveAnimal Animal(string kind, Vector3 position)
	{
		GameObject animal = new GameObject(kind);
		animal.tag = "Animal";
		animal.transform.position = position;
		Animation clips = animal.AddComponent<Animation>();
		clips.AddClip(new AnimationClip { length = 1f }, "walk");
		clips.AddClip(new AnimationClip { length = 0.6f }, "run");
		clips.AddClip(new AnimationClip { length = 1.5f }, "4LegsDeath");
		animal.AddComponent<SphereCollider>();
		MoveAnimal move = animal.AddComponent<MoveAnimal>();
		move.animalSound = new AudioClip { name = kind };
		move.movePosition = new[] { new Vector3(8, 0, 0), new Vector3(0, 0, 8), new Vector3(-8, 0, 0) }.Select(offset => Waypoint(position + offset)).ToArray();
		return move;
	}

	static Transform Waypoint(Vector3 position)
	{
		Transform waypoint = new GameObject("Waypoint").transform;
		waypoint.position = position;
		return waypoint;
	}

	static GameObject TextMesh(string name)
	{
		GameObject textMesh = new GameObject(name);
		textMesh.AddComponent<tk2dTextMesh>();
		return textMesh;
	}

	static GameObject Screen(string name)
	{
		GameObject screen = new GameObject(name);
		screen.SetActive(false);
		return screen;
	}
}
