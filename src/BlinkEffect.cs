/*
 * Makes a tk2d sprite blink without end: a coroutine hides it, waits a random 0 to 1 seconds,
 * shows it, waits again, then starts itself anew.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

	float time;

	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator blinkEffect()
	{

		gameObject.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		time = Random.Range (0f, 1f);

		yield return new WaitForSeconds (time);

		gameObject.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds (time);

		StartCoroutine (blinkEffect());
	}
}
