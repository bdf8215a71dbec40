/*
 * Holds one boss's opening lines, indexed first by language and then by line.
 */
using UnityEngine;

public class BossShowText {
	//start[language][line]
	public string[][] start;
}
