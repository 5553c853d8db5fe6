// The two scenes, built in code with just the objects that the scripts look up or are given, as
// their Inspector would hold them. The example and the tests both load them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.Register("menu", Menu);
		Engine.Register("playscreen", Playscreen);
	}

	/// <summary>The bus drives into the trigger, as the physics engine would report it.</summary>
	public static void Enter(GameObject trigger)
	{
		GameObject.Find("police_bus").SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());
	}

	/// <summary>The bus crashes into the object, as the physics engine would report it.</summary>
	public static void Hit(GameObject obstacle)
	{
		GameObject.Find("police_bus").SendMessage("OnCollisionEnter", new Collision(obstacle));
	}

	static GameObject Make(string name, float y = 0f)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(0f, y, 0f);
		return made;
	}

	static void Menu()
	{
		TsAdsManager ads = Make("AdsManager").AddComponent<TsAdsManager>();
		ads.PSBannerID = "example-banner-id";
		ads.PSInterstitialID = "example-interstitial-id";
		ads.PSUnityID = "example-unity-id";
		ads.GooglePackage = "com.example.policebus";
		ads.BannerPosition = AMPosition.Bottom;
		ads.GameAccount = AccountName.JalvaNex;
		Make("GameManager").AddComponent<GameManager>();
		Make("BgSound").AddComponent<BgSoundController>();
		Make("play_button").AddComponent<ButtonEffect>();
	}

	static void Playscreen()
	{
		GameObject bus = Make("police_bus");
		bus.tag = "Player";
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<Collider>();
		CollisionScript collision = bus.AddComponent<CollisionScript>();
		collision.car = bus;
		collision.anim = Make("cutscene");
		Make("intermediate").AddComponent<Collider>();

		play timer = Make("timer").AddComponent<play>();
		timer.car = bus;
		timer.arrow = Make("arrow");
		timer.arrow.AddComponent<ArrowEffect>();
		for (int i = 0; i < 8; i++) {
			timer.levels_hurdles[i] = Make("hurdles_" + (i + 1));
		}
		Make("pause_button");
		Make("Gas").AddComponent<Image>();
		Make("Brake").AddComponent<Image>();
		Make("Steering Wheel").AddComponent<Image>();

		Make("level_task_screen", 10f);
		for (int level = 2; level <= 8; level++) {
			Make("level_task_screen_" + level, 10f);
		}
		foreach (string screen in new[] { "pause_screen", "level_complete_screen", "game_complete_screen", "game_over_screen_1" }) {
			Make(screen, 10f);
		}
		Make("tk2dCamera").AddComponent<tk2dcam>();
		foreach (string prisoner in new[] { "Prison", "Prison2", "Prison3", "Prison4" }) {
			Make(prisoner);
		}
		Make("obstacle").tag = "gameover";
		Make("traffic_car").tag = "TrafficCar";
		Make("traffic_lights").AddComponent<TSTrafficLightGroupManager>();
		GameObject blinking = Make("blinking_sprite");
		blinking.AddComponent<tk2dSprite>();
		blinking.AddComponent<BlinkEffect>();
		Make("BgSound").AddComponent<BgSoundController>();
	}
}
