/*
 * Purges old generated documents at most once per calendar day. Check stores today's date, as the
 * ticks of midnight, in an XML file in the working directory. When the stored day is earlier than
 * today it calls DelFiles, and it writes today back in either case.
 */
using System;
using System.IO;
using System.Xml;

namespace DocNet
{

    public class DeleteGenFiles
    {
        public static void Check()
        {
            string checkDataPath = "deleteCheckData.xml";
            XmlDocument xDoc = new XmlDocument();
            long dataAttuale = DateTime.Now.Date.Ticks;

            // On a first run the file is created holding today, so the first purge happens on a
            // later day.
            if (!File.Exists(checkDataPath))
            {
                XmlDeclaration xmldecl = xDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement root = xDoc.DocumentElement;
                xDoc.InsertBefore(xmldecl, root);
                XmlNode nodeDataCheck = xDoc.CreateNode(XmlNodeType.Element, "DataCheck", "");
                nodeDataCheck.InnerText = dataAttuale.ToString();

                xDoc.AppendChild(nodeDataCheck);
                xDoc.Save(checkDataPath);
            }

            xDoc.Load(checkDataPath);
            XmlNode node = xDoc.SelectSingleNode("DataCheck");

            long dataFile = Convert.ToInt64(node.InnerText);

            if (dataFile < dataAttuale)
            {
                DelFiles();
            }


            node.InnerText = dataAttuale.ToString();
            xDoc.Save(checkDataPath);
        }

        public static void DelFiles()
        {
            string pathGeneratedFiles = DocNet.Properties.Settings.Default.pathGeneratedFiles;
            int dayToDel = DocNet.Properties.Settings.Default.dayToDelFiles * -1;

            string[] fileName = System.IO.Directory.GetFiles(pathGeneratedFiles);
            foreach (string x in fileName)
            {
                System.IO.FileInfo f = new System.IO.FileInfo(x);
                // Only files directly in the folder are checked. With the default of 30 days, a
                // file last accessed 31 days ago is deleted and one accessed 29 days ago stays.
                if (f.LastAccessTime < System.DateTime.Now.AddDays(dayToDel))
                    f.Delete();
            }
        }
    }
}
