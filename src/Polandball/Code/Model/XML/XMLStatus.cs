/*
 * Stores player status values in Status.xml in the app's persistent data folder. The file has a
 * StatusCollection root holding a Statuses list, with one Status element per status enum value
 * except NONE. Each element carries the enum name in a name attribute and the value in an Index
 * child. MandatoryFileCheck creates the file with every value at 0 before any read or write. Save
 * updates it through an XmlDocument, while Load and LoadAll parse it with XmlSerializer into a new
 * instance of this class.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Model.XML;

namespace Polandball.Code.Model.XML
{
	[XmlRoot("StatusCollection")]
    public class XMLStatus : ISaveActions<GameTaxonomy.PLAYER_STATUS, XMLPrimitive[]>
    {
		[XmlArray("Statuses")]
		[XmlArrayItem("Status")]
        public XMLPrimitive[] m_Statuses;
		private XmlDocument m_XML_Document;
		private string m_path;

		public XMLStatus()
		{	
			m_XML_Document = new XmlDocument ();
			// Load then skips external DTDs and entities instead of resolving them.
			m_XML_Document.XmlResolver = null;
			m_path = Path.Combine (Application.persistentDataPath, "Status.xml");
		}

        public bool Save(GameTaxonomy.PLAYER_STATUS status, int value)
        {
            MandatoryFileCheck();

			// Reloading replaces whatever the document held, so each edit starts from the file's
			// current contents.
			m_XML_Document.Load (m_path);
			XmlElement root = m_XML_Document.DocumentElement;
			XmlElement stat = root ["Statuses"];
			bool hasSaved = false;

			// All Status elements with a matching name are updated. The flag records whether at
			// least one of them had an Index child.
			foreach (XmlNode node in stat.ChildNodes) 
			{
				if (node.Attributes ["name"] != null && node.Attributes ["name"].Value == status.ToString ()) 
				{
					XmlElement index = node ["Index"];

					if (index != null) 
					{
						index.InnerText = value.ToString();
						hasSaved = true;
					}
				}
			}

			if (!hasSaved) 
			{
				stat = null;
				root = null;
				return false;
			}

			// The file is written only when something changed; otherwise false was returned above
			// and the file is untouched.
			m_XML_Document.Save (m_path);

			stat = null;
			root = null;

			return true;
        }

        public int Load(GameTaxonomy.PLAYER_STATUS node)
        {
            MandatoryFileCheck();
			XmlSerializer mySerializer = new XmlSerializer(typeof(XMLStatus));
			using (FileStream myFileStream = new FileStream(m_path, FileMode.Open))
			{
				var data = (mySerializer.Deserialize(myFileStream) as XMLStatus);

				foreach(XMLPrimitive u in data.m_Statuses)
				{
					if(u.Name == node.ToString())
					{
						// The first element with a matching name wins. An existing file is never
						// extended, so any status it lacks gives -1.
						return u.Index;
					}
				}
			}
			return -1;
		}

        public XMLPrimitive[] LoadAll()
        {
            MandatoryFileCheck();
			XmlSerializer mySerializer = new XmlSerializer(typeof(XMLStatus));
			using (FileStream myFileStream = new FileStream(m_path, FileMode.Open))
			{
				XMLStatus data = (mySerializer.Deserialize(myFileStream) as XMLStatus);
				m_Statuses =data.m_Statuses;
				
				return Get();
			}
        }

        public XMLPrimitive[] Get()
        {

            // An empty parsed array is reported as null, the same result as when LoadAll has never
            // run.
            if (m_Statuses != null && m_Statuses.Length > 0)
            {
                return m_Statuses;
            }

            return null;
        }
        /// <summary>
        /// Mandataries the file check. Create XML file if doesn't exists.
        /// </summary>
        public void MandatoryFileCheck()
        {
            if (File.Exists(m_path) == false)
            {
				XmlDeclaration xmldecl;
				xmldecl = m_XML_Document.CreateXmlDeclaration("1.0", "UTF-8", null);
				XmlElement root1 = m_XML_Document.DocumentElement;
				m_XML_Document.InsertBefore(xmldecl, root1);

				XmlElement mainNode = m_XML_Document.CreateElement(string.Empty, "StatusCollection", string.Empty);
				m_XML_Document.AppendChild(mainNode);

				XmlElement node = m_XML_Document.CreateElement(string.Empty, "Statuses", string.Empty);
				mainNode.AppendChild(node);

				foreach (GameTaxonomy.PLAYER_STATUS status in System.Enum.GetValues(typeof(GameTaxonomy.PLAYER_STATUS)))
				{
					if(status == GameTaxonomy.PLAYER_STATUS.NONE)
					{
						continue;
					}
					XmlElement stat = m_XML_Document.CreateElement(string.Empty, "Status", string.Empty);
					stat.SetAttribute("name", status.ToString());
					node.AppendChild(stat);

					XmlElement index = m_XML_Document.CreateElement(string.Empty, "Index", string.Empty);
					XmlText indexText = m_XML_Document.CreateTextNode("0");
					index.AppendChild(indexText);
					stat.AppendChild(index);
				}
				m_XML_Document.Save (m_path);
				
            }
        }

        public void DeleteAll()
        {
            try
            {
                File.Delete(m_path);
                m_XML_Document = null;
                // Replacing the document lets the next MandatoryFileCheck build a new root.
                // Appending one to a document that already holds a loaded root would throw.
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
