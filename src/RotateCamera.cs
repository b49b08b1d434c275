/*
 * Orbits a camera around this object: move turns it about Y, raises or lowers the camera within
 * camYLimit, then re-aims the camera.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour
{
	public float sensitivity = 1f;
	public Transform cam;
	public Vector2 camYLimit;

	void Start()
	{
		cam.LookAt(transform.position);
	}

	public void move(float dX, float dY)
	{
		transform.shiftEulerY(dX * sensitivity);
		cam.shiftPositionY(-dY * sensitivity);
		cam.localPosition = new Vector3(cam.localPosition.x, Mathf.Clamp(cam.localPosition.y, camYLimit.x, camYLimit.y), cam.localPosition.z);
		cam.LookAt(transform.position);
	}
}
