using UnityEngine;

/// <summary>
/// The race screen. The race is running while it is shown.
/// </summary>
public class GameHud : MonoBehaviour
{
	public enum GameState
	{
		Menu,
		Game
	}

	public GameState currentState;

	void OnEnable()
	{
		currentState = GameState.Game;
	}

	void OnDisable()
	{
		currentState = GameState.Menu;
	}
}
