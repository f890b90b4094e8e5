/*
 * Produces one DOCX for the WNCZTEST function from a validated XML document. Single header values,
 * each taken from the first matching element anywhere, go into an anonymous object, and indexed
 * ARTICOLO and DESCRIZIONE values go into a dictionary. Both are merged into the template in turn,
 * and the result is saved under the client name and date stamp, then opened and logged. Any
 * failure is shown and logged instead of thrown.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using SautinSoft.Document;
using System.Windows.Forms;
using SautinSoft.Document.MailMerging;

namespace DocNet
{
    public class WNCZTEST
    {
        public static void MergeDocx(string templateDOC, string fileXML, string ext, XmlDocument xmlDoc)
        {
            try
            {
                string pathGeneratedFiles = Properties.Settings.Default.pathGeneratedFiles;

                string Cliente = xmlDoc.GetElementsByTagName("Cliente")[0].InnerText;
                string AttenzioneDi = xmlDoc.GetElementsByTagName("AttenzioneDi")[0].InnerText;
                string Data = xmlDoc.GetElementsByTagName("Data")[0].InnerText;
                string Pagamento = xmlDoc.GetElementsByTagName("Pagamento")[0].InnerText;
                string Firma = xmlDoc.GetElementsByTagName("Firma")[0].InnerText;

                var myData = new
                {
                    NomeDocumento = DateTime.Now.ToString("yyyyMMdd"),
                    Cliente = Cliente,
                    AttenzioneDi = AttenzioneDi,
                    Data = Data,
                    Pagamento = Pagamento,
                    Firma = Firma
                };

                // Only the number of Records elements is used: it sets how many Articolo and
                // Descrizione pairs are read.
                XmlNodeList Records = xmlDoc.GetElementsByTagName("Records");

                IDictionary<string, object> dynDictionary = new ExpandoObject();


                string Articolo = string.Empty;
                string Descrizione = string.Empty;

                for (int i = 0; i < Records.Count; i++) 
                { 
                    // The i-th Articolo and the i-th Descrizione in whole-document order are
                    // paired, whichever record holds them. If there are fewer of them than
                    // Records, the indexer returns null and InnerText throws, ending in the catch.
                    Articolo = xmlDoc.GetElementsByTagName("Articolo")[i].InnerText;
                    Descrizione = xmlDoc.GetElementsByTagName("Descrizione")[i].InnerText;



                    dynDictionary.Add("ARTICOLO"+i.ToString(), Articolo);
                    dynDictionary.Add("DESCRIZIONE" + i.ToString(), Descrizione);


                }


            Dictionary<string, string> Files = new Dictionary<string, string>
            {
                { Cliente, templateDOC }
            };

            foreach (KeyValuePair<string, string> entry in Files)
            {
                var document = DocumentCore.Load(entry.Value);

                document.MailMerge.Execute(myData);

                // The clear options are set only after the first merge, so they govern the second
                // merge, which fills the indexed fields.
                document.MailMerge.ClearOptions = MailMergeClearOptions.RemoveUnusedFields
                | MailMergeClearOptions.RemoveEmptyTableRows
                | MailMergeClearOptions.RemoveEmptyParagraphs
                | MailMergeClearOptions.RemoveUnusedRegions;

                document.MailMerge.Execute(dynDictionary);

                if (string.IsNullOrEmpty(ext))
                    ext = ".docx";

                // The file name reuses the NomeDocumento stamp, so it shows the same date as the
                // merged field.
                string filename = $"{Utility.ValidFileName(entry.Key)}-{myData.NomeDocumento}{ext}";
                document.Save(pathGeneratedFiles + filename);
                Utility.OpenFile(pathGeneratedFiles + filename);

                Logs.WriteLog(Enums.enmErrorsType.info.ToString(), pathGeneratedFiles + filename + " creato correttamente");
            }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                Logs.WriteLog(Enums.enmErrorsType.error.ToString(), e.Message);
            }



        }
    }
}
