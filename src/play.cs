/*
 * Sets up and runs one play scene for levels 1 to 8, with the level number read from the
 * PlayerPrefs key levelConditions. Start moves the timer and pause button aside, makes the Gas,
 * Brake and Steering Wheel images transparent, freezes the car, and slides in the level's task
 * screen and hurdle object. It also places the police_bus, the intermediate object and the
 * CollisionScript anim transform for that level. start_level then slides the task screen out,
 * restores the images, unfreezes the car and sets a per-level count on the tk2dCamera. The other
 * methods resume, replay, advance or leave by rewriting levelConditions and loading a scene, with
 * ads shown on some paths.
 */
using UnityEngine;
using UnityEngine.UI;

public class play : MonoBehaviour {

	/// <summary>
	/// Needs a Rigidbody and a CollisionScript, since Start and start_level both read these
	/// components from it.
	/// </summary>
	public GameObject car;
	public bool levelStarted=false;
	/// <summary>
	/// Enabled only for levels 4 and 7; Start disables it first so every other level runs without
	/// it.
	/// </summary>
	public GameObject arrow;
	
	/// <summary>
	/// One hurdle object per level, found at index level-1. Start deactivates all eight and then
	/// activates just the current level's entry, so the array must hold eight non-null entries.
	/// </summary>
	public GameObject[] levels_hurdles = new GameObject[8];
	
