/*
 * Shows the briefing for the level saved under the "Level" key in PlayerPrefs, choosing a mission
 * picture and text for levels 1 to 20 on every frame. Update stores that level in CurrentLevel,
 * and goClick reads it to pick one of three gameplay scenes. Each scene change runs a coroutine,
 * started by name, that fades through the Fading component on "Main Camera", waits for the fade to
 * end, then loads the scene. Both the ads script and the BGSound click sound are fetched from an
 * object named "Ads" with no null check.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TypingScene : MonoBehaviour {

	/// <summary>
	/// Image whose texture Update swaps for the current level's picture; the Texture fields below
	/// are the candidates, assigned in the Inspector.
	/// </summary>
	public RawImage MissionIMG;
	public Texture Barrel;
	public Texture Bomb;
	public Texture Box;
	public Texture BrickWall;
	public Texture CharacterGroup;
	public Texture Character;
	public Texture Container;
	public Texture Container_2;
	public Texture FoodBar;
	public Texture GasTank;
	public Texture Hydrant;
	public Texture MetalFence;
	public Texture Sign_Bord;
	public Texture Umrella;
	public Texture WoodFence;
	public Texture WoodFence_1;

	public Text missionText;

	/// <summary>
	/// Level cached by Update and read by goClick, so the scene that opens follows the briefing
	/// being shown.
	/// </summary>
	int CurrentLevel;

	// Use this for initialization
	void Start () {

		// Shows the banner and the interstitial on entry; go is not checked, so without an object
		// named "Ads" the GetComponent call throws.
		GameObject go = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript script = go.GetComponent<GoogleMobileAdsDemoScript>();
		script.showB();
		script.showIV();

	}
	
	// Update is called once per frame
	void Update () {
		
		// Read again every frame, so a change to the pref shows at once; a missing key gives 0,
		// and 0 or any value above 20 matches no branch, leaving the image and text as set in the
		// scene.
		CurrentLevel = PlayerPrefs.GetInt ("Level");

		if(CurrentLevel == 1){
			MissionIMG.texture = Container;
			missionText.text = "First of you want to find container for collect some Photographs of terrorist.";
		}
		else if(CurrentLevel == 2){
			MissionIMG.texture = Character;
			missionText.text = "But if you want to open container then you kill one thug like this photo and get a key.";
		}
		else if(CurrentLevel == 3){
			MissionIMG.texture = BrickWall;
			missionText.text = "Now Enjoy in the city, Destroy 30 Brick Wall";
		}
		else if(CurrentLevel == 4){
			MissionIMG.texture = BrickWall;
			missionText.text = "Now Enjoy in the city, Destroy 50 Brick Wall";
		}
		else if(CurrentLevel == 5){
			MissionIMG.texture = CharacterGroup;
			missionText.text = "Use of Bomb and Destroy Terrorist group.";
		}
		else if(CurrentLevel == 6){
			MissionIMG.texture = MetalFence;
			missionText.text = "Destroy 30 Metal Fence.";
		}
		else if(CurrentLevel == 7){
			MissionIMG.texture = Box;
			missionText.text = "Destroy 20 Wood Box in the Small City.";
		}
		else if(CurrentLevel == 8){
			MissionIMG.texture = Box;
			missionText.text = "Destroy 25 Box in the Big city.";
		}
		else if(CurrentLevel == 9){
			MissionIMG.texture = Container;
			missionText.text = "Destroy 10 Container and stop smuggling in the jungle";
		}
		else if(CurrentLevel == 10){
			MissionIMG.texture = WoodFence_1;
			missionText.text = "Destroy 30 pig wall and independant him.";
		}
		else if(CurrentLevel == 11){
			MissionIMG.texture = Container_2;
			missionText.text = "Destroy 10 Container and stop smuggling in the jungle";
		}
		else if(CurrentLevel == 12){
			MissionIMG.texture = WoodFence;
			missionText.text = "Destroy 50 wood fence";
		}
		else if(CurrentLevel == 13){
			MissionIMG.texture = WoodFence;
			missionText.text = "Destroy 30 wood fence";
		}
		else if(CurrentLevel == 14){
			MissionIMG.texture = Barrel;
			missionText.text = "Destroy 20 Barrel.";
		}
		else if(CurrentLevel == 15){
			MissionIMG.texture = Barrel;
			missionText.text = "Destroy 25 Barrel.";
		}
		else if(CurrentLevel == 16){
			MissionIMG.texture = Umrella;
			missionText.text = "Destroy 3 Umbrella.";
		}
		else if(CurrentLevel == 17){
			MissionIMG.texture = Hydrant;
			missionText.text = "Destroy 30 Hydrant";
		}
		else if(CurrentLevel == 18){
			MissionIMG.texture = Sign_Bord;
			missionText.text = "Destroy 15 Sign Board.";
		}
		else if(CurrentLevel == 19){
			MissionIMG.texture = GasTank;
			missionText.text = "Destroy 8 gas tank.";
		}
		else if(CurrentLevel == 20){
			MissionIMG.texture = BrickWall;
			missionText.text = "Destroy 50 Brick Wall and Thanks to Support Us. Give riview and support for better game.";
		}
	}

	/// <summary>
	/// Plays the click sound, then maps the level to a scene: 7, 13, 14 and 16 open SmallCity, 9 to
	/// 11 open Farm, and every other level from 1 to 20 opens BigCity; outside that range only the
	/// sound plays.
	/// </summary>
	public void goClick(){
		
		ButtonClickSound ();
		if (CurrentLevel == 1) {
			// StartCoroutine with a string finds the IEnumerator by its method name, so these
			// strings must match the method names exactly.
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 2){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 3){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 4){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 5){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 6){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 7){
			StartCoroutine ("SmallCity");
		}
		else if(CurrentLevel == 8){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 9){
			StartCoroutine ("Farm");
		}
		else if(CurrentLevel == 10){
			StartCoroutine ("Farm");
		}
		else if(CurrentLevel == 11){
			StartCoroutine ("Farm");
		}
		else if(CurrentLevel == 12){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 13){
			StartCoroutine ("SmallCity");
		}
		else if(CurrentLevel == 14){
			StartCoroutine ("SmallCity");
		}
		else if(CurrentLevel == 15){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 16){
			StartCoroutine ("SmallCity");
		}
		else if(CurrentLevel == 17){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 18){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 19){
			StartCoroutine ("BigCity");
		}
		else if(CurrentLevel == 20){
			StartCoroutine ("BigCity");
		}
	}

	/// <summary>
	/// BeginFade(1) starts the fade on the camera's Fading component and returns its duration;
	/// waiting that long lets the fade finish before LoadLevel replaces the scene.
	/// </summary>
	IEnumerator BigCity()
	{
		float fadeTime = GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		// Loads by scene name, so the scene must be included in the build.
		Application.LoadLevel ("BigCity");
	}
	IEnumerator SmallCity()
	{
		float fadeTime = GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel ("SmallCity");
	}

	IEnumerator Farm()
	{
		float fadeTime = GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel ("Farm");
	}


	/// <summary>
	/// Plays the click sound and shows an interstitial before fading back to the mission chooser.
	/// </summary>
	public void BackBT () {

		ButtonClickSound ();
		GameObject go = GameObject.Find ("Ads");
		GoogleMobileAdsDemoScript script = go.GetComponent<GoogleMobileAdsDemoScript>();
		script.showIV();
		StartCoroutine ("Back");

	}

	IEnumerator Back()
	{
		float fadeTime = GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel ("missionChoose");
	}

	/// <summary>
	/// The click sound comes from the BGSound component on the same "Ads" object as the ads script.
	/// </summary>
	public void ButtonClickSound(){
		GameObject go = GameObject.Find ("Ads");
		BGSound script = go.GetComponent<BGSound>();
		script.BTEffect ();
	}
		
}
