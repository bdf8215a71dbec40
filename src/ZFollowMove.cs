/*
 * Makes this object copy a target's movement on the selected axes. It moves by the target's
 * frame-to-frame displacement rather than to its position, so the starting offset between them is
 * kept.
 */
using UnityEngine;

public class ZFollowMove : MonoBehaviour {

	public GameObject targetObject;
	protected Vector3 startPosition;
	protected Vector3 targetStartPosition;
	protected Vector3 targetPreviousPosition;

	public bool changeX;
	public bool changeY;
	public bool changeZ;
	public bool isFollow = true;

	// Use this for initialization
	void Start () {
		startPosition = transform.position;
		if(targetObject != null)
		{
			targetStartPosition = targetObject.transform.position;
			targetPreviousPosition = targetObject.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {

		FollowMove ();
	}

	/// <summary>
	/// While isFollow is false, targetPreviousPosition is not refreshed, so re-enabling applies all
	/// the movement made in the meantime in one step. For example, if the target moves from (0,0,0)
	/// to (1,2,0) with only changeX set, this object moves +1 on x.
	/// </summary>
	void FollowMove()
	{
		if(isFollow ==false)
		{
			return;
		}
		if(targetObject == null)
		{
			return;
		}

		Vector3 nowTargetPosition = targetObject.transform.position;
		Vector3 nowTargetMove = nowTargetPosition - targetPreviousPosition;

		targetPreviousPosition = nowTargetPosition;

		Vector3 nowShowPosition = transform.position;
		
		if(changeX)
		{
			nowShowPosition.x += nowTargetMove.x;
		}
		if(changeY)
		{
			nowShowPosition.y += nowTargetMove.y;
		}
		if(changeZ)
		{
			nowShowPosition.z += nowTargetMove.z;
		}
		
		if(nowShowPosition !=transform.position)
		{
			transform.position = nowShowPosition;	
		}
		
	}


}
