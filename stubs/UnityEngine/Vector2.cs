// Stand-in for UnityEngine.Vector2.
namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public override string ToString() => "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")";
}
