// Stand-in for UnityEngine.Transform: the hierarchy with local and world position, rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	internal readonly List<Transform> children = new List<Transform>();
	private Transform parentTransform;
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	// As in Unity, a new parent keeps the world position and rotation.
	public Transform parent
	{
		get => parentTransform;
		set
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			// Unlike Unity, localScale is kept, so a scaled new parent changes the world scale.
			attach(value);
			position = worldPosition;
			rotation = worldRotation;
		}
	}

	public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

	public Quaternion rotation
	{
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
	}

	public Vector3 position
	{
		get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
		set
		{
			if (parent == null)
			{
				localPosition = value;
				return;
			}
			Vector3 scale = parent.lossyScale;
			Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
			localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}
	}

	public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

	public void LookAt(Vector3 worldPosition)
	{
		Vector3 d = worldPosition - position;
		double degrees = 180 / Math.PI;
		rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2(d.x, d.z) * degrees), 0f);
	}

	internal void attach(Transform newParent)
	{
		(parentTransform?.children ?? PlayerLoop.roots).Remove(this);
		parentTransform = newParent;
		(newParent?.children ?? PlayerLoop.roots).Add(this);
	}
}
