using UnityEngine;

/// <summary>
/// One map sprite per track, with the parameters MinimapCalculator works out for it.
/// </summary>
public class MinimapPanel : MonoBehaviour
{
	public GameObject[] trackMaps;
	public MapParameters[] parameters;

	[System.Serializable]
	public class MapParameters
	{
		public float mapRatioPan;
		public Vector2 mapOffsetPan;
	}
}
