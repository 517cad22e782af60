/*
 * Builds a small tree of XMLNode and XMLNodeList and reads it back through paths whose parts,
 * split by '>', are keys or list indexes.
 */
using Xunit;

public class XMLNodeTests {
	[Fact]
	public void PathsRunThroughListIndexesAndMissingKeysGiveNull() {
		XMLNode root = new XMLNode();
		XMLNodeList items = new XMLNodeList();
		root["items"] = items;
		foreach (string name in new[] { "katana", "shuriken" }) {
			XMLNode item = new XMLNode();
			item["name"] = name;
			// Push returns the list's count after adding.
			Assert.Equal(items.Count + 1, items.Push(item));
		}

		Assert.Equal("shuriken", root.GetValue("items>1>name"));
		Assert.Same(items[0], root.GetNode("items>0"));
		Assert.Same(items, root.GetNodeList("items"));
		Assert.Null(root.GetValue("armour>0>name"));
		Assert.Equal("shuriken", items.Pop()["name"]);
		Assert.Single(items);
	}
}
