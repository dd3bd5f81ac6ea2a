/*
 * Shows one horse at a time from HorseList for the player to choose, wrapping at both ends, and
 * saves the shown index under "selectedHorse". Entries 1 and 2 carry a lock image and a price of
 * 2000 or 5000 coins until LockClick buys them, which sets the "Horse_2" or "Horse_3" flag.
 * letsGoClick refuses a locked horse and otherwise shows an ad and fades to mission selection. A
 * looping coroutine plays idle and two-leg clips on the shown horse at random intervals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class SelectHorse : MonoBehaviour {
	
	public GameObject[] HorseList;
	/// <summary>
	/// Index into HorseList of the horse on show; every change through showID also saves it to
	/// selectedHorse.
	/// </summary>
	int _currentId= 0;
	public Transform goLocationSpot;
	public RawImage LockIMG;
	public Text PriceText;
	// Use this for initialization
	void Start () {
		PriceText.enabled =false;
		GameObject _Ads = GameObject.Find("Ads");
		if (_Ads)
		{
			GoogleMobileAdsDemoScript adsScript = _Ads.GetComponent<GoogleMobileAdsDemoScript>();
			adsScript.HideBannerAds();
		}
		LockIMG.enabled=false;
		if(goLocationSpot == null)
            goLocationSpot = this.transform;

		// Every horse is hidden before showID(0) shows the first, so exactly one is active.
		foreach (GameObject go in HorseList) {
			go.SetActive(false);
		}
		showID (0);
        StartCoroutine("changeAnimation");
	}

    /// <summary>
    /// Runs for the life of this object. Integer Random.Range excludes its upper bound, so each
    /// pause lasts 3 to 6 seconds. It reads indices 0 to 2, so HorseList needs at least three
    /// entries. randomcheck runs from 0 to 4, so one time in five the two-leg clip follows
    /// horseIdle2 directly; otherwise playIdleAnimation plays horseIdle first and then chains the
    /// two-leg clip.
    /// </summary>
    IEnumerator changeAnimation()
    {
        yield return new WaitForSeconds(0.0f);
        while (true)
        {
            int waitSeconds = Random.Range(3, 7);
            yield return new WaitForSeconds(waitSeconds);
            for (int i = 0; i < 3; i++)
            {
                if (HorseList[i].gameObject.activeSelf)
                {
                    HorseList[i].GetComponent<Animation>().CrossFade("horseIdle2");
                    int randomcheck = Random.Range(0, 5);
                    if (randomcheck == 1)
                    {
                        StartCoroutine("playTwoLegAnimation");
                    }
                    else
                    {
                        StartCoroutine("playIdleAnimation");
                    }
                }
            }
        }
    }


	
	
	// Update is called once per frame
	void Update () {
		
	}
	void showNext() {

		showID (_currentId + 1);
		// The lock display follows the newly shown index. Index 1 costs 2000 and checks Horse_2,
		// index 2 costs 5000 and checks Horse_3, and any other index is always unlocked.
		if (_currentId == 1) {
			if (PlayerPrefs.GetInt("Horse_2") == 0) {
				LockIMG.enabled = true;
				PriceText.enabled = true;
				PriceText.text = "" + 2000;
			}else{
				LockIMG.enabled = false;
				PriceText.enabled = false;
			}
		}else if (_currentId == 2) {
			if (PlayerPrefs.GetInt("Horse_3") == 0) {
				LockIMG.enabled = true;
				PriceText.enabled = true;
				PriceText.text = "" + 5000;
			}else{
				LockIMG.enabled = false;
				PriceText.enabled = false;
			}
		}else{
			LockIMG.enabled = false;
			PriceText.enabled=false;
		}


	}
	
	void showPrevious() {

		showID (_currentId - 1);
		if (_currentId == 1) {
			if (PlayerPrefs.GetInt("Horse_2") == 0) {
				LockIMG.enabled = true;
				PriceText.enabled = true;
				PriceText.text = "" + 2000;
			}else{
				LockIMG.enabled = false;
				PriceText.enabled = false;
			}
		}else if (_currentId == 2) {
			if (PlayerPrefs.GetInt("Horse_3") == 0) {
				LockIMG.enabled = true;
				PriceText.enabled = true;
				PriceText.text = "" + 5000;
			}else{
				LockIMG.enabled = false;
				PriceText.enabled = false;
			}
		}else{
			LockIMG.enabled = false;
			PriceText.enabled = false;
		}
		
	}
	
	/// <summary>
	/// Wraps at both ends: with three horses, next from 2 shows 0 and previous from 0 shows 2. The
	/// index is saved even for a locked horse, because letsGoClick is what refuses locked ones.
	/// </summary>
	void showID(int ID) {
		//check to see if the id is beyond the array of sprite
		if (ID >= HorseList.Length)
			ID = 0;
		else if (ID < 0)
			ID = HorseList.Length - 1;
		//undraw the old sprite
		HorseList[_currentId].SetActive(false);
		//set the new id
		_currentId = ID;
		//get the new sprite and draw it
		HorseList[_currentId].SetActive(true);
		PlayerPrefs.SetInt("selectedHorse", _currentId);
	}
	public void backClick() {
		ButtonClickSound();

		GameObject Ads = GameObject.Find("Ads");
		if (Ads)
		{
			GoogleMobileAdsDemoScript adsScript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
			adsScript.showIV();
		}

		StartCoroutine("BackBT");
	}
	public void nextClick() {
		ButtonClickSound();

		showNext ();
	}
	public void previousClick() {
		ButtonClickSound();

		showPrevious ();
	}
	public void letsGoClick() {
		ButtonClickSound();
		// A horse whose purchase flag is still 0 cannot be taken into play; the click then only
		// plays the sound.
		if (_currentId == 1 && (PlayerPrefs.GetInt("Horse_2") == 0)) {
			return;
		}else if (_currentId == 2 && (PlayerPrefs.GetInt("Horse_3") == 0)) {
			return;
		}

		GameObject Ads = GameObject.Find("Ads");
		GoogleMobileAdsDemoScript adsScript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
		adsScript.showIV();
		StartCoroutine ("GOBT");

	}
    IEnumerator playIdleAnimation()
    {
        yield return new WaitForSeconds(1.1f);

        foreach (GameObject go in HorseList)
        {
            if (go.gameObject.activeSelf)
            {
                go.GetComponent<Animation>().CrossFade("horseIdle");
                // One two-leg coroutine is started for each active horse after its idle clip.
                StartCoroutine("playTwoLegAnimation");
            }

        }
    }
    IEnumerator playTwoLegAnimation()
    {
        yield return new WaitForSeconds(1.1f);

        foreach (GameObject go in HorseList)
        {
            if (go.gameObject.activeSelf)
            {
                go.GetComponent<Animation>().CrossFade("horseTwoLag");
            }

        }
    }
	
	IEnumerator BackBT() {
		
		// BeginFade returns how long the fade lasts, and the scene change waits exactly that long.
		float fadeTime = GameObject.Find("_Main Camera").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel ("ModeChoose");
	}
	IEnumerator GOBT() {
		
		float fadeTime = GameObject.Find("_Main Camera").GetComponent<Fading>().BeginFade(1);

		yield return new WaitForSeconds (fadeTime);
		Application.LoadLevel ("missionChoose");
	}
	public void ButtonClickSound() {
		GameObject Ads = GameObject.Find("Ads");
		BGSound playSoundMusic = Ads.GetComponent<BGSound>();
		playSoundMusic.BTEffect();
	}
	public void LockClick() {
		ButtonClickSound();
		int coin = PlayerPrefs.GetInt ("Coin");
		// Buying takes the price from Coin and sets the horse's flag to 1. With too few coins, or
		// on index 0, nothing changes.
		if (_currentId == 1) {
			if(coin>=2000)
			{
				coin = coin - 2000;
				PlayerPrefs.SetInt("Coin",coin);
				LockIMG.enabled=false;
				PlayerPrefs.SetInt("Horse_2", 1);
				return;
			}
			return;
		}else if (_currentId == 2) {
			if(coin>=5000)
			{
				coin = coin - 5000;
				PlayerPrefs.SetInt("Coin",coin);
				LockIMG.enabled=false;
				PlayerPrefs.SetInt("Horse_3", 1);
				return;
			}
			return;
		}
	}
}
