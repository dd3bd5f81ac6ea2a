/*
 * Title screen: on start it switches from play-area music to splash music and hides the banner ad.
 * It keeps the sound icon matching AudioListener.volume and lets the player toggle that volume
 * between 0 and 1. Play fades into ModeChoose and quit closes the application.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Splash : MonoBehaviour {
	public RawImage sound;
	public Texture sOn;
	public Texture sOff;
	// Use this for initialization
	void Start () {
		GameObject Ads = GameObject.Find("Ads");
		BGSound playSoundMusic = Ads.GetComponent<BGSound>();
		GoogleMobileAdsDemoScript adsScript   = Ads.GetComponent<GoogleMobileAdsDemoScript>();
		playSoundMusic.SplashPlay();
		playSoundMusic.playareaStop();
		adsScript.HideBannerAds();

	}
	
	// Update is called once per frame
	void Update () {
		// Only a volume of exactly 0 or 1 changes the icon; any other value leaves it as it is.
		if (AudioListener.volume == 0){
			sound.texture=sOff;
			
		}else if (AudioListener.volume == 1){
			sound.texture=sOn;
			
		}
	}
	public void soundCheck(){
		// Toggles between muted and full volume for all audio; a volume between 0 and 1 is left
		// unchanged by the click.
		if (AudioListener.volume == 0){
			sound.texture=sOn;
			AudioListener.volume = 1;
		}
		else if (AudioListener.volume == 1){
			sound.texture=sOff;
			AudioListener.volume = 0;
		}
		
	}
	public void playClick(){
		ButtonClickSound();
		StartCoroutine(DelayPlayClick());
	}
	public void quitClick(){
		ButtonClickSound();
		Application.Quit();
	}
	IEnumerator DelayPlayClick() {
		// The scene loads once the fade's reported duration has passed.
		float fadeTime = GameObject.Find("_Main Camera2").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel ("ModeChoose");
	}
	public void ButtonClickSound() {
		GameObject Ads = GameObject.Find("Ads");
		BGSound playSoundMusic = Ads.GetComponent<BGSound>();
		playSoundMusic.BTEffect();
	}
}
