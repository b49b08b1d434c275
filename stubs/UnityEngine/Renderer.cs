// Stand-in for UnityEngine.Renderer: draws nothing; material gives the renderer its own copy of the shared one.
namespace UnityEngine;

public class Renderer : Component
{
	public Material sharedMaterial = new Material();
	private bool instanced;

	public Material material
	{
		get
		{
			if (!instanced)
			{
				sharedMaterial = new Material(sharedMaterial);
				instanced = true;
			}
			return sharedMaterial;
		}
	}
}
