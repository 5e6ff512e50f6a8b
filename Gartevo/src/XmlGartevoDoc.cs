/*
 * Loads an XML document from a file, with an optional fallback to a given XML string when the file
 * is missing. It can also report schema validation warnings and errors in message boxes.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Schema;

using System.Xml.Serialization;

using Gartevo.Properties;



namespace Gartevo
{
    public class XmlGartevoDoc
    {
        private XmlDocument moXmlDoc = null;

        public XmlGartevoDoc()
        {
        }

        public XmlDocument LoadDocument(bool generateXML, string sFile, string xmlStr = "")
        {
            moXmlDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs and external entities are not
            // fetched during loading.
            moXmlDoc.XmlResolver = null;
            moXmlDoc.PreserveWhitespace = true;
            try
            {
                moXmlDoc.Load(sFile);
            }
            catch (FileNotFoundException)
            {
                // Only a missing file is handled here; a missing directory or malformed XML
                // propagates. With the default empty xmlStr, LoadXml throws XmlException.
                if (generateXML)
                {
                    moXmlDoc.LoadXml(xmlStr);
                }
                else
                {
                    return null;
                }
            }
            return moXmlDoc;
        }

        private void validateXML(bool generateSchema, XmlDocument doc)
        {
            // Because a handler is passed, schema problems are reported through it instead of
            // being thrown.
            doc.Validate(new ValidationEventHandler(settings_ValidationEventHandler));
        }

        private void settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // If the message is a warning, then add the following message.
            if (e.Severity == XmlSeverityType.Warning)
            {
                MessageBox.Show("The following validation warning occurred: " + e.Message);
            }
            // If the message is an error, then add the following message.
            else if (e.Severity == XmlSeverityType.Error)
            {
                MessageBox.Show("The following critical validation errors occurred: " + e.Message);
            }
        }
    }

}
