/*
 * Stores per-item upgrade levels in Upgrades.xml in the app's persistent data folder. The file
 * holds one Upgrade element per item enum value except NONE, each with a name attribute and an
 * Index child. Every read or write first runs MandatoryFileCheck, which builds the file with all
 * levels at 0 when it is missing. Save edits the file through an XmlDocument. Load and LoadAll
 * parse it with XmlSerializer into a new instance of this class, whose XmlRoot, XmlArray and
 * XmlArrayItem names match that layout. LoadAll also keeps the parsed array for Get.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Polandball.Code.Model.Interfaces;
using Polandball.Model.XML;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Model.XML
{
    [XmlRoot("UpgradesCollection")]
    public class XMLItems : ISaveActions<GameTaxonomy.PLAYER_ITEMS, XMLPrimitive[]>
    {

		[XmlArray("Upgrades")]
		[XmlArrayItem("Upgrade")]
        public XMLPrimitive[] m_Upgrades;
		private XmlDocument m_XML_Document;
		private string m_path;

		public XMLItems()
		{	
			m_XML_Document = new XmlDocument ();
			// With no resolver set, Load does not fetch external DTDs or entities that the file
			// references.
			m_XML_Document.XmlResolver = null;
			m_path = Path.Combine (Application.persistentDataPath, "Upgrades.xml");
		}

        public bool Save(GameTaxonomy.PLAYER_ITEMS item, int value)
        {
            MandatoryFileCheck();
			m_XML_Document.Load (m_path);
			XmlElement root = m_XML_Document.DocumentElement;
			XmlElement upg = root ["Upgrades"];
			bool hasSaved = false;

			// Every Upgrade whose name attribute matches has its Index text replaced. An element
			// without an Index child is skipped.
			foreach (XmlNode node in upg.ChildNodes) 
			{
				if (node.Attributes ["name"] != null && node.Attributes ["name"].Value == item.ToString ()) 
				{
					XmlElement index = node ["Index"];

					if (index != null) 
					{
						Debug.Log ("save upgrade");
						index.InnerText = value.ToString();
						hasSaved = true;
					}
				}
			}

			// When nothing matched, the file is not rewritten and false is returned.
			if (!hasSaved) 
			{
				upg = null;
				root = null;
				return false;
			}

			m_XML_Document.Save (m_path);

			upg = null;
			root = null;

			return true;
        }

        public int Load(GameTaxonomy.PLAYER_ITEMS node)
        {
            MandatoryFileCheck();
			XmlSerializer mySerializer = new XmlSerializer(typeof(XMLItems));
			using (FileStream myFileStream = new FileStream(m_path, FileMode.Open))
			{
				var data = (mySerializer.Deserialize(myFileStream) as XMLItems);

				foreach(XMLPrimitive u in data.m_Upgrades)
				{
					if(u.Name == node.ToString())
					{
						// Returns the first match. The -1 below means the item has no entry in the
						// file.
						return u.Index;
					}
				}
			}
			return -1;
		}

        public XMLPrimitive[] LoadAll()
        {
            MandatoryFileCheck();
			XmlSerializer mySerializer = new XmlSerializer(typeof(XMLItems));
			using (FileStream myFileStream = new FileStream(m_path, FileMode.Open))
			{
				XMLItems data = (mySerializer.Deserialize(myFileStream) as XMLItems);
				m_Upgrades =data.m_Upgrades;
				
				return Get();
			}
        }

        public XMLPrimitive[] Get()
        {

            if (m_Upgrades != null && m_Upgrades.Length > 0)
            {
                return m_Upgrades;
            }

            return null;
        }

        public void MandatoryFileCheck()
        {
            if (File.Exists(m_path) == false)
            {

                XmlDeclaration xmldecl;
                xmldecl = m_XML_Document.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement root1 = m_XML_Document.DocumentElement;
				// DocumentElement is null on a new document, so InsertBefore with a null reference
				// appends the declaration as the first node.
				m_XML_Document.InsertBefore(xmldecl, root1);

                XmlElement mainNode = m_XML_Document.CreateElement(string.Empty, "UpgradesCollection", string.Empty);
				m_XML_Document.AppendChild(mainNode);

                XmlElement node = m_XML_Document.CreateElement(string.Empty, "Upgrades", string.Empty);
                mainNode.AppendChild(node);

                foreach (GameTaxonomy.PLAYER_ITEMS item in System.Enum.GetValues(typeof(GameTaxonomy.PLAYER_ITEMS)))
                {
					if(item == GameTaxonomy.PLAYER_ITEMS.NONE)
					{
						continue;
					}

					XmlElement upg = m_XML_Document.CreateElement(string.Empty, "Upgrade", string.Empty);
					upg.SetAttribute("name", item.ToString());

                    node.AppendChild(upg);

					XmlElement index = m_XML_Document.CreateElement(string.Empty, "Index", string.Empty);
					XmlText indexText = m_XML_Document.CreateTextNode("0");
					index.AppendChild(indexText);

					upg.AppendChild(index);

                }
				m_XML_Document.Save (m_path);

            }
        }

        public void DeleteAll()
        {
            try
            {
                File.Delete(m_path);
                // MandatoryFileCheck appends a new root, and an XmlDocument that already holds a
                // loaded root would reject it, so a new document is needed here.
                m_XML_Document = null;
                m_XML_Document = new XmlDocument();
                m_XML_Document.XmlResolver = null;
            }
            catch (IOException e)
            {
                Debug.LogError(e.Message);
            }
        }

    }
}
