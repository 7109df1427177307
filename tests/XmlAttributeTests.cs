/*
 * Checks that ReadIntAttribute and ReadFloatAttribute parse attribute text apart from the thread's
 * culture, and return -1 and 0 when an attribute is absent, not a number, or read from a node that
 * has no attributes.
 */
using System.Globalization;
using System.Threading;
using System.Xml;
using Xunit;

public unsafe class XmlAttributeTests {
    static XmlElement Element() {
        var document = new XmlDocument();
        document.LoadXml("<item width=\"12\" scale=\"1.5\" bad=\"x\"/>");
        return document.DocumentElement;
    }

    [Fact]
    public void AttributesAreReadAsNumbersInAnyCulture() {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try {
            // German culture uses a comma for decimals, so "1.5" still giving 1.5 shows the parse
            // does not follow the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            XmlElement item = Element();
            Assert.Equal(12, Module1.ReadIntAttribute(item, Native.Wide("width")));
            Assert.Equal(1.5f, Module1.ReadFloatAttribute(item, Native.Wide("scale")));
        } finally {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void MissingOrUnreadableAttributesGiveTheDefaults() {
        XmlElement item = Element();
        // A text node carries no attributes, so even a name that exists on the element must give
        // the defaults.
        XmlNode text = item.OwnerDocument.CreateTextNode("12");
        foreach (XmlNode node in new[] { item, text }) {
            foreach (string name in new[] { "none", "bad" }) {
                Assert.Equal(-1, Module1.ReadIntAttribute(node, Native.Wide(name)));
                Assert.Equal(0f, Module1.ReadFloatAttribute(node, Native.Wide(name)));
            }
        }
    }
}
