/*
 * Runs the main menu and level select screens. Start restores saved progress, picks a background,
 * scrolls the level strip and refreshes the buttons, while the button handlers switch between the
 * menu, level, about and confirm panels or load the Game and Shop scenes. Level state lives in
 * ZGameClass as per-level unlock values, which UpdateLevelButton and LastUnockLevel read and
 * NewGameOk and ClearButton rewrite as 25-character strings. SelectLevel stores haveSelect and
 * toHitPosition, which Update, ChangeShowIcon and ToGame read later.
 */
using UnityEngine;
using System.Collections;

public class ZMenu : MonoBehaviour {
	
	public TweenScale menu_0;

	public TweenScale level;
	
	public ZLevelButton[] levelButton;
	
	public ZSound zSound;
	
	public GameObject showLevel;
	public MeshRenderer bgMesh;
	public UILabel showLevelInfromation;
	public UILabel goldText;
	public UILabel helpLabel;
	public UILabel aboutLabel;
	public UILabel newGameShow;
	
	public GameObject newGameOkObject;
	public GameObject menuObject;
	public GameObject levelObject;
	public GameObject helpObject;
	public GameObject aboutObject;
	
	public GameObject[] showPanel;
	public GameObject[] showIcon;
	
	public GameObject showHitObject;
	public UILabel showHitText;
	
	public TweenScale panel_Share;
	public bool panelShare=false;
	
	public TweenScale panel_Level_Share;
	public bool panelLevelShare=false;
	
	public float showA=0;
	public UILabel showMessageLabel;
	public UISprite[] showDiamond;
	protected Transform toHitPosition;
	/// <summary>
	/// Local x of the level strip for level 0 and for level 20; positions in between are
	/// interpolated linearly.
	/// </summary>
	protected float[] showLevelPosition={-325.3374f,  -4676.567f};
	/// <summary>
	/// Index of the selected level button, or -1 when none is selected; LevelBack resets it to -1.
	/// </summary>
	protected int haveSelect=-1;
	
	public ZPurchase zPurchase;

	public UILabel bodyText;
	public TweenPosition panelReceive;
	public int activityIndext=-1;
	
	/// <summary>
	/// Awake subscribes before Start runs, so the gold label refreshes after a purchase; a
	/// ZPurchase must exist in the scene.
	/// </summary>
	void Awake(){
		zPurchase=FindObjectOfType(typeof(ZPurchase))as ZPurchase;
		zPurchase.PurchaseSuccessEvent+=UpdateState;
	}
	void Start () {
		// GetInt returns 0 for a missing key, so the 100 gold bonus is given on the first launch
		// and the saved flag blocks repeats.
		int haveAddGold=PlayerPrefs.GetInt("AddGold");
		if(haveAddGold==0){
			ZGameClass.AddGold(100);
			PlayerPrefs.SetInt("AddGold",1);
		}
		
		
		print("Start");
		
		int lastUnlocklevel=LastUnockLevel();
		
		// A level index left in ZGameClass.level (anything but -1) takes priority over the
		// furthest unlocked level for scrolling.
		if(ZGameClass.level!=-1)
			lastUnlocklevel=ZGameClass.level;
		
		int level=lastUnlocklevel;
		if(level>20)
			level=20;
		// Example: level 10 gives -325.3374 + (-4351.2296/20)*10, about -2500.95; level 20 gives
		// the far end, -4676.567.
		float haveX=showLevelPosition[0]+(showLevelPosition[1]-showLevelPosition[0])/20f*level;
		print("lastUnlocklevel:"+lastUnlocklevel+haveX);
		
		showLevel.transform.localPosition=new Vector3(haveX,showLevel.transform.localPosition.y,showLevel.transform.localPosition.z);
		
		UpdateLevelButton();
		
		zSound.PlaySound("MenuBG",true,SourceType.Music);
		
		int haveBGSceneCount=14;
		
		// Range with int arguments excludes the upper bound, so Bg/Scene_0 to Bg/Scene_13 can be
		// chosen.
		int random=Random.Range(0,haveBGSceneCount);
		
		Texture2D showTexture=(Texture2D)Resources.Load("Bg/Scene_"+random);
		
		
		bgMesh.material.mainTexture=showTexture;
		
		int haveGold=ZGameClass.GetGold();
		if(haveGold<1000){
		}
			
		ZGameClass.SetGold(haveGold);
		
		goldText.text=ZGameClass.GetGold()+"";
		
		
		
		helpLabel.text=ShowText.GetHelpText[0,(int)ZGameClass.gameLanguage];
		aboutLabel.text=ShowText.AboutText[(int)ZGameClass.gameLanguage];
		newGameShow.text=ShowText.NewGameShow[(int)ZGameClass.gameLanguage];
		// Only the panel whose index equals ZGameClass.menuShowPanel is activated; an out-of-range
		// value hides them all.
		for(int i=0;i<showPanel.Length;i++){
			if(i==ZGameClass.menuShowPanel)
				showPanel[i].SetActiveRecursively(true);
			else
				showPanel[i].SetActiveRecursively(false);
		}
		
		CheckDate();
		
		Share share=FindObjectOfType(typeof(Share))as Share;
		share.zMenu=this;
		
		StartCoroutine("WaitTimeShow");
		
		UpdateShowDiamond();
		
		CheckActivity();
	}
	
