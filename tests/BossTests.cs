/*
 * Builds a boss scene and a lightning scene from bare game objects, then checks their behaviour by
 * running frames and timed spans through Host. Each test starts from Host.Reset, with level -1 and
 * English text. The constructor adds the sound object and a CameraMove tagged MainCamera, which
 * the show moves and shakes. BuildBoss wires a BossStartShow to its boss and to a BossCheckPlayer
 * trigger. BuildLightning and Player supply the flash objects and team members for the harm and
 * flash checks.
 */
using UnityEngine;
using Xunit;

// The boss entrance show and the lightning hazard, in small scenes built as Unity's would hold them.
public class BossTests
{
	/// <summary>
	/// The main camera's mover; the show's camera position and shake are checked on it.
	/// </summary>
	CameraMove camera;

	public BossTests()
	{
		Host.Reset();
		ZGameClass.level = -1;
		// English makes the spoken lines asserted below, such as "So you made it here.", come out
		// as written.
		ZGameClass.gameLanguage = GameLanguage.English;
		new GameObject("Sound").AddComponent<ZSound>();
		camera = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<CameraMove>();
	}

	/// <summary>
	/// The timings set here are a 1 s wait, a 2 s show and an emit 0.5 s after the wait. The
	/// timeline in PlayerEnteringStartsTheWholeShow is measured against them.
	/// </summary>
	BossCheckPlayer BuildBoss()
	{
		ShowSay say = new GameObject("ShowSay").AddComponent<ShowSay>();
		say.showLabel = new GameObject("Say").AddComponent<UILabel>();
		GameObject boss = new GameObject("Boss");
		boss.transform.position = new Vector3(5, 2, 0);
		boss.AddComponent<MeshRenderer>();
		boss.AddComponent<Animation>();
		boss.AddComponent<PlayersProperty>().bossUI = new GameObject("BossUI");
		// The boss UI starts hidden so the test can see the show turn it on.
		boss.GetComponent<PlayersProperty>().bossUI.SetActiveRecursively(false);
		boss.AddComponent<PositionMoveBoss>();
		BossStartShow show = boss.AddComponent<BossStartShow>();
		show.cameraFollowBoss = boss;
		show.startWaitTime = 1;
		show.showTime = 2;
		show.waitTimeShowEmit = 0.5f;
		show.showEmit = new GameObject("Emit").AddComponent<ParticleSystem>();
		show.isShowShake = true;
		show.startSound = "MenuBG";
		show.endSound = "button";
		show.bossShowState = BossStartShow.BossShowState.ColorToNormal;
		BossCheckPlayer check = new GameObject("Check").AddComponent<BossCheckPlayer>();
		check.bossStartShow = show;
		// One frame runs before returning, so each test begins after the scene's first update.
		Host.Frame();
		return check;
	}

	/// <summary>
	/// A bare collider whose object carries the given tag, passed to OnTriggerEnter as the entrant.
	/// </summary>
	static Collider Body(string tag)
	{
		return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
	}

	[Fact]
	public void PlayerEnteringStartsTheWholeShow()
	{
		BossCheckPlayer check = BuildBoss();
		BossStartShow show = check.bossStartShow;
		PlayersProperty boss = show.GetComponent<PlayersProperty>();
		UILabel say = ((ShowSay)Object.FindObjectOfType(typeof(ShowSay))).showLabel;
		AudioSource fx = ZSound.zSound.fxSource;
		// Before any trigger, the boss's movement is expected to be held off.
		Assert.False(show.positionBoss.enabled);

		check.gameObject.SendMessage("OnTriggerEnter", Body("Player"));
		// At 0.1 s the camera sits on the boss at (5, 2, 0), the boss UI is shown and the first
		// line is spoken.
		Host.Run(0.1f);
		Assert.Equal(new Vector3(5, 2, 0), camera.transform.position);
		Assert.True(boss.bossUI.activeInHierarchy);
		Assert.Equal("So you made it here.", say.text);

		// At 1.1 s, past the 1 s wait, the StartShow animation plays and the start sound MenuBG is
		// on the effects source. _Value is 0, the dark start that PositionMoveBoss.StartShow
		// writes, and the emit has not fired yet.
		Host.Run(1);
		Assert.True(show.positionBoss.ani.IsPlaying("StartShow"));
		Assert.Equal("Sound/MenuBG", fx.clip.name);
		Assert.Equal(0, boss.meshRender.material.GetFloat("_Value"));
		Assert.False(show.showEmit.isPlaying);

		// At 1.6 s, 0.5 s after the wait, the particles fire, the camera shakes and the end sound
		// replaces the start sound.
		Host.Run(0.5f);
		Assert.True(show.showEmit.isPlaying);
		Assert.True(camera.shakeTime > 0);
		Assert.Equal("Sound/button", fx.clip.name);

		// At 2.2 s the colour is partway back, so _Value has risen but stays under 0.5, and the
		// boss still may not move.
		Host.Run(0.6f);
		Assert.Equal("This is my land.", say.text);
		Assert.InRange(boss.meshRender.material.GetFloat("_Value"), 0.05f, 0.5f);
		Assert.False(show.positionBoss.enabled);

		// By 4.2 s the show is over: the last line is spoken, the camera is back at the origin and
		// the boss is free to move.
		Host.Run(2);
		Assert.Equal("Leave now!", say.text);
		Assert.Equal(new Vector3(0, 0, 0), camera.transform.position);
		Assert.True(show.positionBoss.enabled);
	}

