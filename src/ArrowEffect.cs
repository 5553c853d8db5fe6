using UnityEngine;

/// <summary>
/// Loops the x scale toward .98 and back at a constant speed for as long as the object exists.
/// </summary>
public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		iTween.ScaleTo (gameObject, iTween.Hash ("x", .98, "loopType", iTween.LoopType.pingPong, "speed", .1f, "easeType", iTween.EaseType.linear));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
