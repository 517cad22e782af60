// Stand-in for the MiniJSON plug-in: Deserialize only, handing the parsing on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON {
	public static class Json {
		/// <summary>
		/// Gives a List&lt;object&gt;, Dictionary&lt;string, object&gt;, string, long, double, bool or null; null for text
		/// that is not JSON.
		/// </summary>
		public static object Deserialize(string json) {
			try {
				using (JsonDocument document = JsonDocument.Parse(json))
					return Read(document.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		static object Read(JsonElement element) {
			switch (element.ValueKind) {
				case JsonValueKind.Array:
					return element.EnumerateArray().Select(Read).ToList();
				case JsonValueKind.Object:
					return element.EnumerateObject().ToDictionary(property => property.Name, property => Read(property.Value));
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long integer;
					return element.TryGetInt64(out integer) ? (object)integer : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
