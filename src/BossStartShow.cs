/*
 * Runs the boss introduction as a timed coroutine sequence. StartShow sets isShow and launches
 * StartShowTime, which points the camera at the boss, starts the intro text, waits, then plays the
 * intro animation, sound and particles. After showTime it returns the camera and enables the boss
 * movement component. Update uses the recorded start time to fade a material value afterwards.
 */
using UnityEngine;
using System.Collections;

public class BossStartShow : MonoBehaviour {
	
	public delegate void BossShow();
	
	public enum BossShowState
	{
		Null,
		ColorToNormal,
	}
	
	
	
	public PositionMoveBoss positionBoss;
	public BossShowState bossShowState;
	public BossShow nowBossShow;
	
	public float startWaitTime;
	public float showTime;
	public float startShowTime;
	public bool isShow=false;
	public CameraMove mianCamera;
	public GameObject cameraFollowBoss;
	public Animation ani;
	public PlayersProperty playerProperty;
	protected ShowSay showSay;
	
	public float waitTimeShowEmit=0;
	public ParticleSystem showEmit;
	public bool isShowShake;
	
	public string startSound;

	public string endSound;
	
	void Awake(){
		if(positionBoss==null)
		positionBoss=GetComponent <PositionMoveBoss>();
		positionBoss.bossStartShow=this;
		// Movement stays off until StartShowTime turns it back on at the end of the intro.
		positionBoss.enabled=false;

		if(showSay==null)
			showSay=FindObjectOfType(typeof(ShowSay))as ShowSay;
	}
	
	public virtual void Start () {
		mianCamera=GameObject.FindGameObjectWithTag("MainCamera").GetComponent <CameraMove>();
		playerProperty=GetComponent <PlayersProperty>();
	}
	
	public virtual IEnumerator StartShowTime(){
		
		yield return null;
		// Recorded before the startWaitTime wait, so Update's fade timing does not include
		// startWaitTime.
		startShowTime=Time.time;
		mianCamera.ShowBoss(cameraFollowBoss,true);
		
		playerProperty.SetShowBossUI();
		
		StartCoroutine("BossStartShowText");
		
		yield return new WaitForSeconds(startWaitTime);
		
		
		positionBoss.ani.Play("StartShow");
		
		ZSound.zSound.PlaySound(startSound,false,SourceType.FX);
		
		StartCoroutine("startShowEmit");
		
		if(ani){
			ZGameClass.Play(ani,true,"StartShow");
		}
		
		positionBoss.StartShow();
		
		yield return new WaitForSeconds(showTime);
		
		mianCamera.ShowBoss(cameraFollowBoss,false);

		positionBoss.enabled=true;
	}
	
	IEnumerator startShowEmit(){
		// The shake and end sound only happen when showEmit is assigned and isShowShake is set.
		yield return new WaitForSeconds(waitTimeShowEmit);
		if(showEmit){
			showEmit.Play();
			if(isShowShake){
				playerProperty.positionMove.mainCamera.Shake();
				ZSound.zSound.PlaySound(endSound,false,SourceType.FX);
			}
		}
	}
	
	public IEnumerator BossStartShowText(){
	
		yield return null;
		BossShowText nowShowText=ShowText.GetBossShowText(positionBoss.bossIndext);
		
		// Shows each line for the current game language for 2 seconds before the next one.
		for(int i=0;i<nowShowText.start[(int)ZGameClass.gameLanguage].Length;i++){
			showSay.ShowTexts(gameObject,nowShowText.start[(int)ZGameClass.gameLanguage][i],2);
			yield return new WaitForSeconds(2);
		}
	}
	
	void Update () {
		
		if(isShow){
			// Seconds past startShowTime plus showTime. For example, with startShowTime 10 and
			// showTime 3, time 13.5 gives 0.5. Values outside 0 to 1, or any state other than
			// ColorToNormal, write nothing.
			float haveTime=Time.time-startShowTime-showTime;
			if(bossShowState==BossShowState.ColorToNormal&&haveTime>0&&haveTime<1){
				positionBoss.playerProperty.meshRender.material.SetFloat("_Value",haveTime);
			}
		}
	}
	
	public void ColorToNormal(){
		
	}
	
	public void StartShow(){
		isShow=true;
		StartCoroutine("StartShowTime");
	}
	
	
	
}
