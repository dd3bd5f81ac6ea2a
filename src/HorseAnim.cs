using UnityEngine;

/// <summary>
/// Plays the horse's idle animation while stopanimation is set; GameHandle clears it for a jump or
/// a kick and sets it again after. Sets IsLevelComplete when the horse reaches the level 1 container.
/// </summary>
public class HorseAnim : MonoBehaviour {

	public bool stopanimation = true;
	[HideInInspector]
	public bool IsLevelComplete;
	Animation anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
	}

	// Update is called once per frame
	void Update () {
		if (stopanimation) {
			anim.CrossFade("horseIdle");
		}
	}

	public void OnCollisionEnter(Collision col) {
		// The object is compared, not its tag: HorseCollider retags the container on the same hit.
		GameObject gm = GameObject.Find("_Main Camera2");
		if (col.gameObject == gm.GetComponent<GameHandle>().LevelContainer) {
			IsLevelComplete = true;
		}
	}
}
