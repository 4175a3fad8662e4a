// Stand-in for NGUI's UISprite and UILabel: what they hold is what the host prints as the screen.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float alpha = 1;
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
