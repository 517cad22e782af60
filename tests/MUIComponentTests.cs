/*
 * Places test elements on the screen and checks their edges in world units after a frame, after
 * setAligment, and after a switch to portrait, including when a deep corner alignment is given up.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// At 800x480 with the camera's size 5, the view spans x -8.33..8.33 and y -5..5, a world unit is 48 screen pixels and
/// scaleFactor is 0.48; each element's sprite is 100x100 pixels, one world unit.
/// </summary>
public class MUIComponentTests : SceneTest {
	class Element : MUIComponent {
		public Vector2 placedAtInit;

		protected override void OnInit() {
			// Recording x and y here shows the element is already placed when OnInit runs.
			placedAtInit = new Vector2(x, y);
		}
	}

	static Element Make(MUIComponent.AligmentType aligment, float paddingX = 0, float paddingY = 0) {
		GameObject made = new GameObject(aligment.ToString());
		made.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(.5f, .5f));
		Element element = made.AddComponent<Element>();
		element.aligment = aligment;
		element.aligmentPadding = new Vector2(paddingX, paddingY);
		return element;
	}

	static void Edges(float left, float bottom, Element element) {
		Assert.Equal(left, element.x - element.width_clear / 2, 3);
		Assert.Equal(bottom, element.y - element.height_clear / 2, 3);
	}

	[Fact]
	public void PlacesEachElementAgainstTheScreenOrTheBanner() {
		MBanner.width = 320;
		MBanner.height = 48;
		Element corner = Make(MUIComponent.AligmentType.TOP_LEFT);
		// Padding is in sprite pixels scaled by scaleFactor: 150 × 0.48 = 72 screen pixels, 1.5
		// units, so the bottom edge lands at 1.
		Element centre = Make(MUIComponent.AligmentType.CENTER, 0, 150);
		Element bottom = Make(MUIComponent.AligmentType.BOTTOM_CENTER);
		Engine.Frame();

		Edges(-8.333f, 4, corner);
		Assert.Equal(new Vector2(-7.833f, 4.5f).ToString(), corner.placedAtInit.ToString());
		Edges(-0.5f, 1, centre);
		Edges(-0.5f, -4, bottom);

		// Here -50 × 0.48 = -24 screen pixels, half a unit, moving the element left and down from
		// the corner; the next call without padding puts it flush again.
		centre.setAligment(MUIComponent.AligmentType.TOP_RIGHT, new Vector2(-50, -50));
		Edges(8.333f - 1.5f, 4 - 0.5f, centre);
		centre.setAligment(MUIComponent.AligmentType.TOP_RIGHT);
		Edges(8.333f - 1, 4, centre);
	}

	[Fact]
	public void DeepCornersStayDeepOnlyInLandscapeBesideTheBanner() {
		MBanner.width = 320;
		MBanner.height = 48;
		Element fits = Make(MUIComponent.AligmentType.BOTTOM_LEFT_DEEP);
		Element padded = Make(MUIComponent.AligmentType.BOTTOM_LEFT_DEEP, 50);
		Element wide = Make(MUIComponent.AligmentType.BOTTOM_RIGHT_DEEP);
		wide.transform.localScale = new Vector3(6, 1, 1);
		Engine.Frame();
		Assert.Equal(MUIComponent.AligmentType.BOTTOM_LEFT_DEEP, fits.aligment);
		Edges(-8.333f, -5, fits);
		Assert.Equal(MUIComponent.AligmentType.BOTTOM_LEFT_DEEP, padded.aligment);
		// Six units is too wide to fit beside the banner, so the alignment is rewritten to
		// BOTTOM_RIGHT and the element sits above the banner's 48 pixels, one unit.
		Assert.Equal(MUIComponent.AligmentType.BOTTOM_RIGHT, wide.aligment);
		Edges(8.333f - 6, -4, wide);

		Screen.SetResolution(480, 800, true);
		fits.OnResize();
		Assert.Equal(MUIComponent.AligmentType.BOTTOM_LEFT, fits.aligment);
		// In portrait a unit is 800 / 10 = 80 pixels, so x spans -3..3 and the banner lifts the
		// bottom by 0.6.
		Edges(-3, -5 + 48 / 80f, fits);
	}
}
