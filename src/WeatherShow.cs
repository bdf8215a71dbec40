/*
 * Randomly plays one particle system from showSystem at startup and deactivates the rest.
 */
using UnityEngine;

public class WeatherShow : MonoBehaviour {

	public ParticleSystem[] showSystem;
	// Use this for initialization
	void Start () {
		StartShow ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void StartShow()
	{
		int showIndext = -1;
		// Below 0.7 keeps -1 so nothing plays; below 0.9 picks entry 0, otherwise entry 1, e.g.
		// 0.85 plays showSystem[0].
		float nowRand = Random.Range (0f, 1f);
		if(nowRand < 0.7f)
		{
			showIndext= -1;
		}
		else if(nowRand < 0.9f)
		{
			showIndext=0;
		}
		else if(nowRand < 1f)
		{
			showIndext=1;
		}

		for(int i =0;i<showSystem.Length;i++)
		{
			if(i==showIndext)
			{
				showSystem[i].gameObject.SetActiveRecursively(true);
				showSystem[i].Play();
			}
			else
			{
				showSystem[i].gameObject.SetActiveRecursively(false);
			}
		}
	}
}
