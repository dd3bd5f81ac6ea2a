using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayArea : MonoBehaviour {
/// <summary>
/// The level's health bar, the horse's HorseCollider.helthscroll; set in Start.
/// </summary>
public static Scrollbar heathScroll;
	// Use this for initialization
	void Start () {
		heathScroll = GameObject.FindGameObjectWithTag("Horse").GetComponent<HorseCollider>().helthscroll;
	}

	public static void decreseHelth()
	{
		// Each call takes 5% off the bar.
		heathScroll.size-=0.05f;
	}
	
}
