using UnityEngine;

/// <summary>
/// Sits on the main camera: the fighting field in world units, and whether the round is over.
/// </summary>
public class Game : MonoBehaviour {
	public Rect Arena;
	public bool isfinished;
}
