// Loads the example's scenes and plays them as the example does: saved data set, scene loaded,
// one frame, then messages, triggers and collisions delivered to the scripts.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static string Load(string scene, int level = 1, int unlocked = 1, Action inspector = null)
	{
		Scenes.Register();
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("Level", unlocked);
		PlayerPrefs.SetInt("levelConditions", level);
		return Output(() => {
			Application.LoadLevel(scene);
			inspector?.Invoke();
			Engine.Frame();
		});
	}

	/// <summary>Loads the menu as if for the first time, so that TsAdsManager.Start sets the ads up.</summary>
	public static string Menu(Action<TsAdsManager> inspector = null)
	{
		TsAdsManager.FirstTimeFlag = false;
		return Load("menu", inspector: () => inspector?.Invoke(GameObject.Find("AdsManager").GetComponent<TsAdsManager>()));
	}

	public static string Send(string name, string method)
	{
		return Output(() => GameObject.Find(name).SendMessage(method));
	}

	public static string Enter()
	{
		return Output(() => Scenes.Enter(GameObject.Find("intermediate")));
	}

	public static string Hit(string name)
	{
		return Output(() => Scenes.Hit(GameObject.Find(name)));
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return written.ToString();
	}

	public static GameObject Bus { get { return GameObject.Find("police_bus"); } }
	public static CollisionScript Collision { get { return Bus.GetComponent<CollisionScript>(); } }
	public static bool Kinematic { get { return Bus.GetComponent<Rigidbody>().isKinematic; } }
	public static int Unlocked { get { return PlayerPrefs.GetInt("Level"); } }

	public static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	/// <summary>The alpha of each driving control, which must be the same for all three.</summary>
	public static float Controls()
	{
		float alpha = GameObject.Find("Gas").GetComponent<Image>().color.a;
		Assert.Equal(alpha, GameObject.Find("Brake").GetComponent<Image>().color.a);
		Assert.Equal(alpha, GameObject.Find("Steering Wheel").GetComponent<Image>().color.a);
		return alpha;
	}
}