	/// <summary>
	/// After 0.2 seconds, sets the default hint text and, when the furthest unlocked level is 0, 1
	/// or 2, places the hint beside that button with the same offset Update uses; for higher levels
	/// the hint is not moved.
	/// </summary>
	IEnumerator WaitTimeShow(){
		yield return new WaitForSeconds(0.2f);
		showHitText.text=ShowText.GetMenuHelpText((int)ZGameClass.gameLanguage,0);
		
		switch(LastUnockLevel()){
		case 0:
			showHitObject.transform.position=levelButton[LastUnockLevel()].transform.position+new Vector3(0.2f,-0.2f,-0.5f);
			break;
		case 1:
			showHitObject.transform.position=levelButton[LastUnockLevel()].transform.position+new Vector3(0.2f,-0.2f,-0.5f);
			break;
		case 2:
			showHitObject.transform.position=levelButton[LastUnockLevel()].transform.position+new Vector3(0.2f,-0.2f,-0.5f);
			break;
		}
		
	}
	
	/// <summary>
	/// Saves version 3 on every call, then, only when ToIndext is 0, runs a one-time activity on
	/// one fixed calendar day, guarded by the haveSendDate flag so later calls do not repeat it.
	/// </summary>
	public void CheckActivity(){
		
		
		int havetheVersion=3;
		PlayerPrefs.SetInt("Version",havetheVersion);

		if(ZGameClass.ToIndext==0){
			int[]dates=new int[3];
			dates[0]=System.DateTime.Now.Year;
			dates[1]=System.DateTime.Now.Month;
			dates[2]=System.DateTime.Now.Day;
			int haveSendDate=PlayerPrefs.GetInt("haveSendDate");
			if(dates[0]==2013&&dates[1]==10&&dates[2]==1&&haveSendDate==0){
				activityIndext=2;
				PlayerPrefs.SetInt("haveSendDate",1);
				ZGameClass.ChangeMoney(-10);
				panelReceive.Play(true);
				UpdateState();
				bodyText.text=ShowText.GetReceiveText((int)ZGameClass.gameLanguage,activityIndext);
			}
		}
	}
	
	
	
	/// <summary>
	/// Compares only the two-digit day of the month with the saved one; on a change it resets the
	/// per-day level string to 25 zeros and saves today's day.
	/// </summary>
	public void CheckDate(){
		string lastDate=ZGameClass.GetLastDate();
		string dateNow= System.DateTime.Now.Date.ToString("dd");
		if(dateNow!=lastDate){
			string state="0";
			for(int i=0;i<24;i++){
				state+="0";
			}
			ZGameClass.SetHaveDateLevel(state);
			ZGameClass.SetLastDate(dateNow);
		}
		
	}
	
	void Update () {
		// The hint follows the selected button each frame only while a level is selected and
		// SelectLevel has set a target.
		if(haveSelect!=-1&&toHitPosition!=null)
		showHitObject.transform.position=toHitPosition.transform.position+new Vector3(0.2f,-0.2f,-0.5f);
		
		// Both checks run, so one press of the back key can close the level select and the about
		// screen together.
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			if(levelObject.activeInHierarchy)
				LevelBack();
			if(aboutObject.activeInHierarchy)
				AboutBack();
		}
		
