/*
 * Scrolls the renderer's main texture vertically each frame at speed units per second.
 */
using UnityEngine;

public class Portal : MonoBehaviour {
private float offset = 1.0f;
	public int speed = 1;

	void Update ()
	{
		offset += Time.deltaTime * speed;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0,offset));
	}
}
