using UnityEngine;
using System.Threading;

public class TryThread : MonoBehaviour {
	public int t2=5;
	// Use this for initialization
	void Start () {

		// ThreadT runs on a separate worker thread started once from Start, not on Unity's main
		// thread.
		Thread thread = new Thread(new ThreadStart(ThreadT));
		thread.Start();

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ThreadT()
	{
		Texture2D addTexture = new Texture2D(128,128);
		addTexture.EncodeToPNG ();
	}

	void T2()
	{
		for(int i = 0;i<50;i++)
		{
			print("T2:"+i+"    "+t2);
		}
	}
}
