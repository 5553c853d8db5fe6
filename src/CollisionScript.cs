/*
 * Handles a bus level's finish, its checkpoints and its crashes. Entering a trigger named
 * "intermediate" runs the branch for the level stored in PlayerPrefs "levelConditions"; that
 * branch freezes the bus, may unlock the next level in "Level", hides the driving controls, and
 * then either shows the level-complete screen or starts a timed scene. Update plays each scene for
 * about four seconds, using the t, t2 and t3 counters and the isAnim flags, and mid-level scenes
 * move int_count to the next checkpoint stage. Obstacle hits in OnCollisionEnter end the game, and
 * game_over, collided and level_completed keep these paths from overlapping.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	/// <summary>
	/// The bus; making its Rigidbody kinematic freezes it during scenes and after a finish or a
	/// crash.
	/// </summary>
	public GameObject car;
	/// <summary>
	/// Scene object that is active only while a timed phase plays; Start hides it, and each phase
	/// hides it again when it ends.
	/// </summary>
	public GameObject anim;
    /// <summary>
    /// Seconds elapsed in the phase gated by isAnimStarted; t2 and t3 do the same for
    /// isAnim2started and isAnim3started, and each is reset to zero when its phase ends.
    /// </summary>
    public float t;
	public float t2;
	public float t3;
	public float t4;
	public float t5;
	public float t6;
	public float t7;
	public float t8;
	public float t9;
	public float t10;
	public float t11; 
	/// <summary>
	/// Runs the final scene phase in Update, which ends on the level-complete or game-complete
	/// screen.
	/// </summary>
	public bool isAnimStarted;
	/// <summary>
	/// Runs a mid-level checkpoint scene; int_count is incremented when it ends.
	/// </summary>
	public bool isAnim2started;
	/// <summary>
	/// Runs the prisoner scene phase, which moves the Prison object, hides it, and then shows the
	/// complete screen.
	/// </summary>
	public bool isAnim3started;
	public bool isAnim4started;
	public bool isAnim5started;
	public bool isAnim6started;
	public bool isAnim7started;
	public bool isAnim8started;
	public bool isAnim9started;
	public bool isAnim10started;
	public bool isAnim11started;
	public bool first;
	public bool second;
	public bool third;
    /// <summary>
    /// Set by a crash; it blocks every trigger branch and keeps the controls hidden when a
    /// mid-level scene ends.
    /// </summary>
    public bool game_over;
	/// <summary>
	/// Set once a level's final trigger has been handled, so entering the trigger again does
	/// nothing.
	/// </summary>
	public bool collided;
	public bool intermediate_collided;
	/// <summary>
	/// Once true, obstacle collisions no longer cause a game over.
	/// </summary>
	public bool level_completed;
	/// <summary>
	/// Number of mid-level checkpoints passed; level 7 needs one and level 8 needs two before the
	/// final trigger finishes the level.
	/// </summary>
	public int int_count;
	/// <summary>
	/// Guards the one-time hiding of Prison in the prisoner phase; every phase resets it when it
	/// ends.
	/// </summary>
	public bool climbed;

    // Use this for initialization
    void Start () {
	
		t = 0f;
		t2 = 0f;
		t3 = 0f;
		t4 = 0f;
		t5 = 0f;
		t6 = 0f;
		t7 = 0f;
		t8 = 0f;
		t9 = 0f;
		t10 = 0f;
		t11 = 0f;
		anim.SetActive (false);
		isAnimStarted = false;
		isAnim2started = false;
		isAnim3started = false;
		isAnim4started = false;
		collided = false;
		intermediate_collided = false;
		int_count = 0;
		climbed = false;
        game_over = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		// Read on every trigger entry, so the chosen branch matches the level being played now.
		int currentLvl = PlayerPrefs.GetInt ("levelConditions");
		print ("Trigger entered");
		print("level playing is " + currentLvl);
		// Each branch tests the same name and flags plus one level number, so at most one branch
		// matches an entry, and none runs after a finish or a crash.
		if (other.transform.name == "intermediate" && currentLvl == 1 && !collided && !game_over) 
		{
			print ("level 1 collision occured");
			car.GetComponent<Rigidbody> ().isKinematic = true;
            int maxLvl = PlayerPrefs.GetInt ("Level");
            // Unlocks the next level only when this is the highest unlocked level and it is below
            // 8. For example, with Level 3 while playing level 3, Level becomes 4; replaying level
            // 2 leaves it at 3.
            if (maxLvl == PlayerPrefs.GetInt ("levelConditions") && maxLvl < 8 && currentLvl == 1) {
                maxLvl += 1;
                PlayerPrefs.SetInt ("Level", maxLvl);
                print ("level updated to " + maxLvl);

            }
            level_completed = true;
            print ("hiding canvas");
			// The controls are hidden by setting their image alpha to zero rather than
			// deactivating them, so GameObject.Find can still locate them later to show them
			// again.
			GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
			GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
			GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);

            // Level 1 finishes without a scene: the complete screen slides to y 0 over half a
            // second, after a half-second delay.
            iTween.MoveTo (GameObject.Find ("level_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
            collided = true;
		}
		if (other.transform.name == "intermediate" && currentLvl == 2 && !collided && !game_over) 
		{

            print ("level 2 collision occured");
            
            car.GetComponent<Rigidbody>().isKinematic = true;
            int maxLvl = PlayerPrefs.GetInt("Level");
            if (maxLvl == PlayerPrefs.GetInt("levelConditions") && maxLvl < 8 && currentLvl == 2)
            {
                maxLvl += 1;
                PlayerPrefs.SetInt("Level", maxLvl);
                print("level updated to " + maxLvl);

            }
            level_completed = true;
            print("hiding canvas");
            GameObject.Find("Gas").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("Brake").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("Steering Wheel").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            // Level 2 moves the police bus and the trigger to fixed world positions before its
            // final scene plays.
            Vector3 pos = new Vector3(515.2f, 1.6f, 538.76f);
            GameObject.Find("police_bus").transform.position = pos;
            GameObject.Find("police_bus").transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            GameObject.Find("intermediate").transform.localPosition = new Vector3(512.54f, 2.41f, 534.46f);
            GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            // Update shows the complete screen when this phase ends, about four seconds later.
            isAnimStarted = true;
			anim.SetActive (true);
			collided = true;
		}
		if (other.transform.name == "intermediate" && currentLvl == 3 && !collided && !game_over) 
		{
			Debug.Log("Level 3 final collision occured");
			car.GetComponent<Rigidbody> ().isKinematic = true;
            int maxLvl = PlayerPrefs.GetInt ("Level");
            if (maxLvl == PlayerPrefs.GetInt ("levelConditions") && maxLvl < 8 && currentLvl == 3) {
                maxLvl += 1;
                PlayerPrefs.SetInt ("Level", maxLvl);
                print ("level updated to " + maxLvl);

            }
            level_completed = true;
            print ("hiding canvas");
			GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
			GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
			GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);

            isAnimStarted = true;
			anim.SetActive (true);
			collided = true;
		}
		if (other.transform.name == "intermediate" && currentLvl == 4 && !collided && !game_over) 
		{

            print ("level 4 collision occured");
            
            car.GetComponent<Rigidbody>().isKinematic = true;

            int maxLvl = PlayerPrefs.GetInt("Level");
            if (maxLvl == PlayerPrefs.GetInt("levelConditions") && maxLvl < 8 && currentLvl == 4)
            {
                maxLvl += 1;
                PlayerPrefs.SetInt("Level", maxLvl);
                print("level updated to " + maxLvl);

            }
            level_completed = true;
            print("hiding canvas");
            GameObject.Find("Gas").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("Brake").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("Steering Wheel").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            isAnimStarted = true;
			anim.SetActive (true);
			collided = true;
		}
		if (other.transform.name == "intermediate" && currentLvl == 5 && !collided && !game_over) 
		{
			car.GetComponent<Rigidbody> ().isKinematic = true;
            int maxLvl = PlayerPrefs.GetInt ("Level");
            if (maxLvl == PlayerPrefs.GetInt ("levelConditions") && maxLvl < 8 && currentLvl == 5) {
                maxLvl += 1;
                PlayerPrefs.SetInt ("Level", maxLvl);
                print ("level updated to " + maxLvl);

            }
            level_completed = true;
            print ("hiding canvas");
			GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
			GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
			GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);

            isAnimStarted = true;
			anim.SetActive (true);
			collided = true;
		}
		if (other.transform.name == "intermediate" && currentLvl == 6 && !collided && !game_over) 
		{

            print ("level 6 collision occured");
            
            car.GetComponent<Rigidbody>().isKinematic = true;

            int maxLvl = PlayerPrefs.GetInt("Level");
            if (maxLvl == PlayerPrefs.GetInt("levelConditions") && maxLvl < 8 && currentLvl == 6)
            {
                maxLvl += 1;
                PlayerPrefs.SetInt("Level", maxLvl);
                print("level updated to " + maxLvl);

            }
            level_completed = true;
            print("hiding canvas");
            GameObject.Find("Gas").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("Brake").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("Steering Wheel").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
            isAnimStarted = true;
			anim.SetActive (true);
			collided = true;
		}
		if (other.transform.name == "intermediate" && currentLvl == 7 && !collided && !game_over) 
		{

            print ("level 7 collision occured");
            // Level 7 has one checkpoint. The first entry, at int_count 0, plays a mid-level scene
            // and moves the trigger; the next entry, at int_count 1, finishes the level.
            if (int_count == 1)
            {
                car.GetComponent<Rigidbody> ().isKinematic = true;
                int maxLvl = PlayerPrefs.GetInt ("Level");
                if (maxLvl == PlayerPrefs.GetInt ("levelConditions") && maxLvl < 8 && currentLvl == 7) {
                    maxLvl += 1;
                    PlayerPrefs.SetInt ("Level", maxLvl);
                    print ("level updated to " + maxLvl);

                }
                level_completed = true;
                print ("hiding canvas");
                GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
                GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
                GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
                iTween.MoveTo (GameObject.Find ("level_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
                collided = true;
            }
            // int_count rises only when Update ends this scene, and the bus stays frozen until
            // then, so the moved trigger is next reached with int_count at 1.
            if (int_count == 0)
            {
                
                print("level 7 first collision");
                // Moving the trigger turns it into the next target, and the bus re-enters it at
                // the new place.
                GameObject.Find("intermediate").transform.localPosition = new Vector3(336.8f, 2.41f, 716.5f);
                GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                // Hides the arrow held by the play component on the timer object.
                GameObject.Find("timer").GetComponent<play>().arrow.SetActive(false);
                car.GetComponent<Rigidbody>().isKinematic = true;
                isAnim2started = true;
                anim.SetActive(true);
            }

			
		}
		if (other.transform.name == "intermediate" && currentLvl == 8 && !collided && !game_over) 
		{

            print ("level 8 collision occured");
			// Level 8 has two checkpoints. At int_count 0 and at int_count 1, the trigger and the
			// scene object move to the next location and a mid-level scene plays; at int_count 2
			// the level finishes.
			if (int_count == 2) 
			{
                car.GetComponent<Rigidbody>().isKinematic = true;
                int maxLvl = PlayerPrefs.GetInt("Level");
                if (maxLvl == PlayerPrefs.GetInt("levelConditions") && maxLvl < 8 && currentLvl == 8)
                {
                    maxLvl += 1;
                    PlayerPrefs.SetInt("Level", maxLvl);
                    print("level updated to " + maxLvl);

                }
                level_completed = true;
                print("hiding canvas");
                GameObject.Find("Gas").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
                GameObject.Find("Brake").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
                GameObject.Find("Steering Wheel").GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
                isAnimStarted = true;
                anim.SetActive(true);
                collided = true;
			}
			if (int_count == 1) 
			{
				GameObject.Find("intermediate").transform.localPosition = new Vector3(766.84f, 2.41f, 425.94f);
				GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0f, 180f, 0f);
				// The scene object is reached through the car's CollisionScript and placed beside
				// the new trigger.
				car.GetComponent<CollisionScript> ().anim.transform.position = new Vector3 (759.44f, 1.46f, 477f);
				car.GetComponent<CollisionScript> ().anim.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
				GameObject.Find("timer").GetComponent<play>().arrow.SetActive(false);
				car.GetComponent<Rigidbody>().isKinematic = true;
				isAnim2started = true;
				anim.SetActive(true);
			}
			if (int_count == 0) 
			{
				GameObject.Find("intermediate").transform.localPosition = new Vector3(163.1f, 2.41f, 453.2f);
				GameObject.Find("intermediate").transform.rotation = Quaternion.Euler(0f, 90f, 0f);
				car.GetComponent<CollisionScript> ().anim.transform.position = new Vector3 (152.83f, 1.46f, 460.48f);
				car.GetComponent<CollisionScript> ().anim.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
				// The first stage turns the timer's arrow on, and the second stage turns it off.
				GameObject.Find("timer").GetComponent<play>().arrow.SetActive(true);
				car.GetComponent<Rigidbody>().isKinematic = true;
				isAnim2started = true;
				anim.SetActive(true);
			}


		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (isAnimStarted) 
		{

			
			// t is exactly zero only on a phase's first frame, because it is reset to 0 and the
			// first positive deltaTime moves it above zero.
			if (t == 0f) 
			{
				print ("hiding canvas");
				GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
				GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
				GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);

			}	
			t += Time.deltaTime;
			// At a steady 60 frames per second, t passes 4 after roughly 240 frames.
			if(t >4f){
			
				anim.SetActive (false);
				t = 0f;
				isAnimStarted = false;
				climbed = false;
				int level = PlayerPrefs.GetInt ("levelConditions");

				// Level 8 shows the game-complete screen instead of the level-complete one.
				if (level == 8) {
					iTween.MoveTo (GameObject.Find ("game_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
				} else {
					iTween.MoveTo (GameObject.Find ("level_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
				}
			}
		}
		// Mid-level scene: when it ends, int_count moves to the next checkpoint stage and, unless
		// the bus crashed, the controls come back and physics is re-enabled.
		if (isAnim2started) 
		{
			// The controls are hidden here because the trigger branches that start this scene only
			// freeze the bus.
			if (t2 == 0f) {
				print ("hiding canvas");
				GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
				GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
				GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);

			}
			t2 += Time.deltaTime;
			if (t2 > 4f) {

				anim.SetActive (false);
				t2 = 0f;
				isAnim2started = false;
				climbed = false;
				// This increment moves a level 7 or level 8 trigger branch on to its next stage.
				int_count++;
				// A crash during the scene keeps the bus frozen and the controls hidden.
				if (!game_over) {
					print ("showing canvas");

					GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,1f);
					GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,1f);
					GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,1f);
					// Turning off kinematic gives physics back to the bus so it can drive again.
					car.GetComponent<Rigidbody> ().isKinematic = false;
				}
			}	
		}

		// On its first frame, this phase hides the controls and Prison2 to Prison4, places Prison
		// at a fixed local position and tweens it along local z over three seconds.
		if (isAnim3started) 
		{
			if (t3 == 0f) 
			{
				print ("hiding canvas");
				GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
				GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
				GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);

				print ("moving character");

				GameObject.Find ("Prison3").SetActive (false);
				GameObject.Find ("Prison4").SetActive (false);
				GameObject.Find ("Prison2").SetActive (false);
				GameObject.Find ("Prison").transform.localPosition = new Vector3 (341.03f, -11.54f, -154.83f);
				GameObject.Find ("Prison").transform.rotation = Quaternion.Euler (0f, -180f, 0f);
				iTween.MoveTo (GameObject.Find ("Prison"), iTween.Hash ("z", -160.62f, "time", 3f, "islocal", true, "delay", 0f, "easetype", iTween.EaseType.linear));



			}	
			t3 += Time.deltaTime;
			if (t3 > 3f && !climbed) 
			{

				// Runs once, when the three-second tween is done; climbed prevents a second
				// GameObject.Find, which returns null once Prison is inactive.
				GameObject.Find ("Prison").SetActive (false);
				climbed = true;
				print ("hide prisoner");
			}
			// After the prisoner is hidden, the last second ends the phase the same way the final
			// phase does, choosing the screen by level.
			if (t3 > 4f) {

				anim.SetActive (false);
				t3 = 0f;
				isAnim3started = false;
				climbed = false;
				int level = PlayerPrefs.GetInt ("levelConditions");

				if (level == 8) {
					iTween.MoveTo (GameObject.Find ("game_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
				} else {
					iTween.MoveTo (GameObject.Find ("level_complete_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
				}
			}	
		}
	}

    private void OnCollisionEnter(Collision c)
    {
        // After a level finish, the bus can touch obstacles without ending the game.
        if (!level_completed) {
            if (c.gameObject.tag == "gameover" || c.gameObject.tag == "TrafficCar") {

                Debug.Log("gameover");

                // A time of 0 moves the timer and the pause button straight to y 4 with no visible
                // tween.
                iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 4f, "time", 0f, "delay", 0f, "easetype", iTween.EaseType.linear));

                print ("hiding canvas");
                GameObject.Find ("Gas").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
                GameObject.Find ("Brake").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);
                GameObject.Find ("Steering Wheel").GetComponent<UnityEngine.UI.Image> ().color = new Color(1f,1f,1f,0f);

                iTween.MoveTo (GameObject.Find ("game_over_screen_1"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
                // Freezing the bus and setting game_over together block later trigger branches and
                // the control restore at the end of a mid-level scene.
                car.GetComponent<Rigidbody> ().isKinematic = true;
                game_over = true;

            }
        }
    }
}
