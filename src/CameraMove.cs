/*
 * Keeps the camera on a shown target's x and y, keeping its own z, and shakes it while shakeTime
 * lasts; ShowBoss saves the unshaken position before following and puts the camera back there
 * afterwards.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	public GameObject showTarget;
	public float shakeTime;
	protected Vector3 startPosition;
	protected Vector3 shakeOffset;
	
	void Update () {
		// Taking off last frame's offset first stops the shakes from adding up.
		Vector3 nowPosition=transform.position-shakeOffset;
		if(showTarget!=null)
			nowPosition=new Vector3(showTarget.transform.position.x,showTarget.transform.position.y,nowPosition.z);
		
		shakeOffset=new Vector3(0,0,0);
		if(shakeTime>0){
			shakeTime-=Time.deltaTime;
			shakeOffset=new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),0);
		}
		transform.position=nowPosition+shakeOffset;
	}
	
	public void ShowBoss(GameObject Target,bool State){
		if(State){
			startPosition=transform.position-shakeOffset;
			showTarget=Target;
		}
		else{
			showTarget=null;
			transform.position=startPosition+shakeOffset;
		}
	}
	
	public void Shake(){
		shakeTime=0.5f;
	}
}
