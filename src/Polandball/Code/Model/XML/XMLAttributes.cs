/*
 * Persists the player attributes in Attributes.xml in the persistent data folder, as
 * AttributeCollection/Attributes/Attribute elements that each have a name attribute and an Index
 * child. MandatoryFileCheck runs before each read or write and creates the file, with every
 * attribute at 0, when it is absent. Save edits one Index through the XmlDocument DOM and rewrites
 * the file. Load and LoadAll instead deserialize the whole file with XmlSerializer into a second
 * instance of this class, and only LoadAll fills the field that Get returns.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Model.XML;
using UnityEngine;

namespace Polandball.Code.Model.XML {
    [XmlRoot("AttributeCollection")]
    public class XMLAttributes : ISaveActions<GameTaxonomy.PLAYER_ATTRIBUTES, XMLPrimitive[]> {

        /// <summary>
        /// Public so XmlSerializer maps it; the array and item names must match the elements that
        /// MandatoryFileCheck writes and Save edits.
        /// </summary>
        [XmlArray("Attributes")]
        [XmlArrayItem("Attribute")]
        public XMLPrimitive[] m_Attributes;
        private XmlDocument m_XML_Document;
        private string m_path;


        public XMLAttributes() {
            m_XML_Document = new XmlDocument();
            // With no resolver, loading the file does not fetch external DTDs or entities.
            m_XML_Document.XmlResolver = null;
            m_path = Path.Combine(Application.persistentDataPath, "Attributes.xml");
        }

        /// <summary>
        /// Saves the attribute.
        /// </summary>
        /// <returns><c>true</c>, if attribute was saved, <c>false</c> otherwise.</returns>
        /// <param name="attribute">Attribute.</param>
        /// <param name="value">Value.</param>
        public bool Save(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int value) {

            MandatoryFileCheck();

            // Reloading replaces the document's content with the file, so each edit starts from
            // what is on disk.
            m_XML_Document.Load(m_path);

            //create the root element
            XmlElement root = m_XML_Document.DocumentElement;

            XmlElement elemRoot = root["Attributes"];

            bool hasSaved = false;
            foreach (XmlNode node in elemRoot.ChildNodes) {

                // Example: Save(THRUST_ATTRIBUTE, 3) finds name="THRUST_ATTRIBUTE" and sets its
                // Index text to "3". NONE has no element, so it returns false and nothing is
                // written.
                if ((node.Attributes["name"] != null) && (node.Attributes["name"].Value == attribute.ToString())) {
                    XmlElement itemIndex = node["Index"];

                    if (itemIndex != null) {
                        itemIndex.InnerText = value.ToString();
                        hasSaved = true;
                    }
                }
            }


            if (!hasSaved) {
                elemRoot = null;
                root = null;
                return false;
            }

            m_XML_Document.Save(m_path);

            elemRoot = null;
            root = null;
            return true;
        }

        /// <summary>
        /// Loads the index of the requested attribute.
        /// </summary>
        public int Load(GameTaxonomy.PLAYER_ATTRIBUTES node) {

            MandatoryFileCheck();


            XmlSerializer xmlserializer = new XmlSerializer(typeof(XMLAttributes));

            using (FileStream stream = new FileStream(m_path, FileMode.Open)) {
                XMLAttributes data = xmlserializer.Deserialize(stream) as XMLAttributes;

                // Returns the first entry whose Name matches, or -1 when none does, as for NONE;
                // m_Attributes is not updated.
                foreach (XMLPrimitive current in data.m_Attributes) {

                    if (current.Name == node.ToString()) {
                        return current.Index;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Loads all the player attributes.
        /// </summary>
        public XMLPrimitive[] LoadAll() {

            MandatoryFileCheck();


            XmlSerializer xmlserializer = new XmlSerializer(typeof(XMLAttributes));

            using (FileStream stream = new FileStream(m_path, FileMode.Open)) {
                XMLAttributes data = xmlserializer.Deserialize(stream) as XMLAttributes;

               m_Attributes = data.m_Attributes;

                return Get();
            }

        }


        public XMLPrimitive[] Get() {

            if (( m_Attributes != null ) && ( m_Attributes.Length > 0 ))       
                return m_Attributes;

            return null;
        }




        public void MandatoryFileCheck() {

            if (!File.Exists(m_path)) {

                //create the xml declaration and append it to the document
                XmlDeclaration xmldecl = m_XML_Document.CreateXmlDeclaration("1.0", "UTF-8", null);
                // On a fresh document DocumentElement is null, so InsertBefore appends the
                // declaration as the first child.
                XmlElement root = m_XML_Document.DocumentElement;
                m_XML_Document.InsertBefore(xmldecl, root);

                // Create the root
                XmlElement elemRoot = m_XML_Document.CreateElement(string.Empty, "AttributeCollection", string.Empty);
                m_XML_Document.AppendChild(elemRoot);

                // Create the head elements
                XmlElement elemAttribute = m_XML_Document.CreateElement(string.Empty, "Attributes", string.Empty);
                elemRoot.AppendChild(elemAttribute);

          
                // Writes one Attribute element per member except NONE, each with Index 0: seven in
                // all.
                foreach (GameTaxonomy.PLAYER_ATTRIBUTES attribs in Enum.GetValues(typeof(GameTaxonomy.PLAYER_ATTRIBUTES))) {

                    if (attribs == GameTaxonomy.PLAYER_ATTRIBUTES.NONE) continue;

                    XmlElement attributeNode = m_XML_Document.CreateElement(string.Empty, "Attribute", string.Empty);
                    attributeNode.SetAttribute("name", attribs.ToString());

                    elemAttribute.AppendChild(attributeNode);

                    XmlElement indexNode = m_XML_Document.CreateElement(string.Empty, "Index", string.Empty);
                    XmlText indexText = m_XML_Document.CreateTextNode("0");
                    indexNode.AppendChild(indexText);
                    attributeNode.AppendChild(indexNode);
                }

                m_XML_Document.Save(m_path);
            }

        }

        public void DeleteAll() {

            try {
                // File.Delete does not throw when the file is missing; only IOException is caught,
                // and other failures propagate.
                File.Delete(m_path);
                // A new document is needed because MandatoryFileCheck appends a declaration and
                // root to m_XML_Document. After a Save it still holds the loaded content, and
                // XmlDocument would reject a second root. m_Attributes is left as it is, so Get
                // keeps returning the last loaded array.
                m_XML_Document = null;
                m_XML_Document = new XmlDocument();
                m_XML_Document.XmlResolver = null;
            }
            catch (IOException x) {
                Debug.LogError(x.Message);
            }

        }
    }
}
