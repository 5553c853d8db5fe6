using UnityEngine;

/// <summary>
/// While the exit dialog is open, TsAdsManager leaves the store links alone.
/// </summary>
public class GameManager : MonoBehaviour {

	static GameManager instance = null;
	public static GameManager Instance{
		get{return instance;}
	}

	public bool b_ExitDialogEnable;

	void Awake () {
		instance = this;
	}
}
