// Stand-in for UnityEngine.Physics: rays against boxes, and triggers that a box starts to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Physics
{
	private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	private static BoxCollider[] boxes() => PlayerLoop.active().SelectMany(go => go.GetComponents<BoxCollider>()).ToArray();

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
	{
		hitInfo = new RaycastHit();
		float nearest = maxDistance;
		foreach (BoxCollider box in boxes())
		{
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			Vector3 min = box.min, max = box.max;
			for (int i = 0; i < 3; i++)
			{
				if (direction[i] == 0f)
				{
					if (origin[i] < min[i] || origin[i] > max[i])
						exit = float.NegativeInfinity;
					continue;
				}
				float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
				enter = Math.Max(enter, Math.Min(a, b));
				exit = Math.Min(exit, Math.Max(a, b));
			}
			// A ray that starts inside a box does not hit it.
			if (enter >= 0f && enter <= exit && enter <= nearest)
			{
				nearest = enter;
				hitInfo.collider = box;
			}
		}
		return hitInfo.collider != null;
	}

	/// <summary>
	/// Unlike Unity, only the trigger's object gets OnTriggerEnter, no Rigidbody is needed, and
	/// OnTriggerExit is never sent.
	/// </summary>
	internal static void triggers()
	{
		BoxCollider[] all = boxes();
		foreach (BoxCollider trigger in all.Where(b => b.isTrigger))
			foreach (BoxCollider other in all.Where(b => b.gameObject != trigger.gameObject))
			{
				Vector3 a = trigger.min, b = trigger.max, c = other.min, d = other.max;
				bool overlap = a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
				if (!overlap)
					touching.Remove((trigger, other));
				else if (touching.Add((trigger, other)))
					trigger.gameObject.SendMessage("OnTriggerEnter", other);
			}
	}
}
