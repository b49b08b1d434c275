using UnityEngine;

/// <summary>
/// Holds whether NGUI's touch is down on this button.
/// </summary>
public class IsPressedButton : MonoBehaviour
{
	public bool isPressed;

	void OnPress(bool pressed)
	{
		isPressed = pressed;
	}
}
