// Stand-in for Swift Shadows' SwiftShadow: a shadow's light and colour, drawn by nothing.
using UnityEngine;

public class SwiftShadow : MonoBehaviour
{
	public Transform LightSourceObject;
	public Color Color32;
}
