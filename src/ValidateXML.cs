/*
 * Loads an XML data file and validates it against an XSD schema, returning a success flag paired
 * with the loaded XmlDocument. Each failure is shown in a message box and written to the log
 * rather than thrown, so callers only test the flag. Validation runs on an XDocument copy made by
 * ToXDocument, and callers get back the XmlDocument for merging. GetFileEncoding decides how the
 * file's bytes are decoded.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;

namespace DocNet
{
    public class ValidateXML
    {

        public static Tuple<bool, XmlDocument> Check(string XMLFilePath, string XSDFilePath)
        {
            Boolean errors = false;

            //Verifica che il file abbia le giuste estensioni
            XmlDocument xmlDoc = new XmlDocument();

            // Extensions are compared exactly, so a file named with .XML is rejected. On rejection
            // the returned document is empty.
            if (Path.GetExtension(XMLFilePath) != ".xml")
            {
                MessageBox.Show($"{XMLFilePath} is not an.xml file!");
                
                    Logs.WriteLog(Enums.enmErrorsType.alert.ToString(), $"{XMLFilePath} is not an.xml file!");

                return Tuple.Create<bool,XmlDocument>(false, xmlDoc);
            }
            else if (Path.GetExtension(XSDFilePath) != ".xsd")
            {
                MessageBox.Show($"{XSDFilePath} is not an.xsd file!");

                Logs.WriteLog(Enums.enmErrorsType.alert.ToString(), $"{XSDFilePath} is not an.xsd file!");
                return Tuple.Create<bool, XmlDocument>(false, xmlDoc);
            }

            // A schema file that is missing or malformed throws when it is added below, outside
            // the try, so the exception reaches the caller.
            XmlSchemaSet schemaSet = new XmlSchemaSet();

            // A null target namespace means the schema's own target namespace is used.
            schemaSet.Add(null, XSDFilePath);


           

            XDocument doc = new XDocument();
            // GetFileEncoding disposes this stream, which releases the file before the loads below
            // open it again.
            FileStream fs = new FileStream(XMLFilePath, FileMode.Open, FileAccess.Read);

            try
            {
                // Files without a byte order mark are read as raw bytes and decoded as UTF-8,
                // which ignores the declared encoding in the XML.
                if (GetFileEncoding(fs) == Encoding.ASCII)
                {
                    var readData = File.ReadAllBytes(XMLFilePath);
                    string text = Encoding.UTF8.GetString(readData);

                    xmlDoc.LoadXml(text);
                    doc = ValidateXML.ToXDocument(xmlDoc);
                }
                else
                {
                    xmlDoc.Load(XMLFilePath);
                    doc = ValidateXML.ToXDocument(xmlDoc);
                }
            }
                catch (Exception xmlDocErr)
            {
                MessageBox.Show(xmlDocErr.Message + " - " +XMLFilePath);
                errors = true;
                
                    Logs.WriteLog(Enums.enmErrorsType.error.ToString(), xmlDocErr.Message);

                return Tuple.Create<bool, XmlDocument>(false, xmlDoc);
            }

            // The handler does not test severity, so any event it receives fails the check.
            // Validation continues after each event, so several problems each show their own
            // message box.
            doc.Validate(schemaSet, (o, e) =>
            {
                MessageBox.Show(e.Message);
                errors = true;
                
                    Logs.WriteLog(Enums.enmErrorsType.error.ToString(), e.Message);
            });


            if (errors)
                return Tuple.Create<bool, XmlDocument>(false, xmlDoc);
            else
                return Tuple.Create<bool, XmlDocument>(true, xmlDoc);
        }

        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            XmlSeverityType type = XmlSeverityType.Warning;
            if (Enum.TryParse<XmlSeverityType>("Error", out type))
            {
                if (type == XmlSeverityType.Error)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public static Encoding GetFileEncoding(FileStream FS)
        {
            // Reads the first four bytes and compares them with byte order marks. In a shorter
            // file the unread bytes stay zero. A file with no recognised mark, including an empty
            // one, is reported as ASCII.
            var bom = new byte[4];

            // Disposing here also closes the caller's stream, so the caller cannot read it
            // afterwards.
            using (FS)
            {
                FS.Read(bom, 0, bom.Length);
            }

            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode; //UCS - 2Le
            if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode; //UCS - 2Be
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return Encoding.UTF32;
            return Encoding.ASCII;
        }

        public static XDocument ToXDocument(XmlDocument xmlDocument)
        {
            using (var nodeReader = new XmlNodeReader(xmlDocument))
            {
                // MoveToContent skips nodes before the root element, such as comments and
                // whitespace, so loading starts at the root.
                nodeReader.MoveToContent();

                XDocument doc = XDocument.Load(nodeReader);

                return doc;
            }
        }

        public static XmlDocument ToXmlDocument(XDocument xDocument)
        {
            var xmlDocument = new XmlDocument();
            // Reverse of ToXDocument: the XmlDocument is filled from a reader over the XDocument.
            using (var xmlReader = xDocument.CreateReader())
            {
                xmlDocument.Load(xmlReader);
            }
            return xmlDocument;
        }
    }
}
