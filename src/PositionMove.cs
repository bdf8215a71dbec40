/*
 * Counts down a stun time that LightShow sets and Update lowers each frame; Awake fills unset
 * links, taking the camera from the object tagged MainCamera.
 */
using UnityEngine;

public class PositionMove : MonoBehaviour {
	
	public CameraMove mainCamera;
	public PlayersProperty playerProperty;
	public float lightTime;
	
	public virtual void Awake(){
		if(mainCamera==null)
			mainCamera=GameObject.FindGameObjectWithTag("MainCamera").GetComponent <CameraMove>();
		if(playerProperty==null)
			playerProperty=GetComponent <PlayersProperty>();
	}
	
	void Update () {
		if(lightTime>0)
			lightTime-=Time.deltaTime;
	}
	
	//hit by lightning: stunned for ShowTime seconds
	public void LightShow(int ShowTime){
		lightTime=ShowTime;
	}
}
