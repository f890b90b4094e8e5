/*
 * Limits the update check to once per calendar day unless forced. The last-check day is kept in
 * updateCheckData.xml in the working directory, in the same layout as the purge marker. When the
 * stored day is earlier than today, or Force is true, the updater's StartCheck runs, and today is
 * written back in every case.
 */
using RedCell.Diagnostics.Update;
using System;
using System.IO;
using System.Xml;

namespace DocNet
{

    public class UpdatePrg
    {
        public static void CheckNewVersion(bool Force=false)
        {
            string checkDataPath = "updateCheckData.xml";
            XmlDocument xDoc = new XmlDocument();
            long dataAttuale = DateTime.Now.Date.Ticks;

            // A first run creates the file holding today, so no check starts that day unless
            // forced.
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

            RedCell.Diagnostics.Update.Updater CheckUpdate = new Updater();
            if (!Force)
            {
                if (dataFile < dataAttuale)
                {
                    CheckUpdate.StartCheck();
                }
            }
            else
            {
                CheckUpdate.StartCheck();
            }



            node.InnerText = dataAttuale.ToString();
            xDoc.Save(checkDataPath);
        }
    }
}
