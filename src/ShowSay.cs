/*
 * Shows a speech label at the speaker's position for ShowTime seconds; Update hides it once
 * Time.time passes the stored hide time.
 */
using UnityEngine;

public class ShowSay : MonoBehaviour {
	
	public UILabel showLabel;
	protected float hideTime;
	
	void Update () {
		if(showLabel.enabled&&Time.time>hideTime)
			showLabel.enabled=false;
	}
	
	public void ShowTexts(GameObject Speaker,string Text,float ShowTime){
		showLabel.text=Text;
		showLabel.transform.position=Speaker.transform.position;
		showLabel.enabled=true;
		hideTime=Time.time+ShowTime;
	}
}