		// showA counts down in seconds from the 2 set by ShowMessage and drives the label alpha;
		// once it reaches 0 the label is set to fully transparent white.
		if(showA>0){
			showA+=-Time.deltaTime;
			Color color=showMessageLabel.color;
			color.a=showA;
			showMessageLabel.color=color;
		}
		else{
			Color color=Color.white;
			color.a=0;
			showMessageLabel.color=color;
		}
	}
	
	void UpdateState(){
		goldText.text=ZGameClass.GetGold()+"";
	}
	
	public void NewGame(){
		
		// When GetIsOnce is true the player goes straight to level select; otherwise the confirm
		// panel appears, and NewGameOk resets the level unlocks.
		bool isOnce=ZGameClass.GetIsOnce();
		if(isOnce)
			ToGameLevel();
		else
			newGameOkObject.SetActiveRecursively(true);
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}
	
	void ToGameLevel(){
		menuObject.SetActiveRecursively(false);
		levelObject.SetActiveRecursively(true);
		
		ChangeShowIcon();
		
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}
	
	public void Continue(){
		ToGameLevel();
		
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}
	
	public void AboutButton()
	{
		print("AboutButton");
		aboutObject.SetActiveRecursively(true);
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}

	public void HelpButton(){
		
		
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
		
		ZDK.MoviePlay("Show_0","1");
		
	}
	
	public void LevelBack(){
		haveSelect=-1;
		showHitText.text=ShowText.GetMenuHelpText((int)ZGameClass.gameLanguage,0);
		
		foreach(ZLevelButton button in levelButton){
			button.SetIsSelect(false);
		}
		
		menuObject.SetActiveRecursively(true);
		levelObject.SetActiveRecursively(false);
		
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}
	
	public void ToGame(){
		// The selected index is handed on through ZGameClass.level, which Start reads again when
		// the menu reloads.
		ZGameClass.level=haveSelect;
		ZGameClass.LoadScene("Game");
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}
	
	
	public void NewGameOk(){
		// A 1 followed by 24 zeros: 25 level entries with only the first unlocked.
		string state="1";
		for(int i=0;i<24;i++)
			state+="0";
		ZGameClass.SetLevelUnlock(state);
		
		ToGameLevel();
		
		newGameOkObject.SetActiveRecursively(false);
		
		// After the reset LastUnockLevel returns 0, so the strip scrolls back to its start at
		// -325.3374.
		int lastUnlocklevel=LastUnockLevel();
		
		float haveX=showLevelPosition[0]+(showLevelPosition[1]-showLevelPosition[0])/20f*lastUnlocklevel;
		print("lastUnlocklevel:"+lastUnlocklevel+haveX);
		
		showLevel.transform.localPosition=new Vector3(haveX,showLevel.transform.localPosition.y,showLevel.transform.localPosition.z);
		
		UpdateLevelButton();
		
	}
	
	public void NewGameCanel(){
		newGameOkObject.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// An unlock value of 0 greys a button out; when a condition matches both the button index and
	/// its unlock value, the button shows that gold cost and is lit only if gold is strictly
	/// greater than the cost and the unlock value is not 0.
	/// </summary>
	public void UpdateLevelButton(){
		
		for(int i=0;i<levelButton.Length;i++){
			int levelUnlock=ZGameClass.GetLevelUnlock(i);
			bool haveShow=true;
			if(levelUnlock==0){
				haveShow=false;
			}
			levelButton[i].SetShowColor(haveShow);
			levelButton[i].SetUnlockLevel(levelUnlock);
			
			if(i!=-1){
				levelButton[i].SetShowUnLocokCount(false);
			}
			else 
				levelButton[i].SetShowUnLocokCount(true);
			
			// Stops at the first matching condition, so each button shows at most one cost.
			for(int j=0;j<ZGameClass.unlockLevelCondition.Length;j++){
				UnlockLevelCondition unlockLevelCondition=ZGameClass.unlockLevelCondition[j];
				if(i==unlockLevelCondition.level&&levelUnlock==unlockLevelCondition.levelCount){
					levelButton[i].SetReduceGold(unlockLevelCondition.gold);
					if(ZGameClass.GetGold()>unlockLevelCondition.gold&&haveShow){
						levelButton[i].SetShowColor(true);
					}
					break;
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// Scans from the last button down and returns the highest index above 0 whose unlock value is
	/// exactly 1; index 0 is never checked and is the result when no other level matches.
	/// </summary>
	public int LastUnockLevel(){
		for(int i=levelButton.Length-1;i>0;i--){
			int haveUnlock=ZGameClass.GetLevelUnlock(i);
			
			if(haveUnlock==1){
				return i;
			}
		}
		return 0;
	}
	/// <summary>
	/// Sets the ZGameClass shop fields before loading the Shop scene: panel 1 here, panel 2 in
	/// GoldButton, and shopFormCount -1 in both.
	/// </summary>
	public void ShopButton(){
		ZGameClass.shopShowPanel=1;
		ZGameClass.shopFormCount=-1;
		ZGameClass.LoadScene("Shop");
		
	}
	
	public void GoldButton(){
		ZGameClass.shopShowPanel=2;
		ZGameClass.shopFormCount=-1;
		ZGameClass.LoadScene("Shop");
	}
	
	/// <summary>
	/// Example: with levels up to 2 unlocked, selecting level 1 targets that button with help text
	/// 1; selecting level 5, or any level once level 3 is unlocked, shows help text 0 without
	/// changing the target.
	/// </summary>
	public void SelectLevel(int State){
		showLevelInfromation.text=ShowText.GetSceneShowText(State,(int)ZGameClass.gameLanguage);
		
		if(LastUnockLevel()<3&&State<=LastUnockLevel()){
			toHitPosition=levelButton[State].transform;
			showHitText.text=ShowText.GetMenuHelpText((int)ZGameClass.gameLanguage,1);
		}
		else{
			showHitText.text=ShowText.GetMenuHelpText((int)ZGameClass.gameLanguage,0);
		}
		haveSelect=State;
		ChangeShowIcon();
		
	}
	
	
	public void HelpBack(){
		helpObject.SetActiveRecursively(false);
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}
	
	public void AboutBack(){
		aboutObject.SetActiveRecursively(false);
		ZSound.zSound.PlaySound("button",false,SourceType.FX);
	}
	
	/// <summary>
	/// Resets progress without confirmation: level unlocks to the first level only, fever unlocks
	/// to 25 zeros, player slots 0 to 2 to level 0 and count 0, and the player number to 6.
	/// </summary>
	public void ClearButton(){
		string state="1";
		string stateFever="0";
		for(int i=0;i<24;i++){
			state+="0";
			stateFever+="0";
		}
		ZGameClass.SetLevelUnlock(state);
		ZGameClass.SetFerverUnlock(stateFever);
		for(int i=0;i<3;i++){
			ZGameClass.SetPlayerLevel(i,0);
			ZGameClass.SetHavePlayerCount(i,0);
			
		}
		ZGameClass.SetHavePlayerNumber(6);
		
	}
	
	/// <summary>
	/// Casts the selected level's LevelOptation.LevelTypes entry to an index into showIcon and
	/// shows only that icon; with no selection (-1) all icons are hidden.
	/// </summary>
	void ChangeShowIcon(){
		int haveType=-1;
		if(haveSelect!=-1)
			haveType=(int)LevelOptation.LevelTypes[haveSelect];
		for(int i=0;i<showIcon.Length;i++){
			if(i==haveType)
				showIcon[i].gameObject.SetActiveRecursively(true);
			else
				showIcon[i].gameObject.SetActiveRecursively(false);
		}
	}
	
	public void ButtonShare(){
		
		// The flag mirrors the tween direction: true plays it forward and false plays it back.
		panelShare=!panelShare;
		
		panel_Share.Play(panelShare);
		
	}
	public void ButtonLevelShare(){
		panelLevelShare=!panelLevelShare;
		panel_Level_Share.Play(panelLevelShare);
	}
	
	
	void ShowMove(){
		
	}
	
	void ShowAttack(){
		
	}
	
	public void ButtonShareSina(){
		ZDK.StartSinaWeibo("YOUR_APP_KEY", "YOUR_APP_SECRET", "http://www.sina.com.cn/callback", ""+ShowText.GetShareText(),Application.persistentDataPath+"/300_450.png");
	
	}
	
	public void ButtonTwitter(){
		
		ZDK.StartTwitter();
	}
	
	public void ButtonFaceBook(){
		ZDK.ShareFaceBook();
	}
	
	public void ShowMessage(string Mes,Color State){
		showA=2;
		showMessageLabel.text=Mes;
		showMessageLabel.color=State;
		
		UpdateShowDiamond();
	}
	
	public void UpdateShowDiamond(){
		// The diamonds are shown only while HaveShare is 0, which includes the key never having
		// been saved.
		int haveShare=PlayerPrefs.GetInt("HaveShare");
		bool show=false;
		if(haveShare==0)
			show=true;
		
		
		foreach (UISprite sprite in showDiamond) {
			sprite.enabled=show;
		}
	}
	
	public void ButtonReceive(){
		// Closes the reward panel and checks again; the flag saved on the first run keeps the
		// activity from starting a second time.
		panelReceive.Play(false);
		CheckActivity();
	}
	
	
	
}
