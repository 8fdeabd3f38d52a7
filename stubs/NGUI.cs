// Stand-in for NGUI's widgets: only what the game's scripts read and write; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f);
	public float alpha { get => color.a; set => color.a = value; }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }
