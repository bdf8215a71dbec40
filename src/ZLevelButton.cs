/*
 * Drives one level button's labels and sprites; a click marks only this button as selected among
 * all of the menu's buttons, then passes indext to the menu's SelectLevel.
 */
using UnityEngine;

public class ZLevelButton : MonoBehaviour {
	
	public int indext;
	public ZMenu zMenu;
	
	public UILabel levelLabel;
	public UISprite selectSprite;
	public UISprite lockSprite;
	public UILabel unlockCountLabel;
	public UILabel goldLabel;
	
	public void SetIsSelect(bool State){
		selectSprite.enabled=State;
	}
	
	public void SetShowColor(bool State){
		if(State)
			levelLabel.color=Color.white;
		else
			levelLabel.color=new Color(0.5f,0.5f,0.5f);
	}
	
	public void SetUnlockLevel(int State){
		// State 0 shows the lock; any other value hides it and is shown as the count text.
		lockSprite.enabled=State==0;
		unlockCountLabel.text=State+"";
	}
	
	public void SetShowUnLocokCount(bool State){
		unlockCountLabel.enabled=State;
	}
	
	public void SetReduceGold(int Gold){
		goldLabel.text=Gold+"";
	}
	
	void OnClick(){
		foreach(ZLevelButton button in zMenu.levelButton){
			button.SetIsSelect(button==this);
		}
		zMenu.SelectLevel(indext);
	}
}
