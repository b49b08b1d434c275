// Stand-in for NGUI's UILabel: a text on screen, drawn by nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}
