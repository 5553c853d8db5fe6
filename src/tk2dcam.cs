using UnityEngine;

/// <summary>
/// The camera's per-level count, which play.start_level sets when the level starts.
/// </summary>
public class tk2dcam : MonoBehaviour {

	public int count;

}
