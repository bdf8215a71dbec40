/*
 * Holds the English and Chinese texts and looks them up by language index, 0 for English and 1 for
 * Chinese, as in GameLanguage. The tables don't all put language on the same axis: help text is
 * [page, language], while menu help and receive text are [language, index], so each getter's
 * argument order follows its table.
 */
using UnityEngine;

public static class ShowText {
	
	//[page,language]
	public static string[,] GetHelpText={
		{"Pick an unlocked level and tap Go. Win a level to unlock the next one.","选择已解锁的关卡，点击开始。过关即可解锁下一关。"},
	};
	
	public static string[] AboutText={"A little war game. Thanks for playing!","一个小小的战争游戏，感谢游玩！"};
	
	public static string[] NewGameShow={"Start a new game? Your progress will be lost.","开始新游戏？当前进度将会丢失。"};
	
	static string[,] menuHelpText={
		{"Choose a level","Tap Go to start"},
		{"选择关卡","点击开始"},
	};
	
	static string[,] receiveText={
		{"You got a gift!","Thanks for sharing!","Happy National Day! You got 10 gold."},
		{"你获得了一份礼物！","感谢分享！","国庆快乐！你获得了10金币。"},
	};
	
	static string[] sceneShowText={"Level {0}","第{0}关"};
	
	static string[] shareText={"I am playing this war game, come and join me!","我正在玩这个战争游戏，快来一起玩吧！"};
	
	static BossShowText[] bossShowText={
		new BossShowText{start=new string[][]{
			new string[]{"So you made it here.","This is my land.","Leave now!"},
			new string[]{"你终于来了。","这是我的地盘。","快滚吧！"}}},
		new BossShowText{start=new string[][]{
			new string[]{"Feel the storm!","Nobody passes me."},
			new string[]{"感受风暴吧！","谁也别想通过。"}}},
		new BossShowText{start=new string[][]{
			new string[]{"The last gate.","I will end this war."},
			new string[]{"最后一道关了。","我来结束这场战争。"}}},
	};
	
	/// <summary>
	/// Indext is 0 or 1 here; any other value throws IndexOutOfRangeException.
	/// </summary>
	public static string GetMenuHelpText(int Language,int Indext){
		return menuHelpText[Language,Indext];
	}
	
	public static string GetReceiveText(int Language,int Indext){
		return receiveText[Language,Indext];
	}
	
	/// <summary>
	/// Level is 0-based and shown 1-based, so level 2 in English gives "Level 3".
	/// </summary>
	public static string GetSceneShowText(int Level,int Language){
		return string.Format(sceneShowText[Language],Level+1);
	}
	
	/// <summary>
	/// Uses the saved language setting instead of an argument.
	/// </summary>
	public static string GetShareText(){
		return shareText[(int)ZGameClass.gameLanguage];
	}
	
	public static BossShowText GetBossShowText(int Boss){
		return bossShowText[Boss];
	}
}
