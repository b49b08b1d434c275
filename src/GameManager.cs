/*
 * A persistent singleton that holds the bundle id and whether this is a mobile or web build.
 */
using UnityEngine;

public class GameManager : CustomUnitySingletonPersistent<GameManager>
{
	public enum GameType
	{
		Mobile,
		Web
	}

	public string bundleId;
	public GameType gameType;
}
