using UnityEngine;

/// <summary>
/// The application's state and the screen's geometry, shared by the scripts through instance.
/// </summary>
public class MApplication {
	public static readonly MApplication instance = new MApplication();

	public bool pause;

	///<summary>The screen in pixels.</summary>
	public Rect viewArea { get { return new Rect(0, 0, Screen.width, Screen.height); } }

	///<summary>The part of the view the game is drawn in: all of it.</summary>
	public Rect gameArea { get { return viewArea; } }

	public bool isLandscape { get { return Screen.width > Screen.height; } }

	///<summary>Screen pixels of one unscaled pixel, at 100 unscaled pixels to a world unit.</summary>
	public float scaleFactor { get { return Screen.height / (Camera.main.orthographicSize * 200f); } }
}
