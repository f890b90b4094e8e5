/*
 * Produces one DOCX for the WNCLLPS function by mail-merging a validated XML document into a
 * template. MergeDocx flattens the data into a single name-to-value map. It holds header fields
 * from the root's first Intestazione, a few values from the first matching element anywhere, and
 * indexed fields for each article, price level, contact and agent. The map is merged into the
 * template, and the result is saved under the client name and today's date, opened and logged.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using SautinSoft.Document;
using SautinSoft.Document.MailMerging;
using System.Windows.Forms;

namespace DocNet
{

    public class WNCLLPS
    {
        /// <summary>
        /// The XML must already be loaded and validated; fileXML is not read. Any
        /// exception is shown in a message box and logged, so a missing element stops the merge
        /// without throwing to the caller.
        /// </summary>
        public static void MergeDocx(string templateDOC, string fileXML, string ext, XmlDocument xmlDoc)
        {
            try
            {
                // The folder is joined to the file name by plain concatenation, so it must end
                // with a separator, as the default GeneratedFiles/ does.
                string pathGeneratedFiles = Properties.Settings.Default.pathGeneratedFiles;

                // The first Cliente element in document order, wherever it sits, names the output
                // file.
                string Cliente = xmlDoc.GetElementsByTagName("Cliente")[0].InnerText;


                // LastChild of the document is used as the root, so only direct Intestazione
                // children of it are found. With none, intestazione is null and the first header
                // read throws.
                XmlNodeList intestazLis = xmlDoc.LastChild.SelectNodes("Intestazione");

                var intestazione = intestazLis[0];

                XmlNodeList Articoli = xmlDoc.LastChild.SelectNodes("Corpo/Articoli/Articolo");
                // The dictionary view lets keys be built at run time. Add throws on a repeated
                // key, which would end the merge in the catch.
                IDictionary<string, object> listaSostituzioni = new ExpandoObject();
                listaSostituzioni.Add("NomeDocumento", DateTime.Now.ToString("yyyyMMdd"));
                listaSostituzioni.Add("CodiceCliente", intestazione.SelectSingleNode("CodiceCliente").InnerText);
                listaSostituzioni.Add("Cliente", intestazione.SelectSingleNode("Cliente").InnerText );
                listaSostituzioni.Add("Descrizione", intestazione.SelectSingleNode("Descrizione").InnerText);
                listaSostituzioni.Add("Indirizzo", intestazione.SelectSingleNode("Indirizzo").InnerText);
                listaSostituzioni.Add("Cap", intestazione.SelectSingleNode("Cap").InnerText);
                listaSostituzioni.Add("Localita", intestazione.SelectSingleNode("Localita").InnerText);
                listaSostituzioni.Add("Provincia", intestazione.SelectSingleNode("Provincia").InnerText);
                listaSostituzioni.Add("CF", intestazione.SelectSingleNode("CF").InnerText);
                listaSostituzioni.Add("PIva", intestazione.SelectSingleNode("PIva").InnerText);
                listaSostituzioni.Add("Telefono", intestazione.SelectSingleNode("Telefono").InnerText);
                listaSostituzioni.Add("Fax", intestazione.SelectSingleNode("Fax").InnerText);
                listaSostituzioni.Add("Nazione", intestazione.SelectSingleNode("Nazione").InnerText);
                listaSostituzioni.Add("AttenzioneDi", intestazione.SelectSingleNode("AttenzioneDi").InnerText);
                listaSostituzioni.Add("Data", intestazione.SelectSingleNode("Data").InnerText);
                // Unlike the header fields, these three come from the first matching element
                // anywhere in the document, and each throws if none exists.
                listaSostituzioni.Add("Pagamento", xmlDoc.GetElementsByTagName("Pagamento")[0].InnerText);
                listaSostituzioni.Add("Sconti", xmlDoc.GetElementsByTagName("Sconti")[0].InnerText);
                listaSostituzioni.Add("Firma", xmlDoc.GetElementsByTagName("Firma")[0].InnerText);

                string descrizione = string.Empty;
                string composizione = string.Empty;

                // Articles are numbered from 0 in document order, so the first gives DESCRIZIONE0
                // and COMPOSIZIONE0. Template fields are matched by these names.
                for (int i = 0; i < Articoli.Count; i++)
                {
                    var articolo = Articoli[i];

                    descrizione = articolo.SelectSingleNode("Descrizione").InnerText;
                    composizione = articolo.SelectSingleNode("Composizione").InnerText;

                    listaSostituzioni.Add("DESCRIZIONE" + i.ToString(), descrizione);
                    listaSostituzioni.Add("COMPOSIZIONE" + i.ToString(), composizione);

                    XmlNodeList LivelliPrz = articolo.SelectNodes("LivelliPrz/Livello");

                    // Price fields join the article index and the level index, so article 1 level 2
                    // gives PREZZO12 and article 12 level 0 gives PREZZO120. A level index of 10 or
                    // more is set off by an underscore (PREZZO1_10), as joined it would give the same
                    // key as another article's level (article 11 level 0 is PREZZO110).
                    for (int l = 0; l < LivelliPrz.Count; l++)
                    {
                        var livello = LivelliPrz[l];
                        string indici = i.ToString() + (l < 10 ? "" : "_") + l.ToString();

                        listaSostituzioni.Add("PREZZO" + indici, livello.SelectSingleNode("Prezzo").InnerText);
                        listaSostituzioni.Add("COLORE" + indici, livello.SelectSingleNode("Colore").InnerText);
                        listaSostituzioni.Add("INIZIOVAL" + indici, livello.SelectSingleNode("DataInizioVal").InnerText);
                        listaSostituzioni.Add("FINEVAL" + indici, livello.SelectSingleNode("DataFineVal").InnerText);
                    }
                }

                //REFERENTI
                XmlNodeList Referenti = xmlDoc.LastChild.SelectNodes("Corpo/Referenti/Referente");

                // Contacts use the same zero-based numbering. Each contact field falls back to a
                // single space when its text is blank.
                for (int i = 0; i < Referenti.Count; i++)
                {
                    var referente = Referenti[i];

                    listaSostituzioni.Add("RIntestatario" + i.ToString(), TestoOppure(referente, "RIntestatario", " "));
                    listaSostituzioni.Add("RTelefono" + i.ToString(), TestoOppure(referente, "RTelefono", " "));
                    listaSostituzioni.Add("RFax" + i.ToString(), TestoOppure(referente, "RFax", " "));
                    listaSostituzioni.Add("RMobile" + i.ToString(), TestoOppure(referente, "RMobile", " "));
                    listaSostituzioni.Add("REmail" + i.ToString(), TestoOppure(referente, "REmail", " "));
                }

                //AGENTI
                XmlNodeList Agenti = xmlDoc.LastChild.SelectNodes("Corpo/Agenti/Agente");

                for (int i = 0; i < Agenti.Count; i++)
                {
                    var agenti = Agenti[i];

                    listaSostituzioni.Add("ADescrizione" + i.ToString(), TestoOppure(agenti, "ADescrizione", " "));
                    listaSostituzioni.Add("AIndirizzo" + i.ToString(), TestoOppure(agenti, "AIndirizzo", " "));
                    // ACap alone falls back to an empty string rather than a space.
                    listaSostituzioni.Add("ACap" + i.ToString(), TestoOppure(agenti, "ACap", ""));
                    listaSostituzioni.Add("ALocalita" + i.ToString(), TestoOppure(agenti, "ALocalita", " "));
                    listaSostituzioni.Add("ATelefono" + i.ToString(), TestoOppure(agenti, "ATelefono", " "));
                    listaSostituzioni.Add("AFax" + i.ToString(), TestoOppure(agenti, "AFax", " "));
                    listaSostituzioni.Add("AMobile" + i.ToString(), TestoOppure(agenti, "AMobile", " "));
                    listaSostituzioni.Add("AEmail" + i.ToString(), TestoOppure(agenti, "AEmail", " "));
                    listaSostituzioni.Add("AWeb" + i.ToString(), TestoOppure(agenti, "AWeb", " "));
                }

                // The dictionary has a single entry keyed by the client name, so the loop below
                // runs once.
                Dictionary<string, string> Files = new Dictionary<string, string>
            {
                { Cliente, templateDOC }
            };

                foreach (KeyValuePair<string, string> entry in Files)
                {
                    var document = DocumentCore.Load(entry.Value);

                    // These options are set before Execute, so the merge removes fields, rows,
                    // paragraphs and regions left without data, such as fields for article indices
                    // the XML does not reach.
                    document.MailMerge.ClearOptions = MailMergeClearOptions.RemoveUnusedFields
                    | MailMergeClearOptions.RemoveEmptyTableRows
                    | MailMergeClearOptions.RemoveEmptyParagraphs
                    | MailMergeClearOptions.RemoveUnusedRegions;

                    document.MailMerge.Execute(listaSostituzioni);

                    if (string.IsNullOrEmpty(ext))
                        ext = ".docx";

                    // For example, client "A/B" gives A_B followed by a dash, the date stamp and
                    // .docx, because ValidFileName turns each invalid file-name character into an
                    // underscore.
                    string filename = $"{Utility.ValidFileName(entry.Key)}-{DateTime.Now.ToString("yyyyMMdd")}{ext}";
                    document.Save(pathGeneratedFiles + filename);
                    Utility.OpenFile(pathGeneratedFiles + filename);

                    Logs.WriteLog(Enums.enmErrorsType.info.ToString(), pathGeneratedFiles + filename + " creato correttamente");


                }
               

            }
            catch (Exception e)
            {
                // Any failure, such as a missing element or an unreadable template, is shown and
                // logged here instead of reaching Run.Start. Every read happens before the save,
                // so a failed read writes no file.
                MessageBox.Show(e.Message);
                Logs.WriteLog(Enums.enmErrorsType.error.ToString(), e.Message);
            }



        }

        private static string TestoOppure(XmlNode nodo, string nomeNodo, string valoreVuoto)
        {
            // A missing child makes SelectSingleNode return null and throws here. Only text that
            // is present but blank or whitespace-only is replaced by valoreVuoto.
            string testo = nodo.SelectSingleNode(nomeNodo).InnerText;
            return !string.IsNullOrWhiteSpace(testo) ? testo : valoreVuoto;
        }
    }
}
