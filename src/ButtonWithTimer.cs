using System.Linq;
using UnityEngine;

/// <summary>
/// After a press the button stays disabled for restime seconds while the fill bar grows with the
/// progress value (0..1).
/// </summary>
public class ButtonWithTimer : MonoBehaviour
{
	bool isactive;
	float timer;
	public float value;
	private float fillWidth;
	private float fillHeight;
	public SpriteRenderer fill;
	private Sprite cropped;
	MButton thisbutton;
	Game thisgame;

	private float restime = 20.0f;
	
	public void Initialization ()
	{
		value = 0f;
		fillWidth = fill.sprite.rect.width;
		fillHeight = fill.sprite.rect.height;
		thisbutton = gameObject.GetComponent<MButton>();
		thisgame = Camera.main.GetComponent<Game> ();
	}

	public void PushTheButton ()
	{
		isactive = false;
		timer = 0f;
		thisbutton.enable = false;
	}
	private void activateButton ()
	{
		isactive = true;
		thisbutton.enable = true;
	}


	private void Update ()
	{
		// Recharge stops while the app is paused or the game is finished.
		if (MApplication.instance.pause || thisgame.isfinished)
						return;
		if (!isactive) {
			timer += Time.deltaTime;
			value = timer / restime;
			if (value >= 1.0f) {
				value = 1.0f;
				activateButton ();
			}
			Rect rect = new Rect (0f,0f, fillWidth , Mathf.Max(1, value * fillHeight));
			// The crop is value*fillHeight tall but at least 1 px. A pivot y of 0.5/value keeps
			// the pivot at the centre of the full sprite. At value 0.5 the pivot sits at the top
			// of the half-height crop.
			// Only the previous crop made here is destroyed, never the sprite the button was given.
			Sprite old = cropped;
			cropped = fill.sprite = Sprite.Create(fill.sprite.texture,rect,new Vector2(0.5f,(value>0f)?0.5f/value:0f));
			if (old != null)
				Destroy (old);
		}
	}
}
