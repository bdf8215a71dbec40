// The start: builds the menu scene in code (the objects and fields Unity's scene would hold), runs it
// on the engine stand-in, prints what the menu shows, then takes typed clicks, one a line:
// a menu button's method name with an optional number ("NewGame", "SelectLevel 2", "ToGame"),
// or "Escape" for the back key.
using System;
using UnityEngine;

public static class Program {
	
	/// <summary>
	/// Run(1) plays about 50 frames of 0.02 seconds before the first Show, so Awake and Start have
	/// already run for the behaviours on active objects.
	/// </summary>
	public static void Main(){
		ZMenu menu=BuildMenu();
		Host.Run(1);
		Show(menu);
		string line;
		while((line=Console.ReadLine())!=null){
			// Runs of spaces give no empty words; a blank line gives none and is skipped with no
			// echo and no frame.
			string[] words=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
			if(words.Length==0)
				continue;
			Console.WriteLine("> "+line);
			// The key counts only in the first frame of the next Run, because Host clears the keys
			// at the end of every frame.
			if(words[0]=="Escape")
				Host.Press(KeyCode.Escape);
			else if(words.Length>1)
				menu.gameObject.SendMessage(words[0],int.Parse(words[1]));
			else
				menu.gameObject.SendMessage(words[0]);
			Host.Run(1);
			Show(menu);
		}
	}
	
	/// <summary>
	/// The new object adds itself to the scene list Host runs, and its Awake waits for the next
	/// frame, so fields set after Add are in place first.
	/// </summary>
	static T Add<T>(string Name) where T:Component,new(){
		return new GameObject(Name).AddComponent <T>();
	}
	
	public static ZMenu BuildMenu(){
		// These two are not linked to the menu here; they are only placed in the scene.
		Add<ZPurchase>("ZPurchase");
		Add<Share>("Share");
		
		ZMenu menu=Add<ZMenu>("Menu");
		menu.zSound=Add<ZSound>("ZSound");
		menu.menuObject=new GameObject("Panel_Menu");
		menu.levelObject=new GameObject("Panel_Level");
		menu.showPanel=new GameObject[]{menu.menuObject,menu.levelObject};
		menu.newGameOkObject=new GameObject("NewGameOk");
		menu.helpObject=new GameObject("Help");
		menu.aboutObject=new GameObject("About");
		// Because these three start inactive, Show lists them as open only once something turns
		// them back on.
		foreach(GameObject panel in new GameObject[]{menu.newGameOkObject,menu.helpObject,menu.aboutObject})
			panel.SetActiveRecursively(false);
		menu.showLevel=new GameObject("ShowLevel");
		menu.showHitObject=new GameObject("ShowHit");
		menu.bgMesh=Add<MeshRenderer>("Bg");
		menu.showLevelInfromation=Add<UILabel>("LevelInfromation");
		menu.goldText=Add<UILabel>("Gold");
		menu.helpLabel=Add<UILabel>("HelpText");
		menu.aboutLabel=Add<UILabel>("AboutText");
		menu.newGameShow=Add<UILabel>("NewGameText");
		menu.showHitText=Add<UILabel>("HitText");
		menu.showMessageLabel=Add<UILabel>("Message");
		menu.bodyText=Add<UILabel>("ReceiveText");
		menu.menu_0=Add<TweenScale>("Menu_0");
		menu.level=Add<TweenScale>("Level");
		menu.panel_Share=Add<TweenScale>("Panel_Share");
		menu.panel_Level_Share=Add<TweenScale>("Panel_Level_Share");
		menu.panelReceive=Add<TweenPosition>("Panel_Receive");
		menu.showDiamond=new UISprite[]{Add<UISprite>("Diamond_0"),Add<UISprite>("Diamond_1")};
		menu.showIcon=new GameObject[3];
		for(int i=0;i<menu.showIcon.Length;i++)
			menu.showIcon[i]=new GameObject("Icon_"+(LevelOptation.LevelType)i);
		
		// 25 buttons, one per entry of LevelOptation.LevelTypes and per character of the saved
		// unlock string.
		menu.levelButton=new ZLevelButton[25];
		for(int i=0;i<menu.levelButton.Length;i++){
			ZLevelButton button=Add<ZLevelButton>("Level_"+i);
			button.indext=i;
			button.zMenu=menu;
			button.transform.position=new Vector3(i*0.5f,0,0);
			button.levelLabel=Add<UILabel>("Level_"+i+"_Label");
			// Labels count from 1, so button 0 shows "1".
			button.levelLabel.text=(i+1)+"";
			button.selectSprite=Add<UISprite>("Level_"+i+"_Select");
			button.lockSprite=Add<UISprite>("Level_"+i+"_Lock");
			button.unlockCountLabel=Add<UILabel>("Level_"+i+"_Count");
			button.goldLabel=Add<UILabel>("Level_"+i+"_Gold");
			menu.levelButton[i]=button;
		}
		return menu;
	}
	
	static void Show(ZMenu menu){
		Console.WriteLine("gold: "+menu.goldText.text);
		Console.WriteLine("hint: "+menu.showHitText.text);
		Console.WriteLine("level: "+menu.showLevelInfromation.text);
		string open="";
		foreach(GameObject panel in new GameObject[]{menu.menuObject,menu.levelObject,menu.newGameOkObject,menu.helpObject,menu.aboutObject})
			if(panel.activeInHierarchy)
				open+=" "+panel.name;
		Console.WriteLine("open:"+open);
		if(menu.showA>0)
			Console.WriteLine("message: "+menu.showMessageLabel.text);
		// Empty until something calls Application.LoadLevel; after that it is the last name
		// loaded.
		Console.WriteLine("loaded: "+Application.loadedLevelName);
	}
}
