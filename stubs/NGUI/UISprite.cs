// Stand-in for NGUI's UISprite: a picture's size on screen, drawn by nothing.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Vector2 localSize;
}
