// Stand-in for the cross-promotion server (MoreGames.URL), not the real service. It listens on this machine only, and
// the http_proxy setting sends the requests for its host here. A POST with the field id gets the apps of the data file
// but that one, as a JSON array of {name, url, img}; their icons are served from icons/ (blank placeholders).
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class CrossPromServer {
	/// <summary>Starts serving on localhost:port; appsFile defaults to the apps.json beside the program.</summary>
	public static WebApplication Start(int port, string appsFile = null) {
		appsFile = appsFile ?? Path.Combine(AppContext.BaseDirectory, "apps.json");
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Add("http://localhost:" + port);
		app.MapPost("/crossprom/returnapp.php", async (HttpRequest request) => {
			string id = (await request.ReadFormAsync())["id"];
			JsonNode[] others = JsonNode.Parse(File.ReadAllText(appsFile)).AsArray()
				.Where(other => (string)other["id"] != id)
				.Select(other => new JsonObject { ["name"] = (string)other["name"], ["url"] = (string)other["url"], ["img"] = (string)other["img"] })
				.ToArray<JsonNode>();
			return Results.Text(new JsonArray(others).ToJsonString(), "application/json");
		});
		app.MapGet("/crossprom/icons/{file}", (string file) => {
			string path = Path.Combine(AppContext.BaseDirectory, "icons", Path.GetFileName(file));
			return File.Exists(path) ? Results.File(path, "image/png") : Results.NotFound();
		});
		app.Start();
		return app;
	}
}
