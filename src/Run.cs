/*
 * Turns the command-line values into an XML data path, a DOCX template path and an XSD schema
 * path, and reports a missing file in a message box. Otherwise it dispatches on the function name
 * to that function's handler. A handler runs only when ValidateXML.Check succeeds, and it receives
 * the already parsed XmlDocument, so the data file is not parsed again.
 */
using DocNet.Properties;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;

namespace DocNet
{
    public class Run
    {
        /// <summary>
        /// Resolves the XML and template paths, checks they exist, then validates and merges with
        /// the handler picked by bradarenFunction.
        /// </summary>
        public static void Start(string ext, string bradarenFunction, string xmlFileName, string cultureInfo, bool debug = false)
        {
            string serialKey = "YOUR-SERIAL-KEY";
            // The serial is set before any handler loads or saves a document through the library.
            SautinSoft.Document.DocumentCore.Serial = serialKey;

            string fileXML;
            string templateDOCX;
            string pathTempDOCX = DocNet.Properties.Settings.Default.pathFileDOCX+"/";
            string pathTempXML = DocNet.Properties.Settings.Default.pathFileXML+"/";
            // The schema file shares the function name, for example XML/WNCLLPS.xsd, relative to
            // the working directory.
            string schemaFileName = "XML/" + bradarenFunction + ".xsd";

            

            // Controlla l'esecuzione in base all'applicazione che la lancia oppure all'esecuzione in modalità debug
            if (debug)
            {
                // Debug paths come from settings as they stand, without the extension handling
                // below.
                templateDOCX = DocNet.Properties.Settings.Default.debugFileDOCX;
                fileXML = DocNet.Properties.Settings.Default.debuFileXML;
            }
            else
            {
                // For example "ORD1" becomes XML/ORD1.xml with the default folder setting. A name
                // that already has any extension is kept as it is.
                if (string.IsNullOrEmpty(Path.GetExtension(xmlFileName)))
                {
                    xmlFileName += ".xml";
                }

                fileXML = pathTempXML + xmlFileName;
                // The comparison is case-sensitive. For WNCLLPS, "EN" selects
                // DOCX/WNCLLPS-EN.docx, while an empty value or "IT" selects DOCX/WNCLLPS.docx,
                // and "it" selects DOCX/WNCLLPS-it.docx.
                if (!string.IsNullOrWhiteSpace(cultureInfo) && cultureInfo != "IT")
                    templateDOCX = pathTempDOCX + bradarenFunction + "-" + cultureInfo + ".docx";
                else
                    templateDOCX = pathTempDOCX + bradarenFunction + ".docx";

                if (string.IsNullOrEmpty(Path.GetExtension(templateDOCX)))
                    templateDOCX += ".docx";

            }

            // Each failure shows one message and returns without validating anything.
            if (!File.Exists(fileXML))
            {
                MessageBox.Show("This file XML (" + fileXML + ") does not exist.");
            }
            else if (!File.Exists(templateDOCX))
            {
                MessageBox.Show("The docx template (" + templateDOCX + ") does not exist.");
            }
            else
            {

                // Names must match exactly. Each known case repeats the same validate-then-merge
                // step with its own handler.
                switch (bradarenFunction)
                {
                    case "WNCZTEST":
                        var resTest = ValidateXML.Check(fileXML, schemaFileName);
                        if (resTest.Item1)
                            WNCZTEST.MergeDocx(templateDOCX, fileXML, ext, resTest.Item2);
                        break;
                    case "WNCLLPS":
                        var resWNCLLPS = ValidateXML.Check(fileXML, schemaFileName);
                        if (resWNCLLPS.Item1)
                            WNCLLPS.MergeDocx(templateDOCX, fileXML, ext, resWNCLLPS.Item2);
                        break;
                    default:
                        MessageBox.Show("Invalid Bradaren Functions! This function does not exist.");
                        break;
                }

            }
        }
    }
}
