/*
 * Each frame, moves the attached CharacterController by a stored velocity, adding downward gravity
 * while airborne if enabled. ExecuteInEditMode makes it run in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]

public class Controller : MonoBehaviour {
	
	
	public enum VelocityType
	{
		None,
		X,
		Y,
		Z,
		All
	}
	
	
	public CharacterController controller;
	
	public Vector3 moveVelocity;
	public bool usGravity=false;
	
	
	
	void Start () {
		
	}
	
	void Update () {
		Check();
	}
	
	void Check(){
		
		if(!controller)
		controller=GetComponent <CharacterController>();
		
		UsGravity();
	}
	
	
	public virtual void UsGravity(){
		if(controller==null)
			return;
		if(controller.isGrounded){
		}else{
			// Gravity builds at 10 units per second squared only while airborne. Grounded frames
			// leave y unchanged.
			if(usGravity)
			moveVelocity.y+=(-10*Time.deltaTime);
		}
		
		controller.Move(moveVelocity*Time.deltaTime);
	}
	
	/// <summary>
	/// Copies only the selected axes. For example, Y with (1,5,1) sets only y to 5, All copies all
	/// three, and None leaves the velocity as it is.
	/// </summary>
	public void SetVelocity(Vector3 StateVelocity,VelocityType StateType){
		Vector3 haveVelocity=moveVelocity;
		if(StateType==VelocityType.X||StateType==VelocityType.All)
			haveVelocity.x=StateVelocity.x;
		if(StateType==VelocityType.Y||StateType==VelocityType.All)
			haveVelocity.y=StateVelocity.y;
		if(StateType==VelocityType.Z||StateType==VelocityType.All)
			haveVelocity.z=StateVelocity.z;
		moveVelocity=haveVelocity;
	}
	
}
