using UnityEngine;

/// <summary>
/// On the terrorist group: it blows up when the horse touches it, and LevelCmplt tells GameHandle
/// that the level 5 goal is met.
/// </summary>
public class ExplosionAdvanced : MonoBehaviour {

	public static bool LevelCmplt;

	public void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == "Horse") {
			GameObject Ads = GameObject.Find("Ads");
			Ads.GetComponent<BGSound>().BombPlay();
			LevelCmplt = true;
			Destroy(gameObject);
		}
	}
}
