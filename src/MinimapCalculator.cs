/*
 * Editor tool, run from the context menu, that derives the minimap scale and offset for one track
 * from this object's BoxCollider and the width of that track's map sprite, and stores them in the
 * MinimapPanel entry for that track.
 */
using UnityEngine;

public class MinimapCalculator : MonoBehaviour {

	public MinimapPanel minimapPanel;
	
	public enum Track
	{
		Track1 = 0,
		Track2 = 1,
		Track3 = 2,
		Track4 = 3
	}
	
	//variables
	public Track selectTrack;
	private int mapIndex;
	
	//methods
	[ContextMenu("Calculate Parameters")]
	public void CalculateParameters()
	{
		if(selectTrack == Track.Track1)
		{
			mapIndex = 0;
		}
		if(selectTrack == Track.Track2)
		{
			mapIndex = 1;
		}
		if(selectTrack == Track.Track3)
		{
			mapIndex = 2;
		}
		if(selectTrack == Track.Track4)
		{
			mapIndex = 3;
		}
		
		//select collider
		var areaCollider = GetComponent<BoxCollider>();
		
		// Only x sizes are compared, so the area and the map are treated as square.
		var mapSize = minimapPanel.trackMaps[mapIndex].GetComponent<UISprite>().localSize.x;
		var colliderSize = areaCollider.size.x;
		
		var centerX = areaCollider.center.x;
		var centerZ = areaCollider.center.z;
		
		// The ratio is negative map width over collider width; e.g. map 200, collider 100 and
		// center x 10 give ratio -2 and offsetX 20.
		var ratio = mapSize / colliderSize * -1;
		
		var offsetX = centerX * ratio * -1;
		var offsetZ = centerZ * ratio * -1;
		
		minimapPanel.parameters[mapIndex].mapRatioPan = ratio;
		minimapPanel.parameters[mapIndex].mapOffsetPan = new Vector2(offsetX, offsetZ);
	}
}
