/*
 * Gives the type of each of the 25 levels, indexed from 0: lightning levels at indices 3, 6, 10,
 * 13, 18 and 21, and bosses at 8, 16 and 24.
 */
using UnityEngine;

public static class LevelOptation {
	
	public enum LevelType
	{
		Normal,
		Lightning,
		Boss,
	}
	
	public static LevelType[] LevelTypes={
		LevelType.Normal,LevelType.Normal,LevelType.Normal,LevelType.Lightning,LevelType.Normal,
		LevelType.Normal,LevelType.Lightning,LevelType.Normal,LevelType.Boss,LevelType.Normal,
		LevelType.Lightning,LevelType.Normal,LevelType.Normal,LevelType.Lightning,LevelType.Normal,
		LevelType.Normal,LevelType.Boss,LevelType.Normal,LevelType.Lightning,LevelType.Normal,
		LevelType.Normal,LevelType.Lightning,LevelType.Normal,LevelType.Normal,LevelType.Boss,
	};
}
