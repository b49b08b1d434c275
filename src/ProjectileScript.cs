/*
 * Moves a projectile along its own forward and down axes each frame and removes it after lifeTime
 * seconds. In the physics step it raycasts 5 units ahead. On a hit it spawns an explosion under
 * the ProjectileContainer holder, resets an AI racer hit on layer 10, and destroys itself.
 */
using UnityEngine;

public class ProjectileScript : MonoBehaviour {
	public GameObject explosion;
	public float speedH = 1.0f;
	public float speedV = 1.0f;
	public float lifeTime = 10.0f;

	float startTime;

	// Use this for initialization
	void  Start (){
		startTime = Time.time;
	}
	
	void FixedUpdate()
	{
		CheckColission();
	}
	
	// Update is called once per frame
	void  Update (){
		// Both speeds are units per second in the projectile's own frame, so speedV makes it sink
		// along its local down axis.
		gameObject.transform.position += gameObject.transform.rotation * Vector3.forward * speedH * Time.deltaTime;
		gameObject.transform.position += gameObject.transform.rotation * Vector3.down * speedV * Time.deltaTime;
		if(Time.time > startTime + lifeTime){
			Destroy(gameObject);
		}
	}
	
	void CheckColission()
	{		
		RaycastHit hit;	
		if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, 5.0f)) 
		{
			GameObject explosionInstance = (GameObject)Instantiate(explosion, transform.position, transform.rotation);
			explosionInstance.transform.parent = CustomUnitySingleton<ProjectileContainer>.Instance.projectileContainer.transform;

			if(hit.collider.gameObject.layer == 10)
			{
				// The AI component is looked up two levels above the hit collider, so that
				// collider needs a parent and a grandparent.
				if(hit.collider.transform.parent.parent.GetComponent<RacingGameKit.Racers.RGK_Racer_Basic_AI>())
				{
					hit.collider.transform.parent.parent.GetComponent<RacingGameKit.Racers.RGK_Racer_Basic_AI>().RecoverCar();
				}
			}


			Destroy (gameObject);			
		}
	}
}
