/*
 * Plays the menu and playscreen scenes through Game and checks where the play and CollisionScript
 * scripts move the HUD, screens, bus and checkpoint, what they unlock in saved data, and how the
 * looping effects and kept objects behave. Each test starts with Game.Load, which sets "Level"
 * (highest unlocked) and "levelConditions" (level played), builds the scene and runs one frame.
 * Time then passes through Engine.Wait at 60 frames a second, so each wait is chosen to land just
 * after a tween or coroutine ends. The tests share static state, which is why Game.cs turns off
 * parallel runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// For each level: the bus, checkpoint ("intermediate") and cutscene x after the first frame,
	/// and whether the arrow shows; only levels 4 and 7 show it.
	/// </summary>
	[Theory]
	[InlineData(1, 645f, 512.54f, 0f, false)]
	[InlineData(2, 515.2f, 336.8f, 334.029f, false)]
	[InlineData(3, 336.84f, 766.84f, 759.44f, false)]
	[InlineData(4, 766.31f, 163.1f, 152.83f, true)]
	[InlineData(5, 158.27f, 582.91f, 582.3f, false)]
	[InlineData(6, 278.9f, 542.1f, 577f, false)]
	[InlineData(7, 541.71f, 163.1f, 152.83f, true)]
	[InlineData(8, 336.84f, 542.1f, 577f, false)]
	public void LevelIsSetUpWhenPlayscreenLoads(int level, float busX, float checkpointX, float cutsceneX, bool arrow)
	{
		string printed = Game.Load("playscreen", level);

		Assert.Contains("You are playing level No" + level, printed);
		// Loading the playscreen must print some interstitial line, either loaded or shown.
		Assert.Contains("AdMob interstitial", printed);
		Assert.Equal(4f, Game.At("timer").y);
		Assert.Equal(4f, Game.At("pause_button").y);
		Assert.Equal(0f, Game.Controls());
		Assert.True(Game.Kinematic);
		// Exactly one hurdle group stays active, the one numbered by the level.
		Assert.Equal(new[] { "hurdles_" + level }, Engine.objects.Where(o => o.name.StartsWith("hurdles_") && o.activeSelf).Select(o => o.name));
		Assert.Equal(busX, Game.At("police_bus").x, 3);
		Assert.Equal(checkpointX, Game.At("intermediate").x, 3);
		Assert.Equal(cutsceneX, Game.Collision.anim.transform.position.x, 3);
		Assert.Equal(arrow, GameObject.Find("timer").GetComponent<play>().arrow.activeSelf);

		string taskScreen = level == 1 ? "level_task_screen" : "level_task_screen_" + level;
		// 1.6 s is 96 frames, by which time the level's task screen has come down from y 10 to 0.
		Engine.Wait(1.6f);
		Assert.Equal(0f, Game.At(taskScreen).y);
	}

	[Theory]
	[InlineData(1, 60)]
	[InlineData(2, 60)]
	[InlineData(3, 85)]
	[InlineData(4, 90)]
	[InlineData(5, 85)]
	[InlineData(6, 90)]
	[InlineData(7, 135)]
	[InlineData(8, 190)]
	public void StartLevelShowsTheHudAndSetsTheCount(int level, int count)
	{
		Game.Load("playscreen", level);
		Game.Send("timer", "start_level");

		// Compared as strings, which round to three decimals, so small float error left by the
		// moves does not fail the test.
		Assert.Equal(new Vector3(-3.36f, 1.8f, 1.23f).ToString(), Game.At("timer").ToString());
		Assert.Equal(new Vector3(4f, 1.8f, 1.23f).ToString(), Game.At("pause_button").ToString());
		Assert.Equal(1f, Game.Controls());
		Assert.False(Game.Kinematic);
		Assert.True(GameObject.Find("timer").GetComponent<play>().levelStarted);
		Assert.Equal(count, GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count);

		// 1.1 s after start_level the task screen is back at y 10 and something has printed "color
		// change".
		string printed = Game.Output(() => Engine.Wait(1.1f));
		Assert.Equal(10f, Game.At(level == 1 ? "level_task_screen" : "level_task_screen_" + level).y);
		Assert.Contains("color change", printed);
	}

	[Fact]
	public void ResumeSlidesThePauseScreenOutThenShowsTheControls()
	{
		Game.Load("playscreen", 2);
		GameObject.Find("pause_screen").transform.position = new Vector3(0f, 0f, 0f);
		// A time scale of 0 stands for a paused game; resume_game must set it back to 1, or
		// Engine.Frame would give a deltaTime of 0 and nothing would move.
		Time.timeScale = 0f;

		Game.Send("timer", "resume_game");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(-3.36f, Game.At("timer").x, 3);
		Assert.Equal(4f, Game.At("pause_button").x, 3);
		// After 1 s the controls are still hidden; only after 1.6 s in all are they shown and the
		// pause screen back at y 10.
		Engine.Wait(1f);
		Assert.Equal(0f, Game.Controls());

		Engine.Wait(0.6f);
		Assert.Equal(10f, Game.At("pause_screen").y);
		Assert.Equal(1f, Game.Controls());
	}

	[Fact]
	public void ButtonsLeaveTheLevelWithAnAd()
	{
		// The menu is set up first, so an AdsManager with loaded ads exists when the playscreen
		// buttons ask for ads.
		Game.Menu();
		Game.Load("playscreen", 3);
		Time.timeScale = 0f;
		string printed = Game.Send("timer", "goto_menu");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("AdMob interstitial shown", printed);
		Assert.NotNull(GameObject.Find("AdsManager"));

		Game.Load("playscreen", 3);
		Time.timeScale = 0f;
		// replay_game reloads the scene, and the extra frame runs the new scene's Start, which
		// prints the level line.
		printed = Game.Send("timer", "replay_game") + Game.Output(Engine.Frame);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("Unity ad shown", printed);
		Assert.Contains("You are playing level No3", printed);

		printed = Game.Send("timer", "next_level") + Game.Output(Engine.Frame);
		Assert.Contains("Chartboost interstitial shown", printed);
		Assert.Contains("You are playing level No4", printed);
		// next_level stores the next level number, here 3 + 1, under "levelConditions".
		Assert.Equal(4, PlayerPrefs.GetInt("levelConditions"));

		Game.Send("timer", "game_finished");
		Assert.NotNull(GameObject.Find("AdsManager"));
		// game_finished leaves the playscreen: the timer is gone but an AdsManager is still found.
		Assert.Null(GameObject.Find("timer"));
	}

	/// <summary>
	/// Levels 1 to 6 end at their first checkpoint; levels 7 and 8 are tested on their own below.
	/// </summary>
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	public void CheckpointCompletesTheLevel(int level)
	{
		// The played level equals the highest unlocked one, so reaching the checkpoint raises
		// "Level" by one.
		Game.Load("playscreen", level, level);
		Game.Send("timer", "start_level");
		Engine.Wait(1.1f);

		Game.Enter();
		Assert.True(Game.Kinematic);
		Assert.Equal(0f, Game.Controls());
		Assert.Equal(level + 1, Game.Unlocked);
		// Only levels above 1 play the cutscene at the checkpoint.
		Assert.Equal(level > 1, Game.Collision.anim.activeSelf);

		Engine.Wait(1.1f);
		// Level 1 shows the complete screen after 1.1 s; the other levels show it only once the
		// cutscene is over.
		Assert.Equal(level == 1 ? 0f : 10f, Game.At("level_complete_screen").y);
		Engine.Wait(4f);
		Assert.Equal(0f, Game.At("level_complete_screen").y);
		Assert.False(Game.Collision.anim.activeSelf);
	}

	/// <summary>
	/// "Level" rises only when the played level equals the highest unlocked: level 3 with 3
	/// unlocked gives 4, while 5 or 2 unlocked stay as they are.
	/// </summary>
	[Theory]
	[InlineData(3, 3, 4)]
	[InlineData(3, 5, 5)]
	[InlineData(3, 2, 2)]
	[InlineData(1, 1, 2)]
	[InlineData(1, 4, 4)]
	public void CheckpointUnlocksOnlyFromTheHighestUnlockedLevel(int level, int unlocked, int after)
	{
		Game.Load("playscreen", level, unlocked);
		Game.Enter();
		Assert.Equal(after, Game.Unlocked);
	}

	[Fact]
	public void LevelSevenStopsOnceThenCompletes()
	{
		Game.Load("playscreen", 7, 7);
		Game.Send("timer", "start_level");
		// Level 7's first checkpoint moves the checkpoint to x 336.8, hides the arrow, stops the
		// bus and plays the cutscene, and unlocks nothing yet.
		Game.Enter();
		Assert.Equal(336.8f, Game.At("intermediate").x, 3);
		Assert.False(GameObject.Find("timer").GetComponent<play>().arrow.activeSelf);
		Assert.True(Game.Kinematic);
		Assert.True(Game.Collision.anim.activeSelf);

		Game.Enter();
		Engine.Wait(4.1f);
		Assert.Equal(7, Game.Unlocked);
		Assert.Equal(10f, Game.At("level_complete_screen").y);
		Assert.Equal(1f, Game.Controls());
		Assert.False(Game.Kinematic);
		Assert.False(Game.Collision.anim.activeSelf);

		// The second checkpoint completes the level without a cutscene and unlocks level 8.
		Game.Enter();
		Assert.False(Game.Collision.anim.activeSelf);
		Engine.Wait(1.1f);
		Assert.Equal(8, Game.Unlocked);
		Assert.Equal(0f, Game.At("level_complete_screen").y);
	}

	[Fact]
	public void LevelEightStopsTwiceThenCompletesTheGame()
	{
		Game.Load("playscreen", 8, 8);
		Game.Send("timer", "start_level");
		GameObject arrow = GameObject.Find("timer").GetComponent<play>().arrow;

		// Level 8 moves its checkpoint twice, to x 163.1 with the arrow shown and then to x 766.84
		// with it hidden; the third entry completes the game.
		Game.Enter();
		Assert.Equal(163.1f, Game.At("intermediate").x, 3);
		Assert.Equal(152.83f, Game.Collision.anim.transform.position.x, 3);
		Assert.True(arrow.activeSelf);
		Engine.Wait(4.1f);
		Assert.False(Game.Kinematic);

		Game.Enter();
		Assert.Equal(766.84f, Game.At("intermediate").x, 3);
		Assert.Equal(759.44f, Game.Collision.anim.transform.position.x, 3);
		Assert.False(arrow.activeSelf);
		Assert.True(Game.Kinematic);
		Engine.Wait(4.1f);
		Assert.Equal(10f, Game.At("game_complete_screen").y);

		Game.Enter();
		Assert.True(Game.Collision.level_completed);
		Engine.Wait(5.1f);
		// Level 8 is the last one, so "Level" stays at 8; the game complete screen comes down and
		// the level complete screen stays at y 10.
		Assert.Equal(8, Game.Unlocked);
		Assert.Equal(0f, Game.At("game_complete_screen").y);
		Assert.Equal(10f, Game.At("level_complete_screen").y);
	}

	[Fact]
	public void PrisonerWalksOffThenTheLevelCompletes()
	{
		Game.Load("playscreen", 3);
		// Setting the flag directly, with no checkpoint, starts the prisoner sequence: from the
		// next frame three of the prisoners are no longer found.
		Game.Collision.isAnim3started = true;
		Engine.Frame();
		Assert.Null(GameObject.Find("Prison2"));
		Assert.Null(GameObject.Find("Prison3"));
		Assert.Null(GameObject.Find("Prison4"));
		Engine.Wait(1.5f);
		// After 1.5 s the remaining prisoner has moved along z into this range; 1.6 s later it is
		// gone and the level completes.
		Assert.InRange(Game.At("Prison").z, -160.62f, -155f);

		Engine.Wait(1.6f);
		Assert.Null(GameObject.Find("Prison"));
		Assert.Equal(10f, Game.At("level_complete_screen").y);
		Engine.Wait(2f);
		Assert.Equal(0f, Game.At("level_complete_screen").y);
	}

	[Fact]
	public void CrashEndsTheGame()
	{
		Game.Load("playscreen", 2, 2);
		Game.Send("timer", "start_level");
		Engine.Wait(1.1f);

		// A crash into a traffic car prints "gameover", hides the HUD and controls and stops the
		// bus; the game over screen is down 1.1 s later.
		Assert.Contains("gameover", Game.Hit("traffic_car"));
		Assert.Equal(4f, Game.At("timer").y);
		Assert.Equal(0f, Game.Controls());
		Assert.True(Game.Kinematic);
		Engine.Wait(1.1f);
		Assert.Equal(0f, Game.At("game_over_screen_1").y);
	}

	/// <summary>
	/// Whichever of crash and checkpoint comes first wins. Hitting a prisoner does not end the
	/// game; after a crash a checkpoint unlocks nothing, and after a checkpoint a crash shows no
	/// game over screen.
	/// </summary>
	[Fact]
	public void CrashAndCheckpointExcludeEachOther()
	{
		Game.Load("playscreen", 1, 1);
		Game.Hit("Prison");
		Assert.False(Game.Collision.game_over);
		Game.Hit("obstacle");
		Game.Enter();
		Engine.Wait(1.1f);
		Assert.Equal(1, Game.Unlocked);
		Assert.Equal(10f, Game.At("level_complete_screen").y);

		Game.Load("playscreen", 1, 1);
		Game.Enter();
		Game.Hit("obstacle");
		Engine.Wait(1.1f);
		Assert.False(Game.Collision.game_over);
		Assert.Equal(10f, Game.At("game_over_screen_1").y);
	}

	[Fact]
	public void EffectsLoopForever()
	{
		Game.Load("menu");
		Game.Load("playscreen", 4);
		GameObject arrow = GameObject.Find("arrow");
		GameObject sprite = GameObject.Find("blinking_sprite");
		List<float> scales = new List<float>();
		List<float> alphas = new List<float>();
		// 300 frames are 5 s of game time, enough for several loops of each effect.
		for (int frame = 0; frame < 300; frame++) {
			Engine.Frame();
			scales.Add(arrow.transform.localScale.x);
			alphas.Add(sprite.GetComponent<tk2dSprite>().color.a);
		}
		// The arrow's x scale swings down to 0.98 and back up to 1.
		Assert.Equal(0.98f, scales.Min(), 3);
		Assert.Equal(1f, scales.Skip(scales.IndexOf(scales.Min())).Max(), 3);
		// The sprite's alpha must change between consecutive frames at least four times.
		Assert.True(alphas.Zip(alphas.Skip(1), (a, b) => a != b).Count(changed => changed) >= 4);

		Game.Load("menu");
		Transform button = GameObject.Find("play_button").transform;
		List<float> angles = new List<float> { button.rotation.eulerAngles.z };
		for (int frame = 0; frame < 60; frame++) {
			Engine.Frame();
			angles.Add(button.rotation.eulerAngles.z);
		}
		Assert.Equal(5f, angles.Max(), 1);
		Assert.Equal(-5f, angles.Min(), 1);
		Assert.True(angles.Last() > -5f);
	}

	[Fact]
	public void FirstMusicObjectSurvivesSceneLoads()
	{
		Game.Load("menu");
		GameObject music = GameObject.Find("BgSound");
		Game.Load("playscreen");
		// The playscreen builds its own BgSound, yet only the menu's object remains, and it is the
		// one BgSoundController.Instance points to.
		Assert.Same(music, Engine.objects.Single(o => o.name == "BgSound"));
		Assert.Same(music.GetComponent<BgSoundController>(), BgSoundController.Instance);
	}

	[Fact]
	public void TrafficLightsKeepTheirDefaultTimes()
	{
		Game.Load("playscreen");
		TSTrafficLightGroupManager lights = GameObject.Find("traffic_lights").GetComponent<TSTrafficLightGroupManager>();
		// The Inspector defaults are 25 s for green and 5 s for yellow, since Scenes leaves both
		// unset.
		Assert.Equal(25f, lights.greenLightTime);
		Assert.Equal(5f, lights.yellowLightTime);
	}
}
