// Stand-in for the sprite plug-in's components: plain holders of what the screen would show.
using UnityEngine;

public class exSprite : Component
{
	public Vector2 scale = new Vector2 (1, 1);
	public Color color = new Color (1, 1, 1);
}

public class exSpriteFont : Component
{
	public string text = "";
	public Color topColor = Color.black, botColor = Color.black;
}
