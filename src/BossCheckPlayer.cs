/*
 * Starts the boss intro when a Player-tagged collider enters, unless it is already showing.
 */
using UnityEngine;

public class BossCheckPlayer : MonoBehaviour {
	
	
	
	
	public BossStartShow bossStartShow;
	
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag=="Player"&&!bossStartShow.isShow)
			bossStartShow.StartShow();
	}
}
