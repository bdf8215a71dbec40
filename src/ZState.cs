/*
 * Holds a serializable list of states, each only a scale.
 */
using UnityEngine;

public class ZState : MonoBehaviour {
	
	[System.Serializable]
	public class State
	{
		public Vector3 scale;
	}
	
	public State[] haveState;
}
