using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayArea : MonoBehaviour {
/// <summary>
/// Static, so it must be assigned from elsewhere before decreseHelth is called, or that call
/// throws.
/// </summary>
public static Scrollbar heathScroll;
	// Use this for initialization
	void Start () {
		
	}

	public static void decreseHelth()
	{
		// Each call takes 5% off the bar.
		heathScroll.size-=0.05f;
	}
	
}
