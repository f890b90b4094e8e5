/*
 * End-to-end merge tests. They run both function templates through the built executable, pick a
 * template by its culture suffix, and feed in bad inputs. Each bad input must show its message,
 * write or not write a log line, and leave GeneratedFiles empty. The results are checked through
 * Workspace.Rows and Workspace.Body, which read the saved .docx back.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace DocNet.Tests
{
    public class MergeTests
    {
        [Fact]
        public void WNCZTEST_merges_the_records_into_one_row_each_and_hands_the_document_on()
        {
            var dir = Workspace.Create();

            // The arguments are function, XML name and culture. StartDocNet also requires exit
            // code 0.
            var output = Workspace.StartDocNet(dir, "WNCZTEST", "WNCZTEST", "IT");

            var docx = $"GeneratedFiles/Rossi Tessuti-{Workspace.Today}.docx";
            // The output includes what the opener printed, so finding the path there shows the
            // document was handed on. The file is named after the customer plus today's date as
            // yyyyMMdd.
            Assert.Contains(docx, output);
            // One header row, then one row per record, with cells joined by '|'.
            Assert.Equal(new[] { "Articolo|Descrizione", "A100|Tela di cotone", "B200|Lino naturale", "C300|Seta stampata" },
                Workspace.Rows(Path.Combine(dir, docx)));
            var body = Workspace.Body(Path.Combine(dir, docx));
            foreach (var text in new[] { Workspace.Today, "Spett.le Rossi Tessuti", "Mario Rossi", "13/12/2026", "Bonifico 30 giorni", "Ufficio commerciale" })
                Assert.Contains(text, body);
            // No field code and no « placeholder may remain, so every field was either filled or
            // removed.
            Assert.DoesNotContain("MERGEFIELD", body);
            Assert.DoesNotContain("«", body);
            Assert.Contains(docx + " creato correttamente", File.ReadAllText(Path.Combine(dir, "DocNet.log")));
        }

        [Fact]
        public void WNCLLPS_merges_price_levels_contacts_and_agents()
        {
            var dir = Workspace.Create();
            // The test data comes from the build output's Data folder, not from the shipped XML
            // folder.
            File.Copy(Path.Combine(Workspace.Output, "Data/WNCLLPS-TEST.xml"), Path.Combine(dir, "XML/WNCLLPS-TEST.xml"));

            var output = Workspace.StartDocNet(dir, "WNCLLPS", "WNCLLPS-TEST", "IT");

            var docx = $"GeneratedFiles/Bianchi Moda-{Workspace.Today}.docx";
            Assert.Contains(docx, output);
            // A further price level of the same article fills only its level cells, as in the
            // Popeline row "||11,20|Blu…", which leaves the article cells empty.
            Assert.Equal(new[]
            {
                "Articolo|Composizione|Prezzo|Colore|Inizio validità|Fine validità",
                "Popeline|100% cotone|10,50|Bianco|01/01/2027|30/06/2027",
                "||11,20|Blu|01/07/2027|31/12/2027",
                "Twill|Lana|22,00|Grigio|01/01/2027|31/12/2027",
                "Referente|Telefono|Fax|Cellulare|E-mail",
                // The blank fax stays as a space.
                "Paolo Verdi|02 111| |333 1|p@bianchi.example",
                "Agente|Indirizzo|CAP|Località|Telefono|Fax|Cellulare|E-mail|Web",
                "Agenzia Nord|Via Po 2||Torino|011 1|011 2|334 2|nord@agenzia.example|agenzia.example"
            }, Workspace.Rows(Path.Combine(dir, docx)));
            var body = Workspace.Body(Path.Combine(dir, docx));
            foreach (var text in new[] { "C042", "20100", "Milano", "01234567890", "Laura Bianchi", "Ri.Ba. 60 giorni", "5%", "Direzione vendite" })
                Assert.Contains(text, body);
            Assert.DoesNotContain("MERGEFIELD", body);
            Assert.Contains(docx + " creato correttamente", File.ReadAllText(Path.Combine(dir, "DocNet.log")));

            // Twelve articles, the second with eleven price levels: its level 10 and article 11's
            // level 0 each need a field name of their own.
            var xml = XDocument.Load("XML/WNCLLPS-TEST.xml");
            var twill = xml.Descendants("Articolo").Last();
            // Trace: Twill starts with one level. Pass n clones Twill, which then has n+1 levels,
            // appends the clone at the end, and then adds one more level to Twill. After ten
            // passes the file holds Popeline, Twill with eleven levels, and ten clones with one to
            // ten levels, so twelve articles in all.
            for (int n = 0; n < 10; n++)
            {
                twill.Parent.Add(new XElement(twill));
                twill.Element("LivelliPrz").Add(new XElement(twill.Element("LivelliPrz").Element("Livello")));
            }
            xml.Save("XML/WNCLLPS-TEST.xml");
            File.Delete(docx);
            // The merge runs in-process this time and must raise no message box.
            Assert.Equal(string.Empty, Workspace.Messages(() => Run.Start(".docx", "WNCLLPS", "WNCLLPS-TEST", "IT")));
            Assert.True(File.Exists(docx));
        }

        [Fact]
        public void Another_culture_merges_into_its_own_template_and_names_it_when_missing()
        {
            var dir = Workspace.Create();
            // After the rename only the -EN template exists, so the EN run must find it by its
            // suffix.
            File.Move("DOCX/WNCZTEST.docx", "DOCX/WNCZTEST-EN.docx");

            Workspace.StartDocNet(dir, "WNCZTEST", "WNCZTEST", "EN");
            Assert.True(File.Exists($"GeneratedFiles/Rossi Tessuti-{Workspace.Today}.docx"));

            File.Delete($"GeneratedFiles/Rossi Tessuti-{Workspace.Today}.docx");
            // No -FR template exists, so the message must name the path it looked for and nothing
            // may be generated.
            var message = Workspace.Messages(() => Run.Start(".docx", "WNCZTEST", "WNCZTEST", "FR"));
            Assert.Contains("The docx template (DOCX/WNCZTEST-FR.docx) does not exist.", message);
            Assert.Empty(Directory.GetFiles("GeneratedFiles"));
        }

        /// <summary>
        /// Each row gives the function, the XML name, a file to change, its content (null deletes
        /// the file), the expected message and the expected log line. A null log line means no log
        /// file may exist, and Create's fresh directory makes that checkable. In the WNCXXX row the
        /// template is written, so the failure comes from the function name alone.
        /// </summary>
        [Theory]
        [InlineData("WNCZTEST", "MISSING", null, null, "This file XML (XML/MISSING.xml) does not exist.", null)]
        [InlineData("WNCZTEST", "WNCZTEST", "DOCX/WNCZTEST.docx", null, "The docx template (DOCX/WNCZTEST.docx) does not exist.", null)]
        [InlineData("WNCXXX", "WNCZTEST", "DOCX/WNCXXX.docx", "a template", "Invalid Bradaren Functions!", null)]
        [InlineData("WNCZTEST", "WNCZTEST.txt", "XML/WNCZTEST.txt", "<WNCZTEST />", "XML/WNCZTEST.txt is not an.xml file!", "[alert] XML/WNCZTEST.txt is not an.xml file!")]
        [InlineData("WNCZTEST", "BROKEN", "XML/BROKEN.xml", "<WNCZTEST><Cliente>", " - XML/BROKEN.xml", "[error]")]
        [InlineData("WNCZTEST", "INVALID", "XML/INVALID.xml", "<WNCZTEST><Cliente>Rossi</Cliente></WNCZTEST>", "AttenzioneDi", "[error]")]
        public void Input_errors_show_their_message_and_generate_nothing(string function, string name, string file, string content, string message, string logLine)
        {
            Workspace.Create();
            // No content deletes the file; other content writes it.
            if (content == null && file != null)
                File.Delete(file);
            else if (file != null)
                File.WriteAllText(file, content);

            Assert.Contains(message, Workspace.Messages(() => Run.Start(".docx", function, name, "IT")));

            if (logLine == null)
                Assert.False(File.Exists("DocNet.log"));
            else
                Assert.Contains(logLine, File.ReadAllText("DocNet.log"));
            // Whatever failed, no output document may be left behind.
            Assert.Empty(Directory.GetFiles("GeneratedFiles"));
        }
    }
}
