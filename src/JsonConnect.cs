using UnityEngine;

/// <summary>
/// Empty behaviour: attaching it to an object changes nothing, since Start and Update do nothing.
/// </summary>
public class JsonConnect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
