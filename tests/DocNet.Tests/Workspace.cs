using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Every test sets the working directory, as the program's paths are relative to it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocNet.Tests
{
    /// <summary>Working directories laid out as DocNet's build output folder, and ways to run DocNet in them.</summary>
    static class Workspace
    {
        public static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string SearchPath = Path.GetFullPath(Path.Combine(Output, "../../../../../stubs")) + ":" + Environment.GetEnvironmentVariable("PATH");

        /// <summary>A new current directory holding the shipped XML/ and DOCX/ folders and an empty GeneratedFiles/.</summary>
        public static string Create()
        {
            var dir = Path.Combine(Path.GetTempPath(), "docnet-" + Guid.NewGuid().ToString("N"));
            foreach (var folder in new[] { "XML", "DOCX", "GeneratedFiles" })
                Directory.CreateDirectory(Path.Combine(dir, folder));
            foreach (var file in Directory.GetFiles(Path.Combine(Output, "XML")).Concat(Directory.GetFiles(Path.Combine(Output, "DOCX"))))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(Path.GetDirectoryName(file)), Path.GetFileName(file)));
            Environment.CurrentDirectory = dir;
            // The merge hands its document to xdg-open: the stand-in comes first.
            Environment.SetEnvironmentVariable("PATH", SearchPath);
            return dir;
        }

        /// <summary>Starts DocNet.exe as the ERP does, and returns what it and the opener printed.</summary>
        public static string StartDocNet(string dir, params string[] args)
        {
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(Output, "DocNet.exe")}\" {string.Join(" ", args)}")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["PATH"] = SearchPath;
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(60000))
                    process.Kill();
                Assert.Equal(0, process.ExitCode);
                return output.Result;
            }
        }

        /// <summary>Runs the action, closing each message box it shows; returns the boxes' text.</summary>
        public static string Messages(Action action)
        {
            string text = string.Empty;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().ToList())
                {
                    var field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (field == null)
                        continue;
                    text += field.GetValue(box) + "\n";
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return text;
        }

        /// <summary>Runs the action and returns what it printed to standard output.</summary>
        public static string Printed(Action action)
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>The text of each table row of a document, its cells joined by '|'.</summary>
        public static string[] Rows(string docx)
        {
            using (var document = WordprocessingDocument.Open(docx, false))
                return document.MainDocumentPart.Document.Body.Descendants<TableRow>()
                    .Select(row => string.Join("|", row.Elements<TableCell>().Select(cell => cell.InnerText))).ToArray();
        }

        /// <summary>The text of each paragraph, field codes and placeholders of a field left over included.</summary>
        public static string Body(string docx)
        {
            using (var document = WordprocessingDocument.Open(docx, false))
                return string.Join("\n", document.MainDocumentPart.Document.Body.Descendants<Paragraph>().Select(p => p.InnerText));
        }

        public static string Today => DateTime.Now.ToString("yyyyMMdd");
    }
}