	[Fact]
	public void OnlyThePlayerStartsTheShowAndOnlyOnce()
	{
		BossCheckPlayer check = BuildBoss();
		// A body tagged Enemy does not start the show.
		check.gameObject.SendMessage("OnTriggerEnter", Body("Enemy"));
		Assert.False(check.bossStartShow.isShow);

		check.gameObject.SendMessage("OnTriggerEnter", Body("Player"));
		Host.Run(0.5f);
		// A second player entry during the show must not restart it, so startShowTime keeps its
		// first value.
		float startShowTime = check.bossStartShow.startShowTime;
		check.gameObject.SendMessage("OnTriggerEnter", Body("Player"));
		Host.Run(0.5f);
		Assert.Equal(startShowTime, check.bossStartShow.startShowTime);
	}

	/// <summary>
	/// Three flash objects start with disabled colliders; havePosition holds each given player's
	/// PositionMove.
	/// </summary>
	lightning BuildLightning(params PlayersProperty[] players)
	{
		lightning light = new GameObject("Lightning").AddComponent<lightning>();
		light.showTime = 0.5f;
		light.showObject = new GameObject[3];
		for (int i = 0; i < light.showObject.Length; i++)
		{
			light.showObject[i] = new GameObject("Flash" + i);
			light.showObject[i].AddComponent<MeshRenderer>();
			light.showObject[i].AddComponent<Collider>().enabled = false;
		}
		light.havePosition = new PositionMove[players.Length];
		for (int i = 0; i < players.Length; i++)
			light.havePosition[i] = players[i].GetComponent<PositionMove>();
		return light;
	}

	/// <summary>
	/// A team member with only the collider, mover and property that the lightning tests read.
	/// </summary>
	static PlayersProperty Player(int team)
	{
		GameObject player = new GameObject("Team" + team);
		player.AddComponent<Collider>();
		player.AddComponent<PositionMove>();
		PlayersProperty property = player.AddComponent<PlayersProperty>();
		property.team = team;
		return property;
	}

	/// <summary>
	/// The cases expect 0 at level -1, the level itself at 3, and 15 rather than 30 at level 30.
	/// </summary>
	[Theory]
	[InlineData(-1, 0)]
	[InlineData(3, 3)]
	[InlineData(30, 15)]
	public void HarmGrowsWithTheLevelUpToFifteen(int level, float harm)
	{
		ZGameClass.level = level;
		lightning light = BuildLightning();
		// Harm is read after one frame, from the value of ZGameClass.level set before building.
		Host.Frame();
		Assert.Equal(harm, light.harm, 4);
	}

	[Fact]
	public void FlashesComeEveryOneAndAHalfToTwoSecondsWhileShown()
	{
		PlayersProperty player = Player(1);
		lightning light = BuildLightning(player);
		// While hidden, the player's mover is expected to be disabled and no flash to show.
		light.SetShow(false);
		Host.Frame();
		Assert.False(player.positionMove.enabled);
		Assert.All(light.lightShow, show => Assert.False(show.isShow));

		// Showing again re-enables the mover at once, before any frame runs.
		light.SetShow(true);
		Assert.True(player.positionMove.enabled);
		int flashes = 0;
		bool wasShown = false;
		// Over 500 frames, flashes are counted on rising edges, so a flash that lasts several
		// frames counts once.
		for (int frame = 0; frame < 500; frame++)
		{
			Host.Frame();
			bool shown = false;
			foreach (LightShow show in light.lightShow)
			{
				shown |= show.isShow;
				// On every frame, each flash's collider is on exactly while it shows, and its
				// material's _Value equals its showIndext.
				Assert.Equal(show.isShow, show.collider.enabled);
				Assert.Equal(show.showIndext, show.showMaterial.GetFloat("_Value"));
			}
			if (shown && !wasShown)
				flashes++;
			wasShown = shown;
		}
		Assert.InRange(flashes, 6, 7);
	}

	[Fact]
	public void AFlashHarmsOnlyPlayersOfAnotherTeam()
	{
		// Level 3 gives harm 3, so team 1 drops from 100 to 97 life and gets a lightTime of 1,
		// while team 0 keeps 100 and 0.
		ZGameClass.level = 3;
		PlayersProperty enemy = Player(1);
		PlayersProperty friend = Player(0);
		lightning light = BuildLightning();
		Host.Frame();
		light.lightShow[0].gameObject.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
		light.lightShow[0].gameObject.SendMessage("OnTriggerEnter", friend.GetComponent<Collider>());
		Assert.Equal(97, enemy.life, 4);
		Assert.Equal(1, enemy.positionMove.lightTime);
		Assert.Equal(100, friend.life);
		Assert.Equal(0, friend.positionMove.lightTime);
	}
}
