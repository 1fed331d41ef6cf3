/*
 * Holds a name and an integer. XmlSerializer writes Name as a name attribute and Index as an Index
 * child element.
 */
using UnityEngine;
using System.Xml;
using Polandball.Code.Model.Taxonomy;
using System.Xml.Serialization;

namespace Polandball.Model.XML
{
	public class XMLPrimitive
	{
	    [XmlAttribute("name")]
        public string Name;
        public int Index;
	}
}
