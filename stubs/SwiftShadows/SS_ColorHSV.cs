// Stand-in for Swift Shadows' SS_ColorHSV: hue in degrees, saturation and value to an RGB colour.
using System;
using UnityEngine;

public class SS_ColorHSV
{
	private readonly float h, s, v;

	public SS_ColorHSV(float h, float s, float v)
	{
		this.h = h;
		this.s = s;
		this.v = v;
	}

	public Color ToColor()
	{
		float c = v * s;
		float x = c * (1 - Math.Abs(h / 60 % 2 - 1));
		float m = v - c;
		int sector = (int)(h / 60) % 6;
		float r = sector == 0 || sector == 5 ? c : sector == 1 || sector == 4 ? x : 0;
		float g = sector == 1 || sector == 2 ? c : sector == 0 || sector == 3 ? x : 0;
		float b = sector == 3 || sector == 4 ? c : sector == 2 || sector == 5 ? x : 0;
		return new Color(r + m, g + m, b + m);
	}
}
