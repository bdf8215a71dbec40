using UnityEngine;

public class ZChangeState : ZState {
	public float speed = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		CheckShow ();
	}

	void CheckShow()
	{
		// Eases toward haveState[0].scale every frame. Show snaps to haveState[1].scale, which
		// makes the object visibly settle back.
		transform.localScale = Vector3.Lerp (transform.localScale, haveState [0].scale, Time.deltaTime * speed);

	}
	public void Show()
	{
		transform.localScale = haveState [1].scale;
	}
}
