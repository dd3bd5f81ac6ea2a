/*
 * Plays and stops AudioSources held in public fields; HorseCollider reaches it through the object
 * named "Ads". Music methods start a track only if it is idle, while effect methods call Play
 * every time.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	public AudioSource playAreaMusic1;
	public AudioSource SplashBG;
	public AudioSource BTSound;
	public AudioSource patrasound;
	public AudioSource bombBlast;
	public AudioSource BoxSound;
	public AudioSource BuildingSound;
	public AudioSource LightPoleSound;

	public void playAreaPlay()
	{
		// The guard keeps repeated calls from restarting the track from its beginning.
		if (!playAreaMusic1.isPlaying) {
			playAreaMusic1.Play();
		}

	}
	public void SplashPlay()
	{		
		if (!SplashBG.isPlaying) {
			SplashBG.Play();
		}

	}

	public void playareaStop()
	{
		playAreaMusic1.Stop();

	}

	public void SplashStop()
	{
		SplashBG.Stop();
	}

	public void BTEffect()
	{
		BTSound.Play();
	}
	public void PatraSoundPlay()
	{
		patrasound.Play();
	}
	public void BombPlay()
	{
		bombBlast.Play();
	}
	public void BoxPlay()
	{
		BoxSound.Play();
	}
	public void LightPolePlay()
	{
		LightPoleSound.Play();
	}
	public void BuildingPlay()
	{
		BuildingSound.Play();
	}


}
