/*
 * On each enable, destroys the previous holder object and creates a fresh empty child for spawned
 * explosions, so those from earlier runs go with it.
 */
using UnityEngine;

public class ProjectileContainer : CustomUnitySingleton<ProjectileContainer> {

	public GameObject projectileContainer;

	private void OnEnable()
	{
		//destory old projectile gameobject
		GameObject.Destroy(projectileContainer);
		
		//create new one
		projectileContainer = new GameObject("ProjectileContainer");
		projectileContainer.transform.parent = this.transform;
	}


}
