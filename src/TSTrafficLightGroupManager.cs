/*
 * Holds two public duration settings for a traffic light group.
 */
using UnityEngine;

public class TSTrafficLightGroupManager : MonoBehaviour {

	public float greenLightTime = 25;
	public float yellowLightTime = 5;

}
