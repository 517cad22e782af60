/*
 * Runs MoreGames against a local cross-promotion server through a proxy that is set before each
 * component is made, checking the buttons and icons it logs, the store URL opened on a tap, and
 * the warnings written when the request or an icon load fails.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>
/// Through real requests: the http_proxy setting, here HttpClient.DefaultProxy, points them at the cross-promotion
/// server's stand-in on this machine.
/// </summary>
public class MoreGamesTests : SceneTest {
	static MoreGamesTests() {
		// Started once for the class, on the port that Open's default proxy points at.
		CrossPromServer.Start(8097);
	}

	static MoreGames Open(string bundleID, string proxy = "http://localhost:8097") {
		HttpClient.DefaultProxy = new WebProxy(proxy);
		MoreGames moreGames = new GameObject("more games").AddComponent<MoreGames>();
		moreGames.bundleID = bundleID;
		moreGames.AppListEnable = true;
		Frames(2);
		return moreGames;
	}

	[Fact]
	public void ListsTheOtherAppsWithTheirIconsAndOpensTheTappedOne() {
		Open("com.example.racer");
		Assert.Contains("button: Ragdoll Fighter on controls/pad", Output);
		Assert.Contains("button: Tiny Tanks", Output);
		Assert.DoesNotContain("button: Hill Racer", Output);
		Assert.Contains("texture 96x96 at (x:10.00, y:340.00, width:120.00, height:120.00)", Output);

		Engine.Frame("Tiny Tanks");
		Assert.EndsWith("OpenURL: market://details?id=com.example.tanks\n", Output);
		Engine.Frame(null, KeyCode.Escape);
		Engine.Frame("Tiny Tanks");
		// Splitting on OpenURL and dropping the first piece leaves one piece per call, so after
		// Escape the second tap opened nothing.
		Assert.Single(Output.Split("OpenURL")[1..]);
	}

	[Fact]
	public void FailuresAreReportedInTheLabel() {
		Object.Destroy(Open("").gameObject);
		Assert.DoesNotContain("OK!", Output);
		Assert.DoesNotContain("button:", Output);

		// With the proxy pointed at port 9, the post fails and a warning is written.
		Object.Destroy(Open("com.example.racer", "http://localhost:9").gameObject);
		Assert.Contains("Warning: can't post: ", Output);

		string apps = Path.GetTempFileName();
		File.WriteAllText(apps, "[{\"id\": \"gone\", \"name\": \"Gone\", \"url\": \"u\", \"img\": \"http://moregames.example/crossprom/icons/gone.png\"}]");
		using (CrossPromServer.Start(8098, apps))
			Open("com.example.racer", "http://localhost:8098");
		Assert.Contains("Warning: can't load icon: http://moregames.example/crossprom/icons/gone.png\n  404", Output);
	}
}
