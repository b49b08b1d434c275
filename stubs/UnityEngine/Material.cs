// Stand-in for UnityEngine.Material: keeps its texture offsets.
using System.Collections.Generic;

namespace UnityEngine;

public class Material : Object
{
	private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

	/// <summary>
	/// Unity's Material has no parameterless constructor.
	/// </summary>
	public Material() { }

	public Material(Material source) => offsets = new Dictionary<string, Vector2>(source.offsets);

	public Vector2 mainTextureOffset => offsets.GetValueOrDefault("_MainTex");

	public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
}
