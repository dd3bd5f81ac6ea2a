using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of a level scene, built from the game's classes and wired as the scene's inspector
/// would wire them. The five level objects all start active, as placed.
/// </summary>
public class LevelScene {

	public GoogleMobileAdsDemoScript ads;
	public BGSound sound;
	public GameHandle game;
	public cTimer timer;
	public GameObject horse;
	public HorseCollider horseCollider;
	public GameObject Terrorist, Bomb, Key, Thug, LevelContainer;

	public LevelScene(int level) {
		PlayerPrefs.SetInt("Level", level);

		sound = MakeAds();
		ads = sound.GetComponent<GoogleMobileAdsDemoScript>();

		GameObject camera = MakeCamera("_Main Camera2");
		// HorseAnim finds this camera by the name "_Main Camera2" to reach GameHandle.
		camera.tag = "MainCamera";
		// Engine calls an object's scripts in the order they were added, so cTimer's Start and
		// Update run before GameHandle's on each frame.
		timer = camera.AddComponent<cTimer>();
		timer.temp = Make<Text>("TimerText");
		timer.PauseCanvas = Make<Canvas>("PauseCanvas");
		timer.GameOverTimeText = Make<Text>("GameOverTimeText");
		timer.LevelCmpltTimeText = Make<Text>("LevelCmpltTimeText");
		game = camera.AddComponent<GameHandle>();
		game.LevelCompleteCanvas = Make<Canvas>("LevelCompleteCanvas");
		game.LevelFailedCanvas = Make<Canvas>("LevelFailedCanvas");
		game.starI = new[] { Make<RawImage>("Star1"), Make<RawImage>("Star2"), Make<RawImage>("Star3") };
		game.oneStar = new Texture { name = "oneStar" };
		game.twoStar = new Texture { name = "twoStar" };
		game.threeStar = new Texture { name = "threeStar" };
		game.GameOverCoinText = Make<Text>("GameOverCoinText");
		game.LevelCmpltCoinText = Make<Text>("LevelCmpltCoinText");

		horse = new GameObject("Horse");
		horse.tag = "Horse";
		horse.AddComponent<Animation>();
		horse.AddComponent<HorseAnim>();
		horseCollider = horse.AddComponent<HorseCollider>();
		horseCollider.FinalScoreText = Make<Text>("ScoreText");
		horseCollider.FinalCoinText = Make<Text>("CoinText");
		horseCollider.helthscroll = Make<Scrollbar>("HealthBar");
		horseCollider.helthscroll.size = 1f;
		// Each load is a GameObject named after the path and kept out of the scene, while copies
		// made by Instantiate, such as "GreenLeaves(Clone)", are in the scene.
		horseCollider.electricShock = (GameObject)Resources.Load("ElectricShock");
		horseCollider.greenLeaves = (GameObject)Resources.Load("GreenLeaves");
		horseCollider.orangeLeaves = (GameObject)Resources.Load("OrangeLeaves");

		new GameObject("PlayArea").AddComponent<PlayArea>();

		game.Terrorist = Terrorist = new GameObject("Terrorist");
		Terrorist.AddComponent<ExplosionAdvanced>();
		game.Bomb = Bomb = new GameObject("Bomb");
		Bomb.AddComponent<BombTrigger>();
		game.Key = Key = new GameObject("Key");
		game.LevelContainer = LevelContainer = new GameObject("LevelContainer");
		LevelContainer.tag = "container";
		game.Thug = Thug = new GameObject("Thug");
		// The Thug's path becomes "ManWalkPath/Thug", which Find("Thug") still matches, and it is
		// active only while that parent is.
		Thug.transform.parent = new GameObject("ManWalkPath").transform;
	}

	/// <summary>
	/// The "Ads" object that every scene holds: the sounds and the ad service's wrapper.
	/// </summary>
	public static BGSound MakeAds() {
		GameObject adsObject = new GameObject("Ads");
		BGSound sound = adsObject.AddComponent<BGSound>();
		sound.playAreaMusic1 = adsObject.AddComponent<AudioSource>();
		sound.SplashBG = adsObject.AddComponent<AudioSource>();
		sound.BTSound = adsObject.AddComponent<AudioSource>();
		sound.patrasound = adsObject.AddComponent<AudioSource>();
		sound.bombBlast = adsObject.AddComponent<AudioSource>();
		sound.BoxSound = adsObject.AddComponent<AudioSource>();
		sound.BuildingSound = adsObject.AddComponent<AudioSource>();
		sound.LightPoleSound = adsObject.AddComponent<AudioSource>();
		adsObject.AddComponent<GoogleMobileAdsDemoScript>();
		return sound;
	}

	// A camera with the fading overlay that the scene changes wait for.
	public static GameObject MakeCamera(string name) {
		GameObject camera = new GameObject(name);
		// CanvasGroup alpha starts at 1, so the overlay begins black. At 60 frames a second it
		// loses about 0.021 a frame and is clear after some 48 frames.
		camera.AddComponent<Fading>().overlay = camera.AddComponent<CanvasGroup>();
		return camera;
	}

	/// <summary>
	/// The new object is active and in the scene, and a Behaviour starts enabled.
	/// </summary>
	public static T Make<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}
}
