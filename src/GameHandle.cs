/*
 * Runs one play session of a level. Start reads the level number from PlayerPrefs, shows only that
 * level's props, hides both result canvases and caches the horse's HorseAnim and the camera's
 * cTimer. While check is set, each frame Update tests the current level's win condition: a
 * HorseCollider counter reaching a target, the thug disappearing, or a flag on HorseAnim or
 * ExplosionAdvanced. If the level is not won, Update tests the timer's fail flag, and either
 * result starts a coroutine that later freezes time and shows a canvas and an interstitial ad.
 * Winning also unlocks the next level and stores a star rating. Buttons play the horse's jump and
 * kick clips, reload the level's scene or return to the splash screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class GameHandle : MonoBehaviour
{
	
	/// <summary>
	/// Level number read from the "Level" PlayerPrefs key in Start; it picks which props appear,
	/// which win test Update runs, the star key SetStar writes and the scene RestartBT loads.
	/// </summary>
	int CurrentLevel;
	
	public Canvas LevelCompleteCanvas;
	public Canvas LevelFailedCanvas;
	HorseAnim horseanim;


	cTimer timerScript;
	public GameObject Terrorist;
	public GameObject Bomb;
	public GameObject Key;
	public GameObject Thug;
	public GameObject LevelContainer;
	public RawImage[] starI;
	public Texture oneStar;
	public Texture twoStar;
	public Texture threeStar;
	public Text GameOverCoinText;
	public Text LevelCmpltCoinText;
	/// <summary>
	/// While true, Update keeps checking the win and fail conditions; LevelUp and
	/// Level_Failed_Canvas clear it, so only the first result to occur is acted on.
	/// </summary>
	bool check;
	/// <summary>
	/// True only during the 1.07 s wait in StartIdleAnim, while Update pushes the horse forward.
	/// </summary>
	bool jumpcheck;
	/// <summary>
	/// Last seen pose of the level 2 thug, kept so the key can appear where the thug was once it is
	/// gone.
	/// </summary>
	Vector3 thugPosition;
	Quaternion thugRotation = Quaternion.identity;
	// Use this for initialization
	void Start() 
	{

		// Needs an object named Ads carrying BGSound; the play-area music starts and the splash
		// music stops.
		GameObject Ads = GameObject.Find("Ads");
		BGSound playSoundMusic = Ads.GetComponent<BGSound>();
		playSoundMusic.playAreaPlay();
		playSoundMusic.SplashStop();
		check=true;
		CurrentLevel=PlayerPrefs.GetInt("Level");
		
		// All props start hidden so the branch below can enable just one of them; Key is never
		// enabled here, and levels other than 1, 2, 3, 5 and 9 show none.
		if(Terrorist.activeSelf){
			Terrorist.SetActive(false);
		}
		if(Bomb.activeSelf){
			Bomb.SetActive(false);
		}
		if(Key.activeSelf){
			Key.SetActive(false);
		}
		if(Thug.activeSelf){
			Thug.SetActive(false);
		}
		if(LevelContainer.activeSelf){
			LevelContainer.SetActive(false);
		}


		
		if (CurrentLevel == 1) {
			LevelContainer.SetActive(true);
		}else if (CurrentLevel == 2) {
			Thug.SetActive(true);
		}else if (CurrentLevel == 3 || CurrentLevel == 9) {
			Bomb.SetActive(true);
			
		}else if (CurrentLevel == 5) {
			Terrorist.SetActive(true);	
		}
		

		// Both result canvases start hidden; only the coroutines started from Update enable them.
		LevelCompleteCanvas.enabled = false;
		LevelFailedCanvas.enabled   = false;
		// HorseAnim and cTimer are cached once here; SetStar may later swap the timer reference.
		GameObject horse=GameObject.FindGameObjectWithTag("Horse");
		GameObject maincamera=GameObject.FindGameObjectWithTag("MainCamera");
		horseanim=horse.GetComponent<HorseAnim>();
		timerScript=maincamera.GetComponent<cTimer>();
	
	}

	// Update is called once per frame
	void Update () {

		// The horse is looked up every frame. Translate moves it along its own forward axis, so a
		// 1.07 s jump at 2 units per second carries it about 2.14 units.
		GameObject Horse = GameObject.FindGameObjectWithTag ("Horse");
		if (Horse && jumpcheck) {
			Horse.transform.Translate (Vector3.forward * Time.deltaTime * 2f);
		}
		if(check){
			if (CurrentLevel == 1) {
				
				// Level 1 is won through a flag on HorseAnim, which is cleared once it has been
				// read.
				if (horseanim.IsLevelComplete){
					StartCoroutine("Level_Complete_Canvas");
					horseanim.IsLevelComplete=false;
				}else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				}
			 } else if(CurrentLevel==2){
				 // GameObject.Find returns null once the thug is destroyed or deactivated, and
				 // that counts as the level 2 win; until then its pose is copied every frame.
				 GameObject thug = GameObject.Find("ManWalkPath/Thug");
				 if (thug != null) {
					 thugPosition = thug.transform.position;
					 thugRotation = thug.transform.rotation;
				 }
				 if (thug == null) {
					 // The Key prefab is loaded from Resources and placed at the thug's last
					 // recorded pose; if the thug was never found, that is the origin with
					 // identity rotation.
					 Instantiate(Resources.Load("Key"), thugPosition, thugRotation);
					 StartCoroutine("Level_Complete_Canvas");
					  
				 }else if (timerScript.IsLevelFailed){
						StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 } else if(CurrentLevel==3){
				 // Each level compares one HorseCollider counter to its target, which several hits
				 // in one frame may pass; the counter is reset to 0 so it cannot match twice.
				 if(Horse.GetComponent<HorseCollider>().Wall>=30){
					 Horse.GetComponent<HorseCollider>().Wall=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
						StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 } else if(CurrentLevel==4){
				 if(Horse.GetComponent<HorseCollider>().Wall>=50){
					 Horse.GetComponent<HorseCollider>().Wall=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if(timerScript.IsLevelFailed){
						StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==5){
				 

					// Level 5 is won through a static flag on ExplosionAdvanced; it is reset here
					// because a static value keeps its state across scene loads.
					if(ExplosionAdvanced.LevelCmplt){
						ExplosionAdvanced.LevelCmplt=false;
						StartCoroutine("Level_Complete_Canvas");
						
					}else if(timerScript.IsLevelFailed){
						StartCoroutine("Level_Failed_Canvas");
					}
				  
			 } else if(CurrentLevel==6){
				 if(Horse.GetComponent<HorseCollider>().Patra>=30){
					 Horse.GetComponent<HorseCollider>().Patra=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
						StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==7){
				 if(Horse.GetComponent<HorseCollider>().Box>=20){
					 Horse.GetComponent<HorseCollider>().Box=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 
				 }
				 
				 
			 }else if(CurrentLevel==8){
				 if(Horse.GetComponent<HorseCollider>().Box>=25){
					 Horse.GetComponent<HorseCollider>().Box=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				}
			 }else if(CurrentLevel==9){
				 // Levels 9 and 11 use the same Container target of 10, and levels 4 and 20 share
				 // a Wall target of 50.
				 if(Horse.GetComponent<HorseCollider>().Container>=10){
					 Horse.GetComponent<HorseCollider>().Container=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==10){
				 if(Horse.GetComponent<HorseCollider>().pigWoodWall>=30){
					 Horse.GetComponent<HorseCollider>().pigWoodWall=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==11){
				 if(Horse.GetComponent<HorseCollider>().Container>=10){
					 Horse.GetComponent<HorseCollider>().Container=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==12){
				 if(Horse.GetComponent<HorseCollider>().Wood>=50){
					 Horse.GetComponent<HorseCollider>().Wood=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==13){
				 if(Horse.GetComponent<HorseCollider>().Wood>=30){
					 Horse.GetComponent<HorseCollider>().Wood=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
				 
			 }else if(CurrentLevel==14){
				 if(Horse.GetComponent<HorseCollider>().Barrel>=20){
					 Horse.GetComponent<HorseCollider>().Barrel=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==15){
				 if(Horse.GetComponent<HorseCollider>().Barrel>=25){
					 Horse.GetComponent<HorseCollider>().Barrel=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==16){
				 if(Horse.GetComponent<HorseCollider>().Umbrella>=3){
					 Horse.GetComponent<HorseCollider>().Umbrella=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==17){
				 if(Horse.GetComponent<HorseCollider>().Hydrant>=30){
					 Horse.GetComponent<HorseCollider>().Hydrant=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
			 }else if(CurrentLevel==18){
				 if(Horse.GetComponent<HorseCollider>().SignBoard>=15){
					 Horse.GetComponent<HorseCollider>().SignBoard=0;
					 StartCoroutine("Level_Complete_Canvas");
					 
					 
				 }else if (timerScript.IsLevelFailed){
					StartCoroutine("Level_Failed_Canvas");
				 
				 }
				 
				}else if(CurrentLevel==19){
					if(Horse.GetComponent<HorseCollider>().GasTank>=8){
						Horse.GetComponent<HorseCollider>().GasTank=0;
						StartCoroutine("Level_Complete_Canvas");
						
						
					}else if (timerScript.IsLevelFailed){
						StartCoroutine("Level_Failed_Canvas");
						
						
					}
					
				}else if(CurrentLevel==20){
					if(Horse.GetComponent<HorseCollider>().Wall>=50){
						Horse.GetComponent<HorseCollider>().Wall=0;
						StartCoroutine("Level_Complete_Canvas");
						
						
					}else if (timerScript.IsLevelFailed){
						StartCoroutine("Level_Failed_Canvas");
					}
					
					
				}
			}
		
		// Both coin labels are rewritten from the Coin key every frame while enabled, so any
		// change to the stored total shows at once.
		if(GameOverCoinText.enabled){
			GameOverCoinText.text=""+PlayerPrefs.GetInt("Coin");
			
		}
		if(LevelCmpltCoinText.enabled){
			LevelCmpltCoinText.text=""+PlayerPrefs.GetInt("Coin");
			
		}
	}
	
	/// <summary>
	/// LevelUp and SetStar run as soon as the coroutine starts, in the frame of the win, so the
	/// stars use the timer at that moment. The two-second wait uses scaled time, so it has to
	/// finish before timeScale is set to 0. That setting freezes the scene behind the canvas until
	/// RestartBT restores it.
	/// </summary>
	IEnumerator Level_Complete_Canvas() {
		 LevelUp();
         SetStar();
		 yield return new WaitForSeconds(2.0f);
		 Time.timeScale=0f;
         LevelCompleteCanvas.enabled = true;
		GameObject Ads = GameObject.Find("Ads");
		GoogleMobileAdsDemoScript adsScript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
		// An interstitial ad follows the result canvas; this needs the Ads object to exist.
		adsScript.showIV();
	}
	
	/// <summary>
	/// Clears check at once, as LevelUp does, so Update starts this coroutine only once.
	/// </summary>
	public IEnumerator Level_Failed_Canvas() {
		check=false;
		yield return new  WaitForSeconds(2f);
		Time.timeScale=0f;
		LevelFailedCanvas.enabled   = true;
		
		GameObject Ads = GameObject.Find("Ads");
		GoogleMobileAdsDemoScript adsScript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
		adsScript.showIV();
	}
	
	public void LevelUp() {
		ButtonClickSound();
		check=false;
		int level = PlayerPrefs.GetInt("Level");
		// Level 20 is the last level, so no further level is unlocked from it; for example
		// finishing level 7 stores 8 in unlockLevel, unless a higher level is unlocked already.
		if (level < 20 && level + 1 > PlayerPrefs.GetInt("unlockLevel")) {
			PlayerPrefs.SetInt("unlockLevel", level + 1);
		}
	}
	public void SetStar() {
		
		// If an object named _Main Camera2 exists, its cTimer replaces the one cached in Start;
		// otherwise the cached reference is used.
		GameObject maincamera = GameObject.Find("_Main Camera2");
		if (maincamera) {
			timerScript = maincamera.GetComponent<cTimer>();
		}
		// Example: a timer of 34 stores 3 outright, even over a lower saved rating, and sets all
		// three images. A timer of 25 takes the middle branch, and 12 takes the last branch, which
		// sets only the first image. starI needs at least three entries.
		if (timerScript.timer >= 30.0f) {
			PlayerPrefs.SetInt("starLevel" + CurrentLevel, 3);
			starI[0].texture = oneStar;
			starI[1].texture = twoStar;
			starI[2].texture = threeStar;
		}
		else if(timerScript.timer >= 20.0f && timerScript.timer < 30.0f){
			// The stored star count drops one step from its current value, 3 to 2 or 2 to 1, or is
			// set on a first finish; another stored value is left as it is.
			if (PlayerPrefs.GetInt("starLevel" + CurrentLevel) == 3 || PlayerPrefs.GetInt("starLevel" + CurrentLevel) == 0) {
				PlayerPrefs.SetInt("starLevel" + CurrentLevel, 2);
				
				
			}
			starI[0].texture = oneStar;
			starI[1].texture = twoStar;
			
		}else{
			// Below 20 the stored rating goes from 2 to 1, or is set to 1 on a first finish; a
			// stored 3 stays 3.
			if (PlayerPrefs.GetInt("starLevel" + CurrentLevel) == 2 || PlayerPrefs.GetInt("starLevel" + CurrentLevel) == 0) {
				PlayerPrefs.SetInt("starLevel" + CurrentLevel, 1);
				
				
			}
			starI[0].texture = oneStar;
			
		}
		
	}
	 
	public void RestartBT(){
		// The result canvases set timeScale to 0, so it is put back to 1 before the scene reloads.
		Time.timeScale = 1;
		GameObject Ads = GameObject.Find("Ads");
		if(Ads){
			GoogleMobileAdsDemoScript adsScript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
			adsScript.showIV();
		}
		ButtonClickSound();
		// The scene follows the level: 7, 13, 14 and 16 use SmallCity, 9, 10 and 11 use Farm, and
		// all others use BigCity.
		if(CurrentLevel==7 || CurrentLevel==13 || CurrentLevel==14 || CurrentLevel==16 ){
			Application.LoadLevel("SmallCity");
		}else if(CurrentLevel==9 || CurrentLevel==10 || CurrentLevel==11 ){
			Application.LoadLevel("Farm");
		}else{
			Application.LoadLevel("BigCity");
		}
	}
	public void HomeBT(){
		ButtonClickSound();
		Application.LoadLevel ("Splash");
	}
	public void ButtonClickSound() {
		GameObject Ads = GameObject.Find("Ads");
		// When no Ads object exists, no sound is played and nothing fails.
		if(Ads){
			BGSound playSoundMusic = Ads.GetComponent<BGSound>();
			playSoundMusic.BTEffect();
		}
	}
	/// <summary>
	/// Clearing stopanimation and cross-fading the jump clip starts the jump; StartIdleAnim later
	/// sets the flag back and ends the forward motion.
	/// </summary>
	public void JumpBT(){
		GameObject Horse=GameObject.FindGameObjectWithTag("Horse");
		if(Horse){
			HorseAnim HA = Horse.GetComponent<HorseAnim>();
			if(HA){
				HA.stopanimation = false;
			}
			Horse.GetComponent<Animation>().CrossFade("horseJump");
			StartCoroutine("StartIdleAnim");
		}
		
	}
	IEnumerator StartIdleAnim(){
		
		jumpcheck = true;
		// During this wait Update moves the horse forward. Afterwards stopanimation is set back to
		// true on the horse's HorseAnim, if the horse and component still exist.
		yield return new WaitForSeconds(1.07f);
		jumpcheck = false;
		GameObject horse=GameObject.FindGameObjectWithTag("Horse");
		if(horse){
			HorseAnim HA = horse.GetComponent<HorseAnim>();
			if(HA){
				HA.stopanimation = true;
			}
		}	
	}
	/// <summary>
	/// Same pattern as JumpBT with the two-leg clip, but with no forward motion and a 2 s wait
	/// before stopanimation is set back.
	/// </summary>
	public void KickBT(){
		GameObject Horse=GameObject.FindGameObjectWithTag("Horse");
		if(Horse){
			HorseAnim HA = Horse.GetComponent<HorseAnim>();
			if(HA){
				HA.stopanimation = false;
			}
			Horse.GetComponent<Animation>().CrossFade("horseTwoLag");
			StartCoroutine("StartIdleAnimAfterKick");
		}
		
	}
	IEnumerator StartIdleAnimAfterKick(){
		
		yield return new WaitForSeconds(2.0f);
		GameObject horse=GameObject.FindGameObjectWithTag("Horse");
		if(horse){
			HorseAnim HA = horse.GetComponent<HorseAnim>();
			if(HA){
				HA.stopanimation = true;
			}
		}
		
	}
}
