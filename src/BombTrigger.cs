using UnityEngine;

public class BombTrigger : MonoBehaviour {

	[HideInInspector]
	public bool IsBomb;

	// Use this for initialization
	void Start () {
		IsBomb = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Adds one to the saved bomb count on each entry by the Player. The object lingers for 1
	/// second before it is destroyed, so a re-entry in that time counts again.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Player")
		{
			PlayerPrefs.SetInt("Bomb",(PlayerPrefs.GetInt("Bomb")+1));
			IsBomb = true;
			Destroy(this.gameObject,1.0f);
		}
	}
}
