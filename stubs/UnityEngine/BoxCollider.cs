// Stand-in for UnityEngine.BoxCollider: an axis-aligned box at its transform.
namespace UnityEngine;

public class BoxCollider : Collider
{
	public Vector3 center;
	public Vector3 size = Vector3.one;

	internal Vector3 min => transform.position + Vector3.Scale(center, transform.lossyScale) - Vector3.Scale(size, transform.lossyScale) / 2f;
	internal Vector3 max => min + Vector3.Scale(size, transform.lossyScale);
}
