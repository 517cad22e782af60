using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new scene for each test: an 800x480 screen with no banner, and the main camera (size 5) with its Game. What the
/// scripts write to the console is kept in Output.
/// </summary>
public abstract class SceneTest : IDisposable {
	protected readonly Game game;
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected SceneTest() {
		Engine.Unload();
		Screen.SetResolution(800, 480, true);
		MBanner.width = MBanner.height = 0;
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		game = camera.AddComponent<Game>();
		game.Arena = new Rect(-7.5f, -4, 15, 8);
		Console.SetOut(output);
	}

	protected string Output { get { return output.ToString(); } }

	protected static FieldInfo Field(object target, string name) {
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
	}

	protected static void Frames(int count) {
		for (int frame = 0; frame < count; frame++)
			Engine.Frame();
	}

	public void Dispose() {
		Console.SetOut(console);
		MApplication.instance.pause = false;
	}
}
