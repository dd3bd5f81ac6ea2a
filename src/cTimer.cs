/*
 * Counts down a time limit chosen from the saved "Level" value, writes it each frame as minutes
 * and zero-padded seconds into up to three Text fields, and sets IsLevelFailed once it runs out.
 * Pause and resume toggle PauseCanvas and Time.timeScale; since the countdown uses the scaled
 * Time.deltaTime, a scale of 0 freezes it. Restart and home load other scenes, and ads are shown
 * only when an "Ads" object is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class cTimer : MonoBehaviour {

	/// <summary>
	/// Seconds remaining; LevelTime overwrites it for levels 1 to 20, and for any other level the
	/// Inspector value is kept.
	/// </summary>
	public float timer;

	/// <summary>
	/// Last formatted parts; they stop updating once timer drops to 0, so the display keeps its
	/// last positive reading.
	/// </summary>
	private string minsDisplay = "";
	private string secsDisplay = "";

	public Text temp;
	public Canvas PauseCanvas;

	public Text GameOverTimeText;
	public Text LevelCmpltTimeText;

	
	[HideInInspector]
	public bool IsLevelFailed;

	// Use this for initialization
	void Start () {


		LevelTime ();
		Time.timeScale = 1f;
		PauseCanvas.enabled = false;

		GameObject go = GameObject.Find ("Ads");
		if(go){
			GoogleMobileAdsDemoScript script = go.GetComponent<GoogleMobileAdsDemoScript>();
			script.HideBannerAds();
		}
	}

	// Update is called once per frame
	void Update () {

		timer -= Time.deltaTime;

		if (timer > 0) {
			// Example: timer 125.7 gives minutes 2 and 125 - 120 = 5 seconds, and since 5.7 is
			// below 10 the text becomes "2:05"; at 70.3 it becomes "1:10".
			minsDisplay = "" + (int)(timer / 60);
			secsDisplay = "" + (int)timer;

			if(timer-( int.Parse(minsDisplay)*60) >= 10){
				secsDisplay = ""+((int)timer - (int.Parse (minsDisplay) * 60));
			}
			else{
				secsDisplay = "0"+((int)timer - (int.Parse (minsDisplay) * 60));
			}
			
		}

		temp.text = minsDisplay+":"+secsDisplay;
		if (GameOverTimeText.enabled) {
			GameOverTimeText.text = minsDisplay+":"+secsDisplay;
		}
		if (LevelCmpltTimeText.enabled) {
			LevelCmpltTimeText.text = minsDisplay+":"+secsDisplay;
		}
		// Stays true once set; nothing here clears it.
		if (timer <= 0) {
			IsLevelFailed = true;
		}
		
	}

	public void PauseBT(){

		PauseCanvas.enabled = true;
		GameObject go = GameObject.Find ("Ads");
		if(go){
			GoogleMobileAdsDemoScript script = go.GetComponent<GoogleMobileAdsDemoScript>();
			script.showIV ();
		}
		Time.timeScale = 0f;

	}
	public void ResumeBT(){

		PauseCanvas.enabled = false;
		Time.timeScale = 1f;
	}

	public void RestartBT(){
		GameObject go = GameObject.Find ("Ads");
		if(go){
			GoogleMobileAdsDemoScript script = go.GetComponent<GoogleMobileAdsDemoScript>();
			script.showIV();
		}
		PauseCanvas.enabled = false;

		// Build indices 5 to 8 map to scene names, and any other index only hides the canvas;
		// Time.timeScale is left as is, and Start sets it back to 1 when this script loads with
		// the new scene.
		if (Application.loadedLevel == 5) {
			Application.LoadLevel ("FreeMode");
		} else if (Application.loadedLevel == 6) {
			Application.LoadLevel ("BigCity");
		} else if (Application.loadedLevel == 7) {
			Application.LoadLevel ("Farm");
		} else if (Application.loadedLevel == 8) {
			Application.LoadLevel ("SmallCity");
		}
	}

	public void LevelTime(){

		int level = PlayerPrefs.GetInt ("Level");

		switch(level){
			case 1:
				timer = 180f;
				break;
			case 2:
				timer = 210f;
				break;
			case 3:
				timer = 240f;
				break;
			case 4:
				timer = 240f;
				break;
			case 5:
				timer = 240f;
				break;
			case 6:
				timer = 210f;
				break;
			case 7:
				timer = 210f;
				break;
			case 8:
				timer = 210f;
				break;
			case 9:
				timer = 240f;
				break;
			case 10:
				timer = 210f;
				break;
			case 11:
				timer = 210f;
				break;
			case 12:
				timer = 210f;
				break;
			case 13:
				timer = 210f;
				break;
			case 14:
				timer = 220f;
				break;
			case 15:
				timer = 220f;
				break;
			case 16:
				timer = 220f;
				break;
			case 17:
				timer = 230f;
				break;
			case 18:
				timer = 230f;
				break;
			case 19:
				timer = 230f;
				break;
			case 20:
				timer = 230f;
				break;
		}
	}

	public void HomeBT () {
		// Restored first because HomeBT can be pressed while paused, and the time scale persists
		// across scene loads.
		Time.timeScale = 1f;
		GameObject go = GameObject.Find ("Ads");
		if(go){
			GoogleMobileAdsDemoScript script = go.GetComponent<GoogleMobileAdsDemoScript>();
			script.showIV ();
		}
		Application.LoadLevel ("Splash");
	}
}
