/*
 * Checks that ItemInfo fills its stats and names from item XML, whether it is loaded from an asset
 * by name or given as a parsed XmlDocument.
 */
using System.Globalization;
using System.Xml;
using Xunit;

public class ItemInfoTests {
	[Fact]
	public void LoadsAnItemByItsAssetName() {
		ItemInfo item = new ItemInfo("items/enemy");

		Assert.Equal(new object[] { 4.5f, 12f, 3.5f, "ninja", "red", "katana", "shuriken" },
			new object[] { item.maxSpeed, item.strenght, item.armor, item.chartype, item.charstyle, item.leftWeapon, item.rightWeapon });
	}

	[Fact]
	public void MissingAttributesGiveZeroOrEmptyAndNumbersIgnoreTheCulture() {
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Under de-DE the decimal separator is a comma, so armor reading 2.5 shows that numbers
		// are parsed without the current culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			XmlDocument xml = new XmlDocument();
			xml.LoadXml("<item armor=\"2.5\" leftWeapon=\"bo\" />");
			ItemInfo item = new ItemInfo(xml);

			Assert.Equal(new object[] { 0f, 0f, 2.5f, "", "", "bo", "" },
				new object[] { item.maxSpeed, item.strenght, item.armor, item.chartype, item.charstyle, item.leftWeapon, item.rightWeapon });
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}
}
