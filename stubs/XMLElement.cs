// Stand-in for NanoXML's XMLElement, outside code that no registry serves: only the members XMLParser
// calls. Parsing and writing are handed on to System.Xml.
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

public class XMLElement
{
	XElement element = new XElement("element");

	public void setTagName(string name) { element.Name = name; }
	public string getName() { return element.Name.LocalName; }
	public void setAttribute(string name, object value) { element.SetAttributeValue(name, value); }
	public object getAttribute(string name) { return (string)element.Attribute(name); }
	public void addChild(XMLElement child) { element.Add(child.element); }
	public int countChildren() { return element.Elements().Count(); }

	public IEnumerator enumerateChildren()
	{
		return element.Elements().Select(e => new XMLElement { element = e }).GetEnumerator();
	}

	// Text that is not well-formed XML raises XMLParseException with the line where it fails.
	public void parseFromReader(TextReader reader)
	{
		try
		{
			element = XElement.Load(reader);
		}
		catch (XmlException e)
		{
			throw new XMLParseException(null, e.LineNumber, e.Message);
		}
	}

	public override string ToString() { return element.ToString(); }
}
