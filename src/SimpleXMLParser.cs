using UnityEngine; 
using System;
// XMLNode and XMLNodeList
using System.Collections;

// XMLNodeList extends ArrayList
public class XMLNodeList : ArrayList {
	// Pop Method
	public XMLNode Pop() {
		// Calling Pop on an empty list throws, because it indexes Count-1.
		// Fetch the last element
		XMLNode end = (XMLNode)this[this.Count-1];

		// Remove the last element
		this.Remove(end);

		// Return the Last XML Node
		return end;
	}

	// Push Method
	public int Push(XMLNode item) {
		// Returns the new count after the add.
		this.Add( item );

		// Return the Count - makes for unique node identifiers
		return this.Count;
	}
}



// XMLNode extends Hashtable
public class XMLNode : Hashtable {

	// GetNodeList Method, parses for node list
	public XMLNodeList GetNodeList(string path) {
		return GetObject(path) as XMLNodeList;
	}

	// GetNode Method, parses for single node
	public XMLNode GetNode(string path) {
		return GetObject(path) as XMLNode;
	}

	// GetValue Method, parses for single node value
	public string GetValue(string path) {
		return GetObject(path) as string;
	}

	// GetObject to Assist with XML path Parsing
	private object GetObject(string path) {
		// Split the xml path by > node serperator
		string[] nodes = path.Split('>');
		// A path such as "a>b>2>c" looks up a key in each node. A segment that resolves to a list
		// makes the next segment an integer index into that list.
		XMLNode node = this;
		XMLNodeList list = null;
		bool hasChildList = false;

		// Loop through each node
		for (int n = 0; n < nodes.Length; n++) {
			if (hasChildList) {
				// Retrieve the node from the previous list
				node = (XMLNode)list[Int32.Parse(nodes[n])];
				hasChildList = false;
			} else {
				// A missing key yields null.
				object current = node[nodes[n]];

				// If this is a list then retrieve the list and set our
				// hasChildList flag
				if (current is ArrayList) {
					// Any ArrayList stored in a node has to be an XMLNodeList for this cast to
					// succeed.
					list = (XMLNodeList)current;
					hasChildList = true;
				} else {
					// Anything that is not a list ends the path
					return current;
				}
			}
		}

		// Return final Node
		if (hasChildList)
			return list;
		else
			return node;
	}
}
