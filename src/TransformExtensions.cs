using UnityEngine;

public static class TransformExtensions
{
	/// <summary>
	/// Turns about the parent's y axis by degrees.
	/// </summary>
	public static void shiftEulerY(this Transform transform, float degrees)
	{
		transform.localRotation = Quaternion.Euler(0f, degrees, 0f) * transform.localRotation;
	}

	public static void shiftPositionY(this Transform transform, float amount)
	{
		transform.localPosition += Vector3.up * amount;
	}
}
