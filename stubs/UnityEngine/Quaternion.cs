// Stand-in for UnityEngine.Quaternion: rotations, with Unity's Euler order (z, then x, then y).
using System;

namespace UnityEngine;

public struct Quaternion
{
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

	public static Quaternion Euler(float x, float y, float z) => axis(Vector3.up, y) * axis(new Vector3(1f, 0f, 0f), x) * axis(Vector3.forward, z);

	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

	private static Quaternion axis(Vector3 a, float degrees)
	{
		float s = (float)Math.Sin(degrees * Math.PI / 360);
		return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(degrees * Math.PI / 360));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
		return new Vector3(r.x, r.y, r.z);
	}
}