	void Start () {

		// A time of 0 makes iTween move both objects to y 4 at once. start_level and resume_game
		// later put them back at fixed local positions.
		iTween.MoveTo(GameObject.Find("timer"),iTween.Hash("y",4f,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"),iTween.Hash("y",4f,"time",0f,"delay",0f,"easetype",iTween.EaseType.linear));


		arrow.SetActive(false);

		for(int i=0;i<8;i++)

		{

			levels_hurdles[i].SetActive(false);
		}
		Debug.Log ("hiding canvas");
		
		// Alpha 0 makes the control images transparent until start_level or ColorChange sets alpha
		// back to 1.
		GameObject.Find("Gas").GetComponent<Image>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("Brake").GetComponent<Image>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("Steering Wheel").GetComponent<Image>().color = new Color(1f,1f,1f,0f);

		// Every branch below expects a value from 1 to 8, because levels 2 to 8 use it as the
		// index level-1 and to build a task screen name.
		int level = PlayerPrefs.GetInt("levelConditions");
		print("You are playing level No" + level);
		Debug.Log ("Current level is "+level);

		if(level == 1)
		{

			// Kinematic keeps physics from moving the car while the task screen is shown, until
			// start_level clears the flag.
			car.GetComponent<Rigidbody>().isKinematic = true;
			// Level 1's task screen has no number suffix. It slides to local (0, 0) over 1 second
			// after a 0.5 second delay.
			iTween.MoveTo(GameObject.Find("level_task_screen"),iTween.Hash("x",0f,"y",0f,"time",1f,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.linear));
			// Only level 1 places the car itself; the other levels leave it where the scene has
			// it.
			Vector3 pos = new Vector3(645f,1.7f,536.5f);
			car.transform.position = pos;
			car.transform.rotation = Quaternion.Euler(0,0,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(512.54f,2.41f,534.46f);
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,90,0);

			levels_hurdles[0].SetActive(true);

		}
		else
		{
			car.GetComponent<Rigidbody>().isKinematic = true;
			// Builds the object name from the level, so level 3 uses level_task_screen_3, and
			// level 3 also activates levels_hurdles[2].
			iTween.MoveTo(GameObject.Find("level_task_screen_"+level),iTween.Hash("x",0f,"y",0f,"time",1f,"islocal",true,"delay",0.5f,"easetype",iTween.EaseType.linear));

			levels_hurdles[level-1].SetActive(true);

		}


		// Levels 2 to 8 each place the police_bus, the intermediate object and the anim transform
		// reached through CollisionScript at fixed coordinates. Levels 4 and 7 share the
		// intermediate and anim positions, as do levels 6 and 8 for the anim.
		if(level == 2)
		{

			Vector3 pos = new Vector3(515.2f,1.7f,538.76f);
			GameObject.Find("police_bus").transform.position = pos;
			GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0,90,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(336.8f,2.41f,716.5f);
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,0,0);

			car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(334.029f,1.46f,712.76f);
			car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0,0,0);

		}

		if(level == 3)
		{
			
			Vector3 pos = new Vector3(336.84f,1.7f,711.39f);
			GameObject.Find("police_bus").transform.position = pos;
			GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0,0,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(766.84f,2.41f,425.94f);
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,180,0);

			car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(759.44f,1.46f,477);
			car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0,0,0);
			
		}

		if(level == 4)
		{
			Vector3 pos = new Vector3(766.31f,1.7f,429.09f);
			GameObject.Find("police_bus").transform.position = pos;
			GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0,180,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(163.1f,2.41f,453.2f);
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,90,0);
			
			car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(152.83f,1.46f,460.48f);
			car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0,90,0);
			
			arrow.SetActive(true);
		}	

		if(level == 5)
		{
			
			Vector3 pos = new Vector3(158.27f,1.7f,453.48f);
			GameObject.Find("police_bus").transform.position = pos;
			GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0,270,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(582.91f,2.41f,467.1f);
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,0,0);
			
			car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(582.3f,1.46f,475.4f);
			car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0,0,0);
			
		}	

		if(level == 6)
		{
			
			Vector3 pos = new Vector3(278.9f,1.7f,606.27f);
			GameObject.Find("police_bus").transform.position = pos;
			GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0,90,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(542.1f,2.41f,411.2f);
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,180,0);
			
			car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(577f,1.46f,437f);
			car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0,270,0);
			
		}	

		if(level == 7)
		{
			
			Vector3 pos = new Vector3(541.71f,1.7f,415.53f);
			GameObject.Find("police_bus").transform.position = pos;
			GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0,0,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(163.1f,2.41f,453.2f);
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,90,0);
			
			car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(152.83f,1.46f,460.48f);
			car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0,90,0);
			
			arrow.SetActive(true);
		}	

		if(level == 8)
		{
			Vector3 pos = new Vector3(336.84f,1.7f,711.39f);
			GameObject.Find("police_bus").transform.position = pos;
			GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0,0,0);
			
			GameObject.Find("intermediate").transform.localPosition = new Vector3(542.1f,2.41f,411.2f);
			// -180 degrees about Y gives the same heading as the 180 that level 3 uses.
			GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0,-180,0);
			
			car.GetComponent<CollisionScript>().anim.transform.position = new Vector3(577f,1.46f,437f);
			car.GetComponent<CollisionScript>().anim.transform.rotation = Quaternion.Euler(0,270,0);
		}

		// Prepares the interstitial that goto_menu later shows.
		TsAdsManager.InitializeAdmobInterstitial ();
		
	}


	void Update(){


	}

	private void resume_game() {


		// Slides the pause screen to y 10 over 1 second after a 0.5 second delay. iTween then
		// calls ColorChange on this object to make the control images opaque again.
		iTween.MoveTo(GameObject.Find("pause_screen"),iTween.Hash("y",10f,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","ColorChange","oncompletetarget",this.gameObject));

		
		iTween.MoveTo(GameObject.Find("timer"),iTween.Hash("x",-3.36f, "y",1.8f,"z",1.23f,"time",0f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"),iTween.Hash("x",4f,"y",1.8f,"z",1.23f,"time",0f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.linear));


		// Time.timeScale carries over from the pause, so it must be set back to 1 for play to
		// continue.
		Time.timeScale = 1.0f;
		
	}
	
	/// <summary>
	/// Target of the oncomplete callbacks from resume_game and start_level, called by name.
	/// </summary>
	void ColorChange(){
		Debug.Log ("color change");
		Debug.Log ("hiding canvas");

		GameObject.Find("Gas").GetComponent<Image>().color = new Color(1,1,1,1);
		GameObject.Find("Brake").GetComponent<Image>().color = new Color(1,1,1,1);
		GameObject.Find("Steering Wheel").GetComponent<Image>().color = new Color(1,1,1,1);
	
	
	}

	private void goto_menu(){

		// Time.timeScale persists across scene loads, so it is reset before leaving.
		Time.timeScale = 1.0f;
		TsAdsManager.ShowAdmobInterstitial ();
		Application.LoadLevel("menu");		
	}

	private void replay_game(){
		
		Time.timeScale = 1.0f;

		TsAdsManager.ShowUnityAd ();
		int level = PlayerPrefs.GetInt("levelConditions");
		
		// Stores the level unchanged, so the reloaded playscreen sets up the same level again in
		// Start.
		PlayerPrefs.SetInt("levelConditions",level);


		Application.LoadLevel("playscreen");			
		
	}

	/// <summary>
	/// Starts play after the task screen. It must run after Start, which froze the car and showed
	/// the screen that this method removes.
	/// </summary>
	private void start_level() {
	

		iTween.MoveTo(GameObject.Find("timer"),iTween.Hash("x",-3.36f, "y",1.8f,"z",1.23f,"time",0f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"),iTween.Hash("x",4f,"y",1.8f,"z",1.23f,"time",0f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.linear));

		Debug.Log ("Showing canvas");

		GameObject.Find("Gas").GetComponent<Image>().color = new Color(1,1,1,1);
		GameObject.Find("Brake").GetComponent<Image>().color = new Color(1,1,1,1);
		GameObject.Find("Steering Wheel").GetComponent<Image>().color = new Color(1,1,1,1);

		int level = PlayerPrefs.GetInt("levelConditions");


		if(level == 1)
		{
			// Moving the screen to local y 10 takes it out of place. Its oncomplete calls
			// ColorChange, which sets the control images to alpha 1 again, as the lines above
			// already did.
			iTween.MoveTo(GameObject.Find("level_task_screen"),iTween.Hash("x",0f,"y",10f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","ColorChange","oncompletetarget",this.gameObject));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("level_task_screen_"+level),iTween.Hash("x",0f,"y",10f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","ColorChange","oncompletetarget",this.gameObject));

		}

		// From here on physics can move the car.
		car.GetComponent<Rigidbody>().isKinematic = false;

		levelStarted=true;


		// Each level gives the tk2dcam component its own count: 60 for levels 1 and 2, 85 for
		// levels 3 and 5, 90 for levels 4 and 6, 135 for level 7 and 190 for level 8. Any other
		// value leaves count unchanged.
		if(level == 1)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 60;

		}

		if(level == 2)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 60;	
			
		}


		if(level == 3)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 85;
			
		}

		if(level == 4)
		{			
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 90;
			
		}		


		if(level == 5)
		{			
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 85;
			
		}	

		if(level == 6)
		{			
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 90;
			
		}	

		if(level == 7)
		{			
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 135;
			
		}		

		if(level == 8)
		{			
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 190;
			
		}	

	}

	private void next_level(){
		
		int level = PlayerPrefs.GetInt("levelConditions");
		print("You was playing level" + level);

		TsAdsManager.ShowChartboost ();
		// Advances the stored level by one, so after level 3 the reloaded scene's Start sets up
		// level 4.
		PlayerPrefs.SetInt("levelConditions",level+1);
		Application.LoadLevel("playscreen");	
		
	}

	private void game_finished(){
	
		// Loads the menu without touching levelConditions or Time.timeScale.
		Application.LoadLevel("menu");	
	}
}
