/*
 * Drives a ButtonWithTimer over frames after one press, checking that the charge value, the
 * cropped fill sprite and the button's enabled flag move together, and that charging stops while
 * the application is paused or the game is finished.
 */
using UnityEngine;
using Xunit;

public class ButtonWithTimerTests : SceneTest {
	readonly MButton button;
	readonly SpriteRenderer fill;
	readonly ButtonWithTimer timer;

	public ButtonWithTimerTests() {
		GameObject made = new GameObject("skill button");
		fill = made.AddComponent<SpriteRenderer>();
		fill.sprite = Sprite.Create(new Texture2D(64, 128), new Rect(0, 0, 64, 128), new Vector2(.5f, .5f));
		button = made.AddComponent<MButton>();
		timer = made.AddComponent<ButtonWithTimer>();
		timer.fill = fill;
		timer.Initialization();
		timer.PushTheButton();
	}

	[Fact]
	public void RechargesOverTwentySecondsWhileTheFillGrows() {
		Assert.False(button.enable);
		Sprite given = fill.sprite;
		Engine.Frame();
		Sprite firstCrop = fill.sprite;
		// One frame adds about 0.001 of charge, which is 0.128 of a pixel of 128, yet the crop is
		// already one pixel tall.
		Assert.Equal(1, fill.sprite.rect.height);
		Frames(499);
		// Each new crop destroys the one before it, but the sprite given at setup is kept.
		Assert.True((bool)Field(firstCrop, "destroyed").GetValue(firstCrop));
		Assert.False((bool)Field(given, "destroyed").GetValue(given));
		Assert.Equal(0.5f, timer.value, 3);
		Assert.Equal(64, fill.sprite.rect.height, 2);
		Assert.Equal(64, fill.sprite.pivot.y, 2);
		Assert.False(button.enable);
		Frames(501);
		Assert.Equal(1f, timer.value);
		Assert.Equal(128, fill.sprite.rect.height);
		Assert.True(button.enable);
	}

	[Fact]
	public void NoChargeWhilePausedOrFinished() {
		Frames(100);
		float value = timer.value;
		MApplication.instance.pause = true;
		Frames(100);
		MApplication.instance.pause = false;
		game.isfinished = true;
		Frames(100);
		Assert.Equal(value, timer.value);
		game.isfinished = false;
		Engine.Frame();
		Assert.True(timer.value > value);
	}
}
