/*
 * Widens an orthographic camera's view on screens narrower than the design aspect, so the full
 * design width stays visible.
 */
using UnityEngine;

public class ZCameraAdaptation : MonoBehaviour {

	public Vector2 normalSize;
	public Vector2 targetSize;
	public Vector2 scaleSize;
	public float cameraScale = 0;
	[ContextMenu("GetScreenSize")]
	void GetScreenSize()
	{
	}
	// Use this for initialization
	void Start () {
		targetSize = new Vector2 (Screen.width,Screen.height);

		scaleSize = new Vector2 (normalSize.x * targetSize.y / normalSize.y, targetSize.y);

		// For example, a 1280x720 design on a 1024x768 screen gives 1365.3/1024, a scale of about
		// 1.333.
		float scale = scaleSize.x/targetSize.x;
		cameraScale = scale;
		if((normalSize.x/normalSize.y)>(targetSize.x/targetSize.y))
		{
			camera.orthographicSize *= scale;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
