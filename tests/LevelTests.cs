/*
 * Drives LevelScene through Engine frames, collisions and triggers, then checks the saved values,
 * UI fields, audio sources and scene requests that the game's scripts leave. Each test builds a
 * fresh scene on the state that EngineTest's constructor resets. Most tests run one
 * Engine.RunFrame before any hit, so every script has had its Start. Deadlines are pinned by
 * checking just before and just after them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest {

	/// <summary>
	/// Each hit uses a new tagged object, so a rule that scores an object only once does not cut
	/// the count. All the hits land within one frame.
	/// </summary>
	static void HitMany(LevelScene scene, string tag, int count) {
		for (int i = 0; i < count; i++) {
			Engine.Collide(scene.horse, Tagged(tag));
		}
	}

	/// <summary>
	/// Run(1.9f) stops short of two seconds and Run(0.2f) passes it. The shown canvas is expected
	/// to come with time stopped and one interstitial.
	/// </summary>
	static void AssertShowsAfterTwoSeconds(LevelScene scene, Canvas canvas) {
		Run(1.9f);
		Assert.False(canvas.enabled);
		Run(0.2f);
		Assert.True(canvas.enabled);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, scene.ads.interstitialsShown);
	}

	// Time let run again from the pause menu starts no second failure.
	static void AssertFailsOnce(LevelScene scene) {
		// Pausing counts one interstitial by itself, so a total of 2 means the three further
		// seconds added none.
		scene.timer.PauseBT();
		scene.timer.ResumeBT();
		Run(3f);
		Assert.Equal(2, scene.ads.interstitialsShown);
	}

	[Fact]
	public void SetUpPlaysLevelMusicAndShowsOnlyTheLevelsOwnObject() {
		LevelScene scene = new LevelScene(3);
		// The splash music is started by hand, so the check below shows that the first frame
		// stopped it.
		scene.sound.SplashBG.Play();
		Engine.RunFrame();
		Assert.True(scene.sound.playAreaMusic1.isPlaying);
		Assert.False(scene.sound.SplashBG.isPlaying);
		Assert.True(scene.Bomb.activeSelf);
		Assert.False(scene.Terrorist.activeSelf || scene.Key.activeSelf || scene.Thug.activeSelf || scene.LevelContainer.activeSelf);
		Assert.False(scene.game.LevelCompleteCanvas.enabled || scene.game.LevelFailedCanvas.enabled);
	}

	[Fact]
	public void TimerCountsDownTheLevelsLimitAsMinutesAndSeconds() {
		LevelScene scene = new LevelScene(3);
		// Level 3 allows 240 seconds. One half-second frame leaves 239.5, shown as "3:59". 99 more
		// frames take 49.5 seconds and leave 190, shown as "3:10". 380 more take the last 190 and
		// fail the level.
		Engine.RunFrame(0.5f);
		Assert.Equal(239.5f, scene.timer.timer);
		Assert.Equal("3:59", scene.timer.temp.text);
		for (int i = 0; i < 99; i++) {
			Engine.RunFrame(0.5f);
		}
		Assert.Equal("3:10", scene.timer.temp.text);
		Assert.False(scene.timer.IsLevelFailed);
		for (int i = 0; i < 380; i++) {
			Engine.RunFrame(0.5f);
		}
		Assert.True(scene.timer.IsLevelFailed);
		scene.timer.LevelCmpltTimeText.enabled = false;
		scene.game.LevelCmpltCoinText.enabled = false;
		Engine.RunFrame(0.5f);
		Assert.False(scene.timer.LevelCmpltTimeText.enabled || scene.game.LevelCmpltCoinText.enabled);
	}

	[Fact]
	public void SmashingScoresEachObjectOnceAndSavesTheHitsOwnValues() {
		LevelScene scene = new LevelScene(7);
		Engine.RunFrame();
		GameObject box = Tagged("box");
		// Two boxes are hit, the second one three times. The expected 2 boxes, score 20 and coin
		// 10 give each box 10 score and 5 coin, and the repeated hits on the same box add nothing.
		Engine.Collide(scene.horse, Tagged("box"));
		Engine.Collide(scene.horse, box);
		Engine.Collide(scene.horse, box);
		Assert.Equal(2, scene.horseCollider.Box);
		Assert.Equal(20, PlayerPrefs.GetInt("Score"));
		Assert.Equal(10, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("10", scene.horseCollider.FinalCoinText.text);
		Assert.Equal(2, scene.sound.BoxSound.timesPlayed);
		Assert.Equal(5f, box.GetComponent<Rigidbody>().mass);
		Assert.Equal("nakamo", box.tag);
	}

	[Fact]
	public void TreesThrowLeavesAndLightPolesAShock() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		Engine.Collide(scene.horse, Tagged("tree"));
		Engine.Collide(scene.horse, Tagged("streetLightPole"));
		Assert.NotNull(GameObject.Find("GreenLeaves(Clone)"));
		Assert.NotNull(GameObject.Find("OrangeLeaves(Clone)"));
		Assert.NotNull(GameObject.Find("ElectricShock(Clone)"));
		// After the tree and the pole the bar is expected at 0.999, compared to four decimals.
		Assert.Equal(0.999f, scene.horseCollider.helthscroll.size, 4);
	}

	[Fact]
	public void HouseHitsTakeHealthKeptWithinZeroToHundredAndZeroFailsTheLevel() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		// One house takes 10 health, from 100 to 90, and the bar follows at 0.9.
		Engine.Collide(scene.horse, Tagged("house"));
		Assert.Equal(90f, scene.horseCollider.HorseHealth);
		Assert.Equal(0.9f, scene.horseCollider.helthscroll.size, 4);
		// Negative damage heals, but health stays capped at 100.
		scene.horseCollider.HorseTakeDamage(-50f);
		Assert.Equal(100f, scene.horseCollider.HorseHealth);
		// Eleven more houses would take 110 from 100, so health and bar stop at 0.
		HitMany(scene, "house", 11);
		Assert.Equal(0f, scene.horseCollider.HorseHealth);
		Assert.Equal(0f, scene.horseCollider.helthscroll.size);
		AssertShowsAfterTwoSeconds(scene, scene.game.LevelFailedCanvas);
		AssertFailsOnce(scene);
	}

	[Fact]
	public void TimeOutFailsTheLevelTwoSecondsLater() {
		LevelScene scene = new LevelScene(1);
		for (int i = 0; i < 181; i++) {
			// With one-second frames, failure is flagged by frame 181 while the canvas is still
			// off, and the next frame shows it.
			Engine.RunFrame(1f);
		}
		Assert.True(scene.timer.IsLevelFailed);
		Assert.False(scene.game.LevelFailedCanvas.enabled);
		Engine.RunFrame(1f);
		Assert.True(scene.game.LevelFailedCanvas.enabled);
		Assert.False(scene.game.LevelCompleteCanvas.enabled);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, scene.ads.interstitialsShown);
		AssertFailsOnce(scene);
	}

	[Fact]
	public void Level1IsCompleteWhenTheHorseReachesTheContainer() {
		LevelScene scene = new LevelScene(1);
		// An unlock of 10 that is already saved is expected to stay as it is after level 1
		// completes.
		PlayerPrefs.SetInt("unlockLevel", 10);
		Engine.RunFrame();
		Engine.Collide(scene.horse, scene.LevelContainer);
		AssertShowsAfterTwoSeconds(scene, scene.game.LevelCompleteCanvas);
		Assert.Equal(10, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void Level2IsCompleteWhenTheThugIsGoneAndTheKeyAppearsWhereItStood() {
		LevelScene scene = new LevelScene(2);
		scene.Thug.transform.position = new Vector3(4f, 0f, 9f);
		Engine.RunFrame();
		// Destroy removes the Thug only at the end of the next frame, after the scripts' Update,
		// so the key appears one frame later still.
		GameObject.Destroy(scene.Thug);
		Engine.RunFrame();
		Assert.Null(GameObject.Find("Key(Clone)"));
		Engine.RunFrame();
		// The key is expected at the Thug's last z of 9.
		Assert.Equal(9f, GameObject.Find("Key(Clone)").transform.position.z);
		AssertShowsAfterTwoSeconds(scene, scene.game.LevelCompleteCanvas);
	}

	[Fact]
	public void Level3IsCompleteFromThirtyWallsAndUnlocksLevel4() {
		LevelScene scene = new LevelScene(3);
		PlayerPrefs.SetInt("Coin", 40);
		Engine.RunFrame();
		// 29 walls and three more seconds do not complete level 3. Two more walls, 31 in all,
		// complete it on the next frame, unlocking level 4 with three stars.
		HitMany(scene, "brickswall", 29);
		Run(3f);
		Assert.False(scene.game.LevelCompleteCanvas.enabled);
		HitMany(scene, "brickswall", 2);
		Engine.RunFrame();
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("starLevel3"));
		AssertShowsAfterTwoSeconds(scene, scene.game.LevelCompleteCanvas);
		Assert.Equal("226", scene.game.LevelCmpltCoinText.text);
	}

	[Fact]
	public void Level5IsCompleteWhenTheTerroristsBlowUp() {
		LevelScene scene = new LevelScene(5);
		Engine.RunFrame();
		// Collide calls ExplosionAdvanced at once, so the blast sound plays before any frame. The
		// Terrorist is gone only after the next frame.
		Engine.Collide(scene.horse, scene.Terrorist);
		Assert.Equal(1, scene.sound.bombBlast.timesPlayed);
		Engine.RunFrame();
		Assert.Null(GameObject.Find("Terrorist"));
		AssertShowsAfterTwoSeconds(scene, scene.game.LevelCompleteCanvas);
	}

	[Theory]
	[InlineData(30f, 3)]
	[InlineData(20f, 2)]
	[InlineData(19.9f, 1)]
	public void StarsFollowTheTimeLeftAndTheLastLevelUnlocksNothing(float timeLeft, int stars) {
		LevelScene scene = new LevelScene(20);
		Engine.RunFrame();
		// RunFrame(0f) advances no time, so the timer stays at the value set. 30 seconds left
		// gives three stars, 20 gives two and 19.9 gives one.
		scene.timer.timer = timeLeft;
		HitMany(scene, "brickswall", 50);
		Engine.RunFrame(0f);
		Assert.Equal(stars, scene.game.starI.Count(star => star.texture != null));
		Assert.Equal(stars, PlayerPrefs.GetInt("starLevel20"));
		// The first star image is expected to hold oneStar whatever the count.
		Assert.Same(scene.game.oneStar, scene.game.starI[0].texture);
		Assert.Equal(0, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Theory]
	[InlineData(7, "SmallCity")]
	[InlineData(10, "Farm")]
	[InlineData(4, "BigCity")]
	public void RestartReloadsTheLevelsMapWithTimeRunning(int level, string map) {
		LevelScene scene = new LevelScene(level);
		Engine.RunFrame();
		// Time is stopped first, so a timeScale of 1 afterwards comes from the restart.
		Time.timeScale = 0f;
		scene.game.RestartBT();
		Assert.Equal(map, Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HomeButtonsLoadTheSplashWithTimeRunning() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		scene.game.HomeBT();
		Assert.Equal("Splash", Application.loadedLevelName);
		// Another map is loaded between the calls, so each HomeBT is seen to set "Splash" itself.
		Application.LoadLevel("BigCity");
		Time.timeScale = 0f;
		scene.timer.HomeBT();
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, scene.ads.interstitialsShown);
		// Destroy takes effect on the next RunFrame. Both buttons must still load the Splash once
		// "Ads" is gone.
		GameObject.Destroy(GameObject.Find("Ads"));
		Engine.RunFrame();
		Application.LoadLevel("BigCity");
		scene.game.HomeBT();
		Assert.Equal("Splash", Application.loadedLevelName);
		Application.LoadLevel("BigCity");
		scene.timer.HomeBT();
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void JumpMovesTheHorseForwardThenHandsBackTheIdle() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		Animation anim = scene.horse.GetComponent<Animation>();
		Assert.True(anim.IsPlaying("horseIdle"));
		scene.game.JumpBT();
		Run(1f);
		Assert.True(anim.IsPlaying("horseJump"));
		Run(0.2f);
		Assert.True(anim.IsPlaying("horseIdle"));
		Assert.InRange(scene.horse.transform.position.z, 2.1f, 2.2f);
	}

	[Fact]
	public void KickPlaysForTwoSecondsWithoutMoving() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		Animation anim = scene.horse.GetComponent<Animation>();
		scene.game.KickBT();
		Run(1.9f);
		Assert.True(anim.IsPlaying("horseTwoLag"));
		Run(0.2f);
		Assert.True(anim.IsPlaying("horseIdle"));
		Assert.Equal(0f, scene.horse.transform.position.z);
	}

	[Fact]
	public void PauseStopsTheTimerAndResumeRestartsIt() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		scene.timer.PauseBT();
		Assert.True(scene.timer.PauseCanvas.enabled);
		Assert.Equal(1, scene.ads.interstitialsShown);
		float left = scene.timer.timer;
		// With time stopped, one second of frames leaves the timer unchanged.
		Run(1f);
		Assert.Equal(left, scene.timer.timer);
		scene.timer.ResumeBT();
		Assert.False(scene.timer.PauseCanvas.enabled);
		Run(1f);
		Assert.True(scene.timer.timer < left);
		// After "Ads" is destroyed, pausing must still show the canvas and stop time.
		GameObject.Destroy(GameObject.Find("Ads"));
		Engine.RunFrame();
		scene.timer.PauseBT();
		Assert.True(scene.timer.PauseCanvas.enabled);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseRestartReloadsTheSceneByBuildIndex() {
		Application.LoadLevel("Farm");
		LevelScene scene = new LevelScene(10);
		Engine.RunFrame();
		scene.timer.PauseBT();
		scene.timer.RestartBT();
		Assert.Equal("Farm", Application.loadedLevelName);
		Assert.False(scene.timer.PauseCanvas.enabled);
		// The pause counts one interstitial, so the restart adds the second.
		Assert.Equal(2, scene.ads.interstitialsShown);
	}

	[Fact]
	public void PlayerPicksUpTheBombWhichGoesAfterASecond() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		Engine.Trigger(Tagged("Player"), scene.Bomb);
		Assert.Equal(1, PlayerPrefs.GetInt("Bomb"));
		// The Bomb is still found just under a second later and is gone just after.
		Run(0.9f);
		Assert.NotNull(GameObject.Find("Bomb"));
		Run(0.2f);
		Assert.Null(GameObject.Find("Bomb"));
	}

	[Fact]
	public void PlayAreaTakesFivePercentOffTheHorsesHealthBar() {
		LevelScene scene = new LevelScene(3);
		Engine.RunFrame();
		PlayArea.decreseHelth();
		Assert.Equal(0.95f, scene.horseCollider.helthscroll.size, 4);
	}

	[Fact]
	public void MusicRestartsOnlyWhenStoppedAndEffectsPlayOnEachCall() {
		BGSound sound = LevelScene.MakeAds();
		sound.playAreaPlay();
		sound.playAreaPlay();
		// A second playAreaPlay while the music is playing plays nothing, and after playareaStop
		// it plays again. BTEffect plays on each call.
		Assert.Equal(1, sound.playAreaMusic1.timesPlayed);
		sound.playareaStop();
		sound.playAreaPlay();
		Assert.Equal(2, sound.playAreaMusic1.timesPlayed);
		sound.BTEffect();
		sound.BTEffect();
		Assert.Equal(2, sound.BTSound.timesPlayed);
	}
}
