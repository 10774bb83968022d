using UnityEngine;

/// <summary>
/// Holds the current play state; it starts paused when the scene starts.
/// </summary>
public class GameState : MonoBehaviour {
	public enum GameCurrentState
		{
				Died,
				Running,
				Paued
		};
	public GameCurrentState currentState;
	// Use this for initialization
	void Start () {
		currentState=GameCurrentState.Paued;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
