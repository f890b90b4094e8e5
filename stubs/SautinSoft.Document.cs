// Stand-in for the SautinSoft.Document library, which NuGet does not serve here: a small working
// replacement, built on DocumentFormat.OpenXml, with only the members that DocNet calls. It loads a
// .docx, fills its MERGEFIELD fields from an object's properties or a dictionary's keys, and saves
// the result as .docx. Serial is kept as given: no key is checked here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using MailMerge = SautinSoft.Document.MailMerging.MailMerge;

namespace SautinSoft.Document
{
    public class DocumentCore
    {
        public static string Serial { get; set; }

        private readonly WordprocessingDocument package;

        public MailMerge MailMerge { get; }

        private DocumentCore(WordprocessingDocument package)
        {
            this.package = package;
            MailMerge = new MailMerge(package.MainDocumentPart.Document.Body);
        }

        /// <summary>Loads a copy of the file into memory, so the template itself stays untouched.</summary>
        public static DocumentCore Load(string path)
        {
            var stream = new MemoryStream();
            using (var file = File.OpenRead(path))
                file.CopyTo(stream);
            return new DocumentCore(WordprocessingDocument.Open(stream, true));
        }

        public void Save(string path)
        {
            package.MainDocumentPart.Document.Save();
            using (package.Clone(path)) { }
        }
    }
}

namespace SautinSoft.Document.MailMerging
{
    [Flags]
    public enum MailMergeClearOptions
    {
        RemoveUnusedFields = 1,
        RemoveEmptyTableRows = 2,
        RemoveEmptyParagraphs = 4,
        RemoveUnusedRegions = 8
    }

    public class MailMerge
    {
        private readonly Body body;

        public MailMergeClearOptions ClearOptions { get; set; }

        internal MailMerge(Body body)
        {
            this.body = body;
        }

        /// <summary>
        /// Fills every merge field that the data names with its value as plain text, then applies
        /// the clear options to the fields, paragraphs and rows that this pass touched.
        /// </summary>
        public void Execute(object dataSource)
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (dataSource is IDictionary<string, object> dictionary)
                foreach (var pair in dictionary)
                    values[pair.Key] = pair.Value;
            else
                foreach (var property in dataSource.GetType().GetProperties())
                    values[property.Name] = property.GetValue(dataSource);

            if (ClearOptions.HasFlag(MailMergeClearOptions.RemoveUnusedRegions))
                RemoveRegions();

            var touched = new List<Paragraph>();
            foreach (var paragraph in body.Descendants<Paragraph>().ToList())
            {
                foreach (var field in Fields(paragraph))
                {
                    bool known = values.TryGetValue(field.Name, out object value);
                    if (!known && !ClearOptions.HasFlag(MailMergeClearOptions.RemoveUnusedFields))
                        continue;
                    if (known)
                        field.Elements[0].InsertBeforeSelf(new Run(
                            field.Format?.CloneNode(true),
                            new Text(Convert.ToString(value) ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve }));
                    foreach (var element in field.Elements)
                        element.Remove();
                    touched.Add(paragraph);
                }
            }

            if (ClearOptions.HasFlag(MailMergeClearOptions.RemoveEmptyTableRows))
                foreach (var row in touched.Select(p => p.Ancestors<TableRow>().FirstOrDefault()).Where(r => r != null).Distinct().ToList())
                    if (row.InnerText.Length == 0)
                        row.Remove();

            if (ClearOptions.HasFlag(MailMergeClearOptions.RemoveEmptyParagraphs))
                foreach (var paragraph in touched.Distinct())
                    // A table cell must keep one paragraph; a removed row took its paragraphs along.
                    if (paragraph.Parent != null && paragraph.InnerText.Length == 0
                        && !(paragraph.Parent is TableCell && paragraph.Parent.Elements<Paragraph>().Count() == 1))
                        paragraph.Remove();
        }

        /// <summary>Removes the paragraphs from each TableStart:Name field to its TableEnd:Name field.</summary>
        private void RemoveRegions()
        {
            var paragraphs = body.Descendants<Paragraph>().ToList();
            for (int start = 0; start < paragraphs.Count; start++)
            {
                var open = Fields(paragraphs[start]).FirstOrDefault(f => f.Name.StartsWith("TableStart:", StringComparison.OrdinalIgnoreCase));
                if (open == null)
                    continue;
                string closeName = "TableEnd:" + open.Name.Substring("TableStart:".Length);
                int end = paragraphs.FindIndex(start, p => Fields(p).Any(f => string.Equals(f.Name, closeName, StringComparison.OrdinalIgnoreCase)));
                if (end < 0)
                    continue;
                for (int i = start; i <= end; i++)
                    paragraphs[i].Remove();
                start = end;
            }
        }

        private class Field
        {
            public string Name;
            public List<OpenXmlElement> Elements = new List<OpenXmlElement>();
            public RunProperties Format;
        }

        /// <summary>
        /// The merge fields of one paragraph: simple fields, and complex fields whose runs from the
        /// begin to the end character all stand in this paragraph.
        /// </summary>
        private static List<Field> Fields(Paragraph paragraph)
        {
            var fields = new List<Field>();
            Field current = null;
            string instruction = null;
            foreach (var element in paragraph.ChildElements)
            {
                if (element is SimpleField simple)
                {
                    AddMergeField(fields, new Field { Elements = { simple }, Format = simple.Descendants<RunProperties>().FirstOrDefault() }, simple.Instruction?.Value);
                    continue;
                }
                var charType = element.GetFirstChild<FieldChar>()?.FieldCharType?.Value;
                if (charType == FieldCharValues.Begin)
                {
                    current = new Field();
                    instruction = string.Empty;
                }
                if (current == null)
                    continue;
                current.Elements.Add(element);
                instruction += string.Concat(element.Elements<FieldCode>().Select(c => c.Text));
                if (current.Format == null && element.GetFirstChild<Text>() != null)
                    current.Format = element.GetFirstChild<RunProperties>();
                if (charType == FieldCharValues.End)
                {
                    AddMergeField(fields, current, instruction);
                    current = null;
                }
            }
            return fields;
        }

        private static void AddMergeField(List<Field> fields, Field field, string instruction)
        {
            var words = (instruction ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2 || !words[0].Equals("MERGEFIELD", StringComparison.OrdinalIgnoreCase))
                return;
            field.Name = words[1].Trim('"');
            fields.Add(field);
        }
    }
}
