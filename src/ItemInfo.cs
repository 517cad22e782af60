/*
 * Holds item stats and character settings read from XML attributes. Parse lets the base class read
 * its part of the node, then copies seven attributes into private fields, which the read-only
 * properties expose.
 */
using UnityEngine;
using System.Xml;

public class ItemInfo:XmlInfo{
	public ItemInfo():base(){
	}
	
	public ItemInfo(string assetName):base(assetName){
	}
	
	public ItemInfo(XmlDocument xml):base(xml){
	}

	public float maxSpeed{ get { return _maxSpeed; } }
	public float strenght{ get { return _strenght; } }
	public float armor{ get { return _armor; } }
	public string chartype{ get { return _chartype; } }
	public string charstyle{get { return _charstyle;}}
	public string leftWeapon{get { return _leftWeapon;}}
	public string rightWeapon{get { return _rightWeapon;}}

	//------------------------------------

	private float _maxSpeed;
	private float _strenght;
	private float _armor;
	/// <summary>
	/// Strings start empty, not null, so the getters return a value even before Parse runs.
	/// </summary>
	private string _chartype = string.Empty;
	private string _charstyle = string.Empty;
	private string _leftWeapon = string.Empty;
	private string _rightWeapon = string.Empty;
	
	//-----------------------------------------
	
	public override void Parse(XmlNode xml){
		// The base class parses the same node before the item attributes are read.
		base.Parse(xml);
		_chartype = ParseString(xml.Attributes.GetNamedItem("chartype"));
		_maxSpeed = ParseFloat(xml.Attributes.GetNamedItem("maxSpeed"));
		// The key is spelled "strenght", so the XML must use that spelling for this value to be
		// read.
		_strenght = ParseFloat(xml.Attributes.GetNamedItem("strenght"));
		_armor = ParseFloat(xml.Attributes.GetNamedItem("armor"));
		_charstyle = ParseString(xml.Attributes.GetNamedItem("charstyle"));
		_leftWeapon = ParseString(xml.Attributes.GetNamedItem("leftWeapon"));
		_rightWeapon = ParseString(xml.Attributes.GetNamedItem("rightWeapon"));
	}
}
