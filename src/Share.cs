/*
 * Holds a link to the menu and nothing else.
 */
using UnityEngine;

public class Share : MonoBehaviour {
	
	public ZMenu zMenu;
}
