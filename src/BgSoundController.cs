/*
 * Keeps a single persistent instance across scene loads: a later copy destroys its own GameObject
 * in Awake, so the first one survives.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {

	static BgSoundController instance = null;
	public static BgSoundController Instance{
		get{return instance;}
	}

	void Awake () {
		if (instance != null && instance != this) {
			GameObject.Destroy (gameObject);
		} else {
			instance = this;
			GameObject.DontDestroyOnLoad (gameObject);
		}		
	}	
}
