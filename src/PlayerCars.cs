/*
 * Scene singleton that only exposes the player car prefabs to other code.
 */
using UnityEngine;

public class PlayerCars : CustomUnitySingleton<PlayerCars>
{
	public GameObject [] playerCarPrefab;
}
