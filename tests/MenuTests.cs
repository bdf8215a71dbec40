/*
 * Builds the menu scene with Program.BuildMenu and drives ZMenu through its buttons, key presses
 * and timed frames. The tests check panels, texts, saved preferences and the Android calls.
 * Preferences, the recorded calls, the loaded level name and ZGameClass's fields are static and
 * shared. That is why the assembly attribute below turns off parallel runs and each test starts
 * with Host.Reset and fixed ZGameClass values. Preferences set before the first frame are what the
 * menu reads when it starts.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The menu scene as the start builds it, run by the engine stand-in.
public class MenuTests
{
	ZMenu menu;

	/// <summary>
	/// Level -1 and panel 0 make the menu open on its main panel.
	/// </summary>
	public MenuTests()
	{
		Host.Reset();
		ZGameClass.level = -1;
		ZGameClass.menuShowPanel = 0;
		menu = Program.BuildMenu();
	}

	[Fact]
	public void StartShowsProgressGoldMusicTextsAndHint()
	{
		// Four of 25 level slots are unlocked, and the stored date differs from today.
		ZGameClass.SetLevelUnlock("1111".PadRight(25, '0'));
		ZGameClass.SetLastDate("yesterday");
		Host.Frame();

		Assert.Equal("100", menu.goldText.text);
		// The level strip is placed 3 of 20 steps from -325.3374 towards -4676.567, about -978.02.
		// Here 3 is the index of the last unlocked level.
		Assert.Equal(-325.3374f + (-4676.567f + 325.3374f) / 20f * 3, menu.showLevel.transform.localPosition.x, 3);
		Assert.False(menu.levelButton[3].lockSprite.enabled);
		// Level 4, the first locked level, shows its lock and a greyed label with its unlock count
		// hidden; level 5's price reads 300.
		Assert.True(menu.levelButton[4].lockSprite.enabled);
		Assert.Equal(0.5f, menu.levelButton[4].levelLabel.color.r);
		Assert.Equal("0", menu.levelButton[4].unlockCountLabel.text);
		Assert.False(menu.levelButton[4].unlockCountLabel.enabled);
		Assert.Equal("300", menu.levelButton[5].goldLabel.text);
		Assert.Equal("Sound/MenuBG", menu.zSound.musicSource.clip.name);
		Assert.True(menu.zSound.musicSource.loop && menu.zSound.musicSource.isPlaying);
		// The background texture is one of Scene_0 to Scene_13.
		Assert.Matches("^Bg/Scene_([0-9]|1[0-3])$", menu.bgMesh.material.mainTexture.name);
		Assert.Equal(ShowText.GetHelpText[0, 0], menu.helpLabel.text);
		Assert.Equal(ShowText.AboutText[0], menu.aboutLabel.text);
		Assert.Equal(ShowText.NewGameShow[0], menu.newGameShow.text);
		Assert.True(menu.menuObject.activeInHierarchy);
		Assert.False(menu.levelObject.activeInHierarchy);
		// A stored date other than today is replaced by today's day of the month, and the per-day
		// level string is reset to 25 zeros.
		Assert.Equal(DateTime.Now.ToString("dd"), ZGameClass.GetLastDate());
		Assert.Equal(new string('0', 25), PlayerPrefs.GetString("HaveDateLevel"));
		Assert.Same(menu, ((Share)UnityEngine.Object.FindObjectOfType(typeof(Share))).zMenu);
		Assert.True(menu.showDiamond[0].enabled);
		// the activity's gift is for its own date only
		Assert.Equal(0, PlayerPrefs.GetInt("haveSendDate"));
		Assert.Equal(3, PlayerPrefs.GetInt("Version"));

		// The hint is empty on the first frame and shows within 0.25 s.
		Assert.Equal("", menu.showHitText.text);
		Host.Run(0.25f);
		Assert.Equal("Choose a level", menu.showHitText.text);
	}

	[Fact]
	public void StartKeepsGivenGoldDateAndChosenLevel()
	{
		// Gold of 50 with AddGold set is shown as is, whereas with neither set the first test
		// shows 100.
		PlayerPrefs.SetInt("AddGold", 1);
		ZGameClass.SetGold(50);
		ZGameClass.SetLastDate(DateTime.Now.ToString("dd"));
		// A stored date equal to today leaves the per-day string "1" untouched.
		ZGameClass.SetHaveDateLevel("1");
		PlayerPrefs.SetInt("HaveShare", 1);
		// Level 22 with panel 1 opens the level panel with the strip at its far end, -4676.567. It
		// also puts the hint at the offset (0.2, -0.2, -0.5) from the origin.
		ZGameClass.level = 22;
		ZGameClass.menuShowPanel = 1;
		Host.Run(0.25f);

		Assert.Equal("50", menu.goldText.text);
		Assert.Equal("1", PlayerPrefs.GetString("HaveDateLevel"));
		Assert.Equal(-4676.567f, menu.showLevel.transform.localPosition.x, 3);
		Assert.False(menu.showDiamond[1].enabled);
		Assert.True(menu.levelObject.activeInHierarchy);
		Assert.False(menu.menuObject.activeInHierarchy);
		Assert.Equal(new Vector3(0.2f, -0.2f, -0.5f), menu.showHitObject.transform.position);
	}

	[Fact]
	public void NewGameAsksOnlyOverSavedProgress()
	{
		// With no saved progress, NewGame opens the level panel directly and plays the button
		// sound.
		Host.Frame();
		menu.NewGame();
		Assert.True(menu.levelObject.activeInHierarchy);
		Assert.False(menu.menuObject.activeInHierarchy);
		Assert.Equal("Sound/button", menu.zSound.fxSource.clip.name);

		menu.LevelBack();
		// UpdateLevelButton makes the menu see the three unlocked levels before NewGame is pressed
		// again.
		ZGameClass.SetLevelUnlock("111".PadRight(25, '0'));
		menu.UpdateLevelButton();
		// With saved progress, NewGame asks first and keeps the main panel up, and cancelling
		// closes the question.
		menu.NewGame();
		Assert.True(menu.newGameOkObject.activeInHierarchy);
		Assert.True(menu.menuObject.activeInHierarchy);
		menu.NewGameCanel();
		Assert.False(menu.newGameOkObject.activeInHierarchy);

		menu.NewGame();
		// Confirming resets progress to level 0 alone and relocks level 1's button.
		menu.NewGameOk();
		Assert.False(menu.newGameOkObject.activeInHierarchy);
		Assert.True(menu.levelObject.activeInHierarchy);
		Assert.Equal(1, ZGameClass.GetLevelUnlock(0));
		Assert.Equal(0, ZGameClass.GetLevelUnlock(1));
		Assert.True(menu.levelButton[1].lockSprite.enabled);
	}

	[Fact]
	public void PanelsOpenAndCloseByButtonAndEscape()
	{
		Host.Frame();
		menu.Continue();
		Assert.True(menu.levelObject.activeInHierarchy);
		// Escape, read on the next frame, closes the open panel and returns to the main one.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.False(menu.levelObject.activeInHierarchy);
		Assert.True(menu.menuObject.activeInHierarchy);

		menu.AboutButton();
		Assert.True(menu.aboutObject.activeInHierarchy);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.False(menu.aboutObject.activeInHierarchy);
		menu.AboutButton();
		menu.AboutBack();
		Assert.False(menu.aboutObject.activeInHierarchy);

		// Help plays a movie through the activity instead of opening its panel, so the panel is
		// shown by hand to test HelpBack.
		menu.HelpButton();
		Assert.Contains("currentActivity.ShowMovie(Show_0, 1)", AndroidJavaObject.calls);
		menu.helpObject.SetActiveRecursively(true);
		menu.HelpBack();
		Assert.False(menu.helpObject.activeInHierarchy);
	}

	[Fact]
	public void LevelButtonSelectsLevelAndToGameLoadsIt()
	{
		Host.Frame();
		menu.Continue();
		// Button 8 shows "Level 9" and the boss icon but keeps the prompt; only button 0 gets "Tap
		// Go to start".
		menu.levelButton[8].gameObject.SendMessage("OnClick");
		Assert.Equal("Level 9", menu.showLevelInfromation.text);
		Assert.True(menu.levelButton[8].selectSprite.enabled);
		Assert.False(menu.levelButton[0].selectSprite.enabled);
		Assert.True(menu.showIcon[(int)LevelOptation.LevelType.Boss].activeInHierarchy);
		Assert.False(menu.showIcon[0].activeInHierarchy);
		Assert.Equal("Choose a level", menu.showHitText.text);

		menu.levelButton[0].gameObject.SendMessage("OnClick");
		Assert.Equal("Tap Go to start", menu.showHitText.text);
		// A frame later the hint sits at the chosen button's position plus the offset (0.2, -0.2,
		// -0.5).
		Host.Frame();
		Assert.Equal(menu.levelButton[0].transform.position + new Vector3(0.2f, -0.2f, -0.5f), menu.showHitObject.transform.position);

		// ToGame stores the chosen index as the level and loads the Game scene.
		menu.ToGame();
		Assert.Equal(0, ZGameClass.level);
		Assert.Equal("Game", Application.loadedLevelName);

		menu.LevelBack();
		Assert.False(menu.levelButton[0].selectSprite.enabled);
		Assert.True(menu.menuObject.activeInHierarchy);
	}

	[Fact]
	public void ShopGoldAndClearButtons()
	{
		Host.Frame();
		// The shop and gold buttons load Shop with panel 1 or 2, and the gold route also sets
		// shopFormCount to -1.
		menu.ShopButton();
		Assert.Equal(1, ZGameClass.shopShowPanel);
		Assert.Equal("Shop", Application.loadedLevelName);
		menu.GoldButton();
		Assert.Equal(2, ZGameClass.shopShowPanel);
		Assert.Equal(-1, ZGameClass.shopFormCount);

		ZGameClass.SetLevelUnlock("11111".PadRight(25, '0'));
		ZGameClass.SetPlayerLevel(2, 4);
		// The -1 defaults show that the cleared keys are written as 0, not removed, and
		// HavePlayerNumber comes back as 6.
		menu.ClearButton();
		Assert.Equal(0, ZGameClass.GetLevelUnlock(1));
		Assert.Equal(new string('0', 25), PlayerPrefs.GetString("FerverUnlock"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerLevel2", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("HavePlayerCount0", -1));
		Assert.Equal(6, PlayerPrefs.GetInt("HavePlayerNumber"));
	}

	[Fact]
	public void ShareButtonsToggleTheirPanelsAndReachThePlatform()
	{
		// Target scales are set so the tweens, one second long by default, end on known values
		// after 1.1 s.
		menu.panel_Share.to = new Vector3(1, 1, 1);
		menu.panel_Level_Share.to = new Vector3(2, 2, 2);
		Host.Frame();
		menu.ButtonShare();
		menu.ButtonLevelShare();
		Host.Run(1.1f);
		Assert.Equal(new Vector3(1, 1, 1), menu.panel_Share.transform.localScale);
		Assert.Equal(new Vector3(2, 2, 2), menu.panel_Level_Share.transform.localScale);
		// A second press plays the share panel back to its zero start scale and clears panelShare.
		menu.ButtonShare();
		Host.Run(1.1f);
		Assert.False(menu.panelShare);
		Assert.Equal(new Vector3(0, 0, 0), menu.panel_Share.transform.localScale);

		menu.ButtonShareSina();
		menu.ButtonTwitter();
		menu.ButtonFaceBook();
		// The list must equal these three calls exactly, so the panel toggles call nothing on the
		// activity. The Sina call carries a fixed key and callback, the share text and an image
		// path under persistentDataPath.
		Assert.Equal(new string[] {
			"currentActivity.StartSinaWeibo(YOUR_APP_KEY, http://www.sina.com.cn/callback, " + ShowText.GetShareText() + ", " + Application.persistentDataPath + "/300_450.png)",
			"currentActivity.StartTwitter()",
			"currentActivity.ShareFaceBook()" }, AndroidJavaObject.calls);
	}

	[Fact]
	public void MessageFadesReceivePanelClosesAndPurchaseRefreshesGold()
	{
		Host.Frame();
		// The message is fully shown at 1 s and faded to alpha 0 by 2.1 s.
		menu.ShowMessage("Shared", new Color(1, 0, 0));
		Host.Run(1);
		Assert.Equal("Shared", menu.showMessageLabel.text);
		Assert.InRange(menu.showMessageLabel.color.a, 0.9f, 1.1f);
		Host.Run(1.1f);
		Assert.Equal(0, menu.showMessageLabel.color.a);
		// Once HaveShare is set, showing a message hides the first share diamond.
		PlayerPrefs.SetInt("HaveShare", 1);
		menu.ShowMessage("Shared", Color.white);
		Assert.False(menu.showDiamond[0].enabled);

		// The receive panel is tweened out, then ButtonReceive plays it back to the origin and the
		// gold reads 100.
		menu.panelReceive.to = new Vector3(0, 5, 0);
		menu.panelReceive.Play(true);
		Host.Run(1.1f);
		menu.ButtonReceive();
		Host.Run(1.1f);
		Assert.Equal(new Vector3(0, 0, 0), menu.panelReceive.transform.localPosition);
		Assert.Equal("100", menu.goldText.text);

		// The gold text reads 500 only after PurchaseSuccess reaches ZPurchase and its event is
		// raised.
		ZGameClass.SetGold(500);
		((ZPurchase)UnityEngine.Object.FindObjectOfType(typeof(ZPurchase))).gameObject.SendMessage("PurchaseSuccess", "gold");
		Assert.Equal("500", menu.goldText.text);
	}
}
