using UnityEngine;

public class PositionMoveBoss : PositionMove {
	
	public BossStartShow bossStartShow;
	public Animation ani;
	public int bossIndext;
	
	public override void Awake(){
		base.Awake();
		if(ani==null)
			ani=GetComponent <Animation>();
	}
	
	//the boss comes in dark, BossStartShow brings its colour back
	public void StartShow(){
		playerProperty.meshRender.material.SetFloat("_Value",0);
	}
}
