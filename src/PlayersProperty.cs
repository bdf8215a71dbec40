/*
 * Holds a unit's team and life; Harm lowers life with no floor, and Awake fills unset move and
 * mesh links from the same object.
 */
using UnityEngine;

public class PlayersProperty : MonoBehaviour {
	
	public int team;
	public float life=100;
	public PositionMove positionMove;
	public MeshRenderer meshRender;
	public GameObject bossUI;
	
	void Awake(){
		if(positionMove==null)
			positionMove=GetComponent <PositionMove>();
		if(meshRender==null)
			meshRender=GetComponent <MeshRenderer>();
	}
	
	public void Harm(float Harm){
		life-=Harm;
	}
	
	public void SetShowBossUI(){
		bossUI.SetActiveRecursively(true);
	}
}
