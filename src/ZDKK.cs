using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Start and Update run in the editor as well.
/// </summary>
[ExecuteInEditMode]
public class ZDKK : MonoBehaviour {
	/// <summary>
	/// Static, so one name is shared by every instance and set only through SetResaveName.
	/// </summary>
	protected static string resaveName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void SetResaveName(string ResaveName)
	{
		resaveName = ResaveName;
	}
}
