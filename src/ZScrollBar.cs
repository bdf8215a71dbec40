/*
 * Shows a value from 0 to 1 as a bar split into colorCount bands, with each band filling in the
 * next color over the previous one. SetScrollValue sets the target, and Update eases showValue
 * toward it and redraws.
 */
using UnityEngine;

public class ZScrollBar : MonoBehaviour {

	public UIFilledSprite foreGround;
	public UIFilledSprite backGtoudn;
	public Color[] allColor;
	protected Color[] showColor = new Color[]{new Color(0,0,0),
		new Color(0.5411765f,0.003921569f,0.8352941f),
		new Color(0,0.18431373f,0.85490197f),
		new Color(0.003921569f,0.7411765f,0.019607844f),
		new Color(0.99607843f,0.84705883f,0.007843138f),
		new Color(0.85490197f,0.003921569f,0.003921569f)
	};
	public int colorCount;
	public float scrollValue;

	public float showValue;
	public int colorShowCount;
	public float colorShowValue;

	protected bool isChangeValue;

	[ContextMenu("ShowColor")]
	public void ShowColor()
	{
		allColor = showColor;
	}




	// Use this for initialization
	void Start () {
	
	   StartShow ();
	}

	public void SetColorCount(int Indext)
	{
		colorCount = Indext;
	}

	public void StartShow()
	{
		UpdateScrollBar ();
	}

	public void SetScrollValue(float Value)
	{
		scrollValue = Value;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame the gap shrinks by its deltaTime fraction. Once within 0.0001, showValue
		// snaps to the target and isChangeValue triggers one last redraw.
		if(Mathf.Abs(scrollValue-showValue)>0.0001f)
		{
			if(scrollValue - showValue > 0)
			{
				showValue +=  Mathf.Abs(scrollValue - showValue) * Time.deltaTime;
			}
			else
			{
				showValue +=  -Mathf.Abs(scrollValue - showValue)*Time.deltaTime;
			}

			UpdateScrollBar();
			isChangeValue = true;
		}
		else
		{
			showValue = scrollValue;
			if(isChangeValue)
			{
				isChangeValue = false;
				UpdateScrollBar();
			}
		}


	}

	/// <summary>
	/// Picks the highest band i where showValue is at least i/colorCount. For example, colorCount 4
	/// and showValue 0.6 give band 2 with fill (0.6−0.5)/0.25 = 0.4. allColor needs at least
	/// colorCount+1 entries.
	/// </summary>
	void UpdateScrollBar()
	{
		float jue = 1.0f / colorCount;
		colorShowCount = 0;
		for(int i = colorCount-1;i>0;i--)
		{
			if(showValue >= jue * i)
			{
				colorShowCount = i;
				break;
			}
		}

		backGtoudn.color = allColor[colorShowCount];
		foreGround.color = allColor[colorShowCount+1];

		colorShowValue = (showValue - jue * colorShowCount)/jue;

		foreGround.fillAmount = colorShowValue;
	}


}
