/*
 * While active, flashes a random one of several lightning objects and damages players of other
 * teams that touch them. Start gives each object a LightShow and routes its trigger events to
 * OnTriggerEnter.
 */
using UnityEngine;

public class lightning : MonoBehaviour {
	
	
	public int team;
	public float harm=10;
	public GameObject[] showObject;
	public LightShow[] lightShow;
	public bool isShow=false;
	public float showTime;
	protected float nextShowTime;
	public PositionMove[] havePosition;
	void Start () {
		lightShow=new LightShow[showObject.Length];
		for(int i=0;i<showObject.Length;i++){
			lightShow[i]=showObject[i].AddComponent <LightShow>();
			lightShow[i].OnTriggerEnterEvent+=OnTriggerEnter;
		}
		
		// Damage grows with level. For example, level 9 gives 15*10*0.05 = 7.5, and it is capped
		// at 15 from level 19 on.
		float lightHarm=15*((ZGameClass.level+1)*0.05f);
		if(lightHarm>15)
			lightHarm=15;
		harm=lightHarm;
	}
	
	void Update () {
		CheckShow();
	}
	
	void CheckShow(){
		if(!isShow)
			return;
		
		if(Time.time>nextShowTime){
			// The next flash is due 1 to 1.5 seconds after showTime has elapsed.
			nextShowTime=Time.time+Random.Range(1,1.5f)+showTime;
			int random=Random.Range(0,lightShow.Length);
			lightShow[random].SetShow(true);
			
		}
		
	}
	
	public void SetShow(bool State){
		isShow=State;
		// The listed movers are switched on and off together with the flashing.
		for(int i=0;i<havePosition.Length;i++){
			havePosition[i].enabled=State;
		}
	}
	
	void OnTriggerEnter(Collider Other){
		PlayersProperty playerProperty=Other.GetComponent <PlayersProperty>();
		if(playerProperty!=null&&playerProperty.team!=team){
			playerProperty.Harm(harm);
			if(playerProperty.positionMove!=null)
				playerProperty.positionMove.LightShow(1);
		}
	}
	
	
}
