/*
 * Exercises three menu screens (the splash, the horse picker and the mission briefing). Each
 * screen's component is built on new GameObjects with the UI references it needs, and one engine
 * frame is run before its button handlers are called. The tests then check music, ad counters,
 * PlayerPrefs and which scene was loaded. The constructor builds the shared sound object, and each
 * test reads the ad component back from it. Scene loads show up in Application.loadedLevelName,
 * which the tests expect to stay null until a fade or delay has passed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest {

	/// <summary>
	/// Made by LevelScene.MakeAds in the constructor; xUnit creates a new test-class instance for
	/// every test, so no test sees another's sound or ad counters.
	/// </summary>
	BGSound sound;
	GoogleMobileAdsDemoScript ads;

	public MenuTests() {
		sound = LevelScene.MakeAds();
		ads = sound.GetComponent<GoogleMobileAdsDemoScript>();
	}

	/// <summary>
	/// Each helper fills every field the screen reads, then runs one frame, so the returned
	/// component has already been through a frame.
	/// </summary>
	static Splash MakeSplash() {
		LevelScene.MakeCamera("_Main Camera2");
		Splash splash = new GameObject("Splash").AddComponent<Splash>();
		splash.sound = LevelScene.Make<RawImage>("SoundIcon");
		splash.sOn = new Texture();
		splash.sOff = new Texture();
		Engine.RunFrame();
		return splash;
	}

	static SelectHorse MakeSelectHorse() {
		LevelScene.MakeCamera("_Main Camera");
		SelectHorse select = new GameObject("SelectHorse").AddComponent<SelectHorse>();
		select.HorseList = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			select.HorseList[i] = new GameObject("Horse" + i);
			select.HorseList[i].AddComponent<Animation>();
		}
		select.LockIMG = LevelScene.Make<RawImage>("Lock");
		select.PriceText = LevelScene.Make<Text>("Price");
		Engine.RunFrame();
		return select;
	}

	static TypingScene MakeTypingScene(int level) {
		// The level is saved before the component is added, because the briefing tests expect its
		// objective text and target map to follow this saved value.
		PlayerPrefs.SetInt("Level", level);
		LevelScene.MakeCamera("Main Camera");
		TypingScene typing = new GameObject("TypingScene").AddComponent<TypingScene>();
		typing.MissionIMG = LevelScene.Make<RawImage>("MissionImage");
		typing.missionText = LevelScene.Make<Text>("MissionText");
		typing.Container = new Texture();
		Engine.RunFrame();
		return typing;
	}

	[Fact]
	public void SplashPlaysItsMusicStopsTheLevelsAndHidesTheBanner() {
		// Music and banner are started first, so the assertions show the splash turning them off
		// rather than them never having started.
		sound.playAreaPlay();
		ads.showB();
		MakeSplash();
		Assert.True(sound.SplashBG.isPlaying);
		Assert.False(sound.playAreaMusic1.isPlaying);
		Assert.False(ads.bannerShown);
	}

	[Fact]
	public void SoundButtonTogglesTheVolumeAndTheIconFollows() {
		Splash splash = MakeSplash();
		splash.soundCheck();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(splash.sOff, splash.sound.texture);
		splash.soundCheck();
		Assert.Equal(1f, AudioListener.volume);
		Assert.Same(splash.sOn, splash.sound.texture);
		// Changing the volume directly and running a frame checks that the icon tracks
		// AudioListener.volume each frame, not only when soundCheck is called.
		AudioListener.volume = 0f;
		Engine.RunFrame();
		Assert.Same(splash.sOff, splash.sound.texture);
	}

	[Fact]
	public void PlayFadesOutThenLoadsModeChoose() {
		Splash splash = MakeSplash();
		CanvasGroup overlay = GameObject.Find("_Main Camera2").GetComponent<CanvasGroup>();
		// One second after start, the camera's CanvasGroup is expected to have faded fully out to
		// alpha 0.
		Run(1f);
		Assert.Equal(0f, overlay.alpha);
		splash.playClick();
		Assert.Equal(1, sound.BTSound.timesPlayed);
		// Waiting 0.7 and then 0.2 seconds places the ModeChoose load between 0.7 and 0.9 seconds
		// after the click. By then the overlay is back at alpha 1.
		Run(0.7f);
		Assert.Null(Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal(1f, overlay.alpha);
		Assert.Equal("ModeChoose", Application.loadedLevelName);
	}

	[Fact]
	public void QuitAsksTheApplicationToQuit() {
		MakeSplash().quitClick();
		Assert.Equal(1, sound.BTSound.timesPlayed);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void BrowsingWrapsRoundAndShowsLockAndPriceOfLockedHorses() {
		SelectHorse select = MakeSelectHorse();
		Assert.Equal(new[] { true, false, false }, select.HorseList.Select(horse => horse.activeSelf));
		Assert.False(select.LockIMG.enabled);
		// Going back from index 0 wraps to index 2, which is locked and priced 5000, and the shown
		// index is saved as selectedHorse.
		select.previousClick();
		Assert.True(select.HorseList[2].activeSelf && select.LockIMG.enabled);
		Assert.Equal("5000", select.PriceText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedHorse"));
		select.nextClick();
		Assert.True(select.HorseList[0].activeSelf);
		Assert.False(select.LockIMG.enabled || select.PriceText.enabled);
		select.nextClick();
		Assert.Equal("2000", select.PriceText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedHorse"));
	}

	[Fact]
	public void ShownHorsePlaysItsIdleAnimationsEveryFewSeconds() {
		SelectHorse select = MakeSelectHorse();
		Animation anim = select.HorseList[0].GetComponent<Animation>();
		float idle2At = -1f;
		// Frames are stepped, at most 370, until horseIdle2 starts on the shown horse, which
		// should happen 3 to 6.1 seconds in. About 1.2 seconds later horseIdle or horseTwoLag
		// should be playing, and the hidden horse 1 should not be playing horseIdle2.
		for (int i = 0; i < 370 && idle2At < 0f; i++) {
			Engine.RunFrame();
			if (anim.IsPlaying("horseIdle2")) {
				idle2At = Time.time;
			}
		}
		Assert.InRange(idle2At, 3f, 6.1f);
		Run(1.2f);
		Assert.True(anim.IsPlaying("horseIdle") || anim.IsPlaying("horseTwoLag"));
		Assert.False(select.HorseList[1].GetComponent<Animation>().IsPlaying("horseIdle2"));
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenThereAreEnoughCoins() {
		// With 2500 coins, index 1 costs 2000, leaving 500 and setting Horse_2 to 1, so unlock
		// keys are the index plus one. The 500 left cannot buy index 2, so Horse_3 stays 0 and its
		// lock stays visible.
		PlayerPrefs.SetInt("Coin", 2500);
		SelectHorse select = MakeSelectHorse();
		select.nextClick();
		select.LockClick();
		Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Horse_2"));
		Assert.False(select.LockIMG.enabled);
		select.nextClick();
		select.LockClick();
		Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("Horse_3"));
		Assert.True(select.LockIMG.enabled);
		select.previousClick();
		Assert.False(select.LockIMG.enabled);
	}

	[Fact]
	public void LetsGoNeedsAnUnlockedHorseAndBackReturnsToModeChoose() {
		SelectHorse select = MakeSelectHorse();
		// Index 1 is still locked, so letsGoClick neither shows an interstitial nor loads a scene.
		// From the unlocked index 0 it does both, and backClick adds a second interstitial.
		select.nextClick();
		select.letsGoClick();
		Run(1f);
		Assert.Equal(0, ads.interstitialsShown);
		Assert.Null(Application.loadedLevelName);
		select.previousClick();
		select.letsGoClick();
		Run(1f);
		Assert.Equal(1, ads.interstitialsShown);
		Assert.Equal("missionChoose", Application.loadedLevelName);
		select.backClick();
		Run(1f);
		Assert.Equal(2, ads.interstitialsShown);
		Assert.Equal("ModeChoose", Application.loadedLevelName);
	}

	[Fact]
	public void BriefingShowsAdsAndTheSavedLevelsObjective() {
		// Opening the briefing alone is expected to show the banner and one interstitial. Level 9
		// selects the container objective and the Container texture.
		TypingScene typing = MakeTypingScene(9);
		Assert.True(ads.bannerShown);
		Assert.Equal(1, ads.interstitialsShown);
		Assert.Equal("Destroy 10 Container and stop smuggling in the jungle", typing.missionText.text);
		Assert.Same(typing.Container, typing.MissionIMG.texture);
	}

	[Theory]
	[InlineData(13, "SmallCity")]
	[InlineData(10, "Farm")]
	[InlineData(20, "BigCity")]
	public void GoFadesIntoTheLevelsMap(int level, string map) {
		TypingScene typing = MakeTypingScene(level);
		typing.goClick();
		Run(1f);
		Assert.Equal(map, Application.loadedLevelName);
	}

	[Fact]
	public void BriefingBackShowsAnInterstitialAndReturnsToMissionChoose() {
		TypingScene typing = MakeTypingScene(1);
		// The interstitial count reaches 2 right after BackBT, counting the one shown on opening,
		// while the scene load waits for the delay.
		typing.BackBT();
		Assert.Equal(2, ads.interstitialsShown);
		Run(1f);
		Assert.Equal("missionChoose", Application.loadedLevelName);
	}
}
