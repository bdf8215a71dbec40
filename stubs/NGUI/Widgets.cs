// Replacement for the NGUI widgets this game uses: labels and sprites hold what they show.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

/// <summary>
/// Holds nothing here; NGUI's UISprite has an atlas and a sprite name.
/// </summary>
public class UISprite : MonoBehaviour { }

public class UIFilledSprite : MonoBehaviour
{
	public Color color = Color.white;
	public float fillAmount = 1;
}

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name;
		public Rect outer;
	}

	public Material material;
	public List<Sprite> sprites = new List<Sprite>();

	public Sprite GetSprite(string spriteName)
	{
		foreach (Sprite sprite in sprites)
			if (sprite.name == spriteName)
				return sprite;
		return null;
	}
}
