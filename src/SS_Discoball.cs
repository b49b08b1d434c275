using UnityEngine;

public class SS_Discoball : MonoBehaviour
{
	public GameObject ShadowPrefab;
	public int LightsCount = 200;
	public float BallSize = 4f;
	
	// Use this for initialization
	void Start ()
	{
		// Without a prefab, no shadows are made.
		if (ShadowPrefab == null)
			return;
		
		for (int i = 0; i < LightsCount; ++i)
		{
			GameObject go = (GameObject) Instantiate(ShadowPrefab);
			SwiftShadow ss = go.GetComponent<SwiftShadow>();
			ss.LightSourceObject = transform;
			
			SS_ColorHSV hsv = new SS_ColorHSV(Random.Range(0f, 360f), 0.8f, 1f);
			Color color = hsv.ToColor();
			color.a = 0.8f;
			ss.Color32 = color;
			
			ss.gameObject.transform.parent = transform;
			// Dividing by the parent's lossyScale keeps the ball's scale from
			// multiplying the radius.
			ss.gameObject.transform.localPosition = Random.onUnitSphere.normalized * BallSize / transform.lossyScale.x;
		}
	}
}
