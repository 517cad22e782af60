using UnityEngine;

/// <summary>
/// A touch button; it takes no press while enable is false.
/// </summary>
public class MButton : MonoBehaviour {
	public bool enable = true;
}
