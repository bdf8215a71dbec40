/*
 * Keeps shared settings in static fields and saved progress in PlayerPrefs: gold under one key,
 * and the unlock state of the 25 levels as a string of digits, one character per level. Every gold
 * change is a GetGold read followed by a SetGold write of the whole new amount.
 */
using UnityEngine;

public enum GameLanguage
{
	English,
	Chinese,
}

public class UnlockLevelCondition{
	public int level;
	public int levelCount;
	public int gold;
	
	public UnlockLevelCondition(int Level,int LevelCount,int Gold){
		level=Level;
		levelCount=LevelCount;
		gold=Gold;
	}
}

public static class ZGameClass {
	
	public static GameLanguage gameLanguage=GameLanguage.English;
	public static int level=-1;
	public static int ToIndext=0;
	public static int menuShowPanel=0;
	public static int shopShowPanel=0;
	public static int shopFormCount=-1;
	
	/// <summary>
	/// Each entry pairs a level, a level count and a gold amount; the gold grows by 300 for each
	/// step of 5 levels.
	/// </summary>
	public static UnlockLevelCondition[] unlockLevelCondition={
		new UnlockLevelCondition(5,0,300),
		new UnlockLevelCondition(10,0,600),
		new UnlockLevelCondition(15,0,900),
		new UnlockLevelCondition(20,0,1200),
	};
	
	public static int GetGold(){
		return PlayerPrefs.GetInt("Gold");
	}
	
	public static void SetGold(int Gold){
		PlayerPrefs.SetInt("Gold",Gold);
	}
	
	public static void AddGold(int Gold){
		SetGold(GetGold()+Gold);
	}
	
	/// <summary>
	/// Spends Money by subtracting it; nothing here stops the total from going below zero.
	/// </summary>
	public static void ChangeMoney(int Money){
		SetGold(GetGold()-Money);
	}
	
	public static int GetLevelUnlock(int Level){
		// With nothing saved, the default is "1" followed by 24 zeros, so only level 0 reads as
		// unlocked; subtracting '0' turns the character into its digit, so '1' gives 1.
		string state=PlayerPrefs.GetString("LevelUnlock","1".PadRight(25,'0'));
		return state[Level]-'0';
	}
	
	public static void SetLevelUnlock(string State){
		PlayerPrefs.SetString("LevelUnlock",State);
	}
	
	public static void SetFerverUnlock(string State){
		PlayerPrefs.SetString("FerverUnlock",State);
	}
	
	public static void SetHaveDateLevel(string State){
		PlayerPrefs.SetString("HaveDateLevel",State);
	}
	
	public static string GetLastDate(){
		return PlayerPrefs.GetString("LastDate");
	}
	
	public static void SetLastDate(string Date){
		PlayerPrefs.SetString("LastDate",Date);
	}
	
	/// <summary>
	/// True only until a LevelUnlock string has been saved.
	/// </summary>
	public static bool GetIsOnce(){
		return !PlayerPrefs.HasKey("LevelUnlock");
	}
	
	public static void SetPlayerLevel(int Indext,int Level){
		PlayerPrefs.SetInt("PlayerLevel"+Indext,Level);
	}
	
	public static void SetHavePlayerCount(int Indext,int Count){
		PlayerPrefs.SetInt("HavePlayerCount"+Indext,Count);
	}
	
	public static void SetHavePlayerNumber(int Number){
		PlayerPrefs.SetInt("HavePlayerNumber",Number);
	}
	
	public static void LoadScene(string Name){
		Application.LoadLevel(Name);
	}
	
	public static void Play(Animation Ani,bool IsPlay,string Name){
		if(IsPlay)
			Ani.Play(Name);
	}
}
