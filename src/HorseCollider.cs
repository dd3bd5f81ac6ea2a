/*
 * Turns the horse's collisions into scoring, sounds and damage. OnCollisionEnter picks a branch by
 * the other object's tag. Most props play an effect through the BGSound on the object named "Ads"
 * when that object exists, add score and coins through ScoreIncrease and CoinIncrease, and raise a
 * per-kind counter for some kinds. They then get a Rigidbody and the tag "nakamo", so later hits
 * on them match no branch. Street light poles and houses call HorseTakeDamage instead. Update
 * watches HorseHealth and, once it reaches zero, starts GameHandle's failed canvas and disables
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseCollider : MonoBehaviour {
	/// <summary>
	/// Session totals of score and coins from hits; the PlayerPrefs values of the same names keep
	/// growing across sessions and are what the two Text fields show.
	/// </summary>
	public int Score;
	public int Coin;
	public Text FinalScoreText;
	public Text FinalCoinText;

	public GameObject electricShock;

	public GameObject greenLeaves;
	public GameObject orangeLeaves;
	public Scrollbar helthscroll;
	/// <summary>
	/// Starts at 100 and is kept between 0 and 100 by HorseTakeDamage; Update checks it every
	/// frame.
	/// </summary>
	public float HorseHealth=100f;
	/// <summary>
	/// Per-kind hit counters, each raised at most once per object because hit objects are retagged;
	/// tires, power boxes, road barriers, bus stops, trees and cars have no counter.
	/// </summary>
	public int Wall;
	public int Patra;
	public int Box;
	public int pigWoodWall;
	public int Container;
	public int Wood;
	public int Barrel;
	public int Umbrella;
	public int Hydrant;
	public int SignBoard;
	public int GasTank;


	// Update is called once per frame
	void Update () {
		// At zero health the failed canvas is started once; if no object named "_Main Camera2"
		// exists, gm is null and GetComponent throws.
		if(HorseHealth<=0f)
		{
			GameObject gm=GameObject.Find("_Main Camera2");
			GameHandle gh=gm.GetComponent<GameHandle>();
			StartCoroutine(gh.Level_Failed_Canvas());
			// Update stops here; the coroutine and the hits go on.
			enabled=false;
		}
	}
	public void ScoreIncrease(int score)
	{
		// Score is the running total for this session; the saved value grows by this hit's score.
		Score=Score+score;
 		PlayerPrefs.SetInt("Score",(PlayerPrefs.GetInt("Score")+score));
		// Shows the saved total, not the session field Score.
		FinalScoreText.text=""+PlayerPrefs.GetInt("Score");
	}
	public void CoinIncrease(int coin)
	{
		Coin=Coin+coin;
 		// Same as Score: the saved value grows by this hit's coins.
 		PlayerPrefs.SetInt("Coin",(PlayerPrefs.GetInt("Coin")+coin));
		FinalCoinText.text=""+PlayerPrefs.GetInt("Coin");
	}

	/// <summary>
	/// Branches are tested in order and only the first matching tag runs; tags compare as exact,
	/// case-sensitive strings, so "Hydrant" and "Signbord" match only tags spelled exactly that
	/// way.
	/// </summary>
	public void OnCollisionEnter(Collision col)
	{
		// The gas tank is the only prop given mass 8; every other prop that gets a Rigidbody here
		// gets 5.
		if(col.gameObject.tag=="gastank")
		{
			// Each branch with a sound looks up "Ads" again on every hit; when it is missing the
			// sound is skipped but scoring still runs.
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.PatraSoundPlay();
			}
			 ScoreIncrease(100);
			 CoinIncrease(10);
			 GasTank++;
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=8f;
			// Retagging makes a second collision with this object fall through every branch, so it
			// scores only once.
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="staticmatel")
		{
			// Static metal only plays a sound: it keeps its tag, gets no Rigidbody and gives no
			// score, so every touch repeats the sound.
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.PatraSoundPlay();
			}
		}
		else if(col.gameObject.tag=="tire")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.BoxPlay();
			}
			ScoreIncrease(20);
			CoinIncrease(8);

			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		
		else if(col.gameObject.tag=="powerbox")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.PatraSoundPlay();
			}
			ScoreIncrease(40);
			CoinIncrease(10);

			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="wood")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.BoxPlay();
			}
			ScoreIncrease(30);
			CoinIncrease(5);
			Wood++;

			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="box")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.BoxPlay();
			}
			 ScoreIncrease(10);
			 CoinIncrease(5);
			Box++;
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="roadbarrier")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.PatraSoundPlay();
			}
			ScoreIncrease(60);
			CoinIncrease(7);

			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="umbrella")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.PatraSoundPlay();
			}
			 ScoreIncrease(100);
			 CoinIncrease(15);
			Umbrella++;
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";

		}
		else if(col.gameObject.tag=="busstop")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.LightPolePlay();
			}
			 ScoreIncrease(100);
			 CoinIncrease(10);
			 col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="tree")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.BoxPlay();
			}
			ScoreIncrease(20);
			CoinIncrease(2);
			 col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
			// Leaves spawn at the first contact point, the orange ones 2 units above it.
			ContactPoint con = col.contacts[0];
			Instantiate(greenLeaves,con.point,Quaternion.identity);
			Instantiate(orangeLeaves,con.point+new Vector3(0f,2f,0f),Quaternion.identity);
		}
		else if(col.gameObject.tag== "brickswall")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.BoxPlay();
			}
			ScoreIncrease(20);
			CoinIncrease(6);
			Wall++;
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="metalpatra")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.LightPolePlay();
			}
			ScoreIncrease(30);
			CoinIncrease(8);
			Patra++;
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="streetLightPole")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.LightPolePlay();
			}
			// Light poles are not retagged and get no Rigidbody here, so each new contact sparks
			// again and costs 0.1 health; from 100 that takes 1000 hits to reach zero.
			ContactPoint con = col.contacts[0];
			Instantiate(electricShock,con.point,Quaternion.identity);
			HorseTakeDamage(0.1f);

		}
		else if(col.gameObject.tag=="Hydrant")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.LightPolePlay();
			}
			ScoreIncrease(10);
			CoinIncrease(5);
			Hydrant++;
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="Signbord")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.LightPolePlay();
			}
			ScoreIncrease(20);
			CoinIncrease(10);
			SignBoard++;
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="car")
		{

			// Cars give the highest score, 160, and play no sound because this branch never looks
			// up "Ads".
			ScoreIncrease(160);
			CoinIncrease(10);
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="pigwood")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.BoxPlay();
			}
			pigWoodWall++;
			ScoreIncrease(10);
			CoinIncrease(10);
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="container")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.LightPolePlay();
			}
			Container++;
			ScoreIncrease(30);
			CoinIncrease(6);
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}
		else if(col.gameObject.tag=="barrel")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.LightPolePlay();
			}
			Barrel++;
			ScoreIncrease(20);
			CoinIncrease(10);
			col.gameObject.AddComponent<Rigidbody>();
			col.gameObject.GetComponent<Rigidbody>().mass=5f;
			col.gameObject.tag="nakamo";
		}

		else if(col.gameObject.tag=="house")
		{
			GameObject BGsoundObj=GameObject.Find("Ads");
			if(BGsoundObj)
			{
				BGSound bgsound=BGsoundObj.GetComponent <BGSound> ();
				bgsound.BuildingPlay();
			}
			// Houses are never retagged, so every new contact costs 10 health; ten hits take full
			// health to zero, and Update then starts the failed canvas.
			HorseTakeDamage(10f);
		}
	}
	public void HorseTakeDamage(float damage)
	{
		// Negative damage heals; the clamp below keeps HorseHealth in 0 to 100, but it runs after
		// the bar change, so the bar moves by the full amount.
		HorseHealth-=damage;
		// Example: damage 10 lowers the size by 0.1, so the bar tracks HorseHealth/100 while no
		// clamping occurs.
		helthscroll.size-=damage/100;	
		if(HorseHealth>100f)
		{
			HorseHealth=100f;
		}
		else if(HorseHealth<0f)
		{
			HorseHealth=0f;
		}
	}
}
