using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Data read from an XML document's root element by Parse, which subclasses override.
/// </summary>
public class XmlInfo {
	public XmlInfo() {
	}

	///<summary>Reads the TextAsset that Resources holds under assetName.</summary>
	public XmlInfo(string assetName) : this(Load(assetName)) {
	}

	public XmlInfo(XmlDocument xml) {
		Parse(xml.DocumentElement);
	}

	///<summary>XmlInfo holds no data of its own, so there is nothing here to read.</summary>
	public virtual void Parse(XmlNode xml) {
	}

	protected string ParseString(XmlNode node) {
		return node == null ? string.Empty : node.Value;
	}

	protected float ParseFloat(XmlNode node) {
		return node == null ? 0f : float.Parse(node.Value, CultureInfo.InvariantCulture);
	}

	private static XmlDocument Load(string assetName) {
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(Resources.Load<TextAsset>(assetName).text);
		return xml;
	}
}
