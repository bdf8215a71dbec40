/*
 * Plays sounds by name from Resources/Sound on one of two sources, music or effects, each created
 * in Awake if unset; the last ZSound to wake is kept in the static zSound.
 */
using UnityEngine;

public enum SourceType
{
	FX,
	Music,
}

public class ZSound : MonoBehaviour {
	
	public static ZSound zSound;
	
	public AudioSource musicSource;
	public AudioSource fxSource;
	
	void Awake(){
		zSound=this;
		if(musicSource==null)
			musicSource=gameObject.AddComponent <AudioSource>();
		if(fxSource==null)
			fxSource=gameObject.AddComponent <AudioSource>();
	}
	
	public void PlaySound(string Name,bool Loop,SourceType State){
		AudioSource source=fxSource;
		if(State==SourceType.Music)
			source=musicSource;
		source.clip=(AudioClip)Resources.Load("Sound/"+Name);
		source.loop=Loop;
		source.Play();
	}
}
