/*
 * Walks the CSV conversion plug-in through the wizard's pages by hand and then runs the
 * conversion. Input, delimiter and header fields come first, then the entry structure, then
 * Main.Process, and the test checks the terminology XML and termbase definition file it writes.
 * Level builds one DataHelper node of the structure tree, and the test nests these nodes under
 * "fields" and "indexes" properties. The order matters: Init comes before the reader's separator
 * is set, and PreCreate must report OK before the tree is assigned and Create is called.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Plugins.SpreadSheet;
using Garletor.MultiTerm.Convert.Utility;
using Xunit;

namespace Garletor.MultiTerm.Tests.Convert
{
    public class DelimitedConversionTests
    {
        /// <summary>A level of the entry structure as the definition page saves it: no fields below it.</summary>
        private static DataHelper Level(string label = null)
        {
            var level = new DataHelper();
            if (label != null)
                level.SetProperty("label", label);
            level.SetProperty("fields", new DataHelper());
            return level;
        }

        [Fact]
        public void DelimitedGlossaryBecomesTerminologyXml()
        {
            var csv = ConvertHost.Plugin<CsvToMtiX>();
            var definition = ConvertHost.Definition(csv, "glossary.csv", "English;German;Note\r\nwater;Wasser;clear\r\nsalt;Salz;white\r\n");
            // The input page, then the delimiter page: semicolons.
            csv.Init();
            ((CsvReader)csv.Reader).Separator = new[] { ';' };
            var sheet = (CsvDefinition)csv.Definition;
            sheet.Separators = new[] { ';' };
            // The header page: two language columns and a note.
            sheet.Fields.Clear();
            // Fields are keyed by zero-based column. Columns 0 and 1 become language indexes,
            // given their header label and locale display name, and column 2 becomes a text field
            // named after its header.
            sheet.Fields.Add(0, new Index("English", "English (United States)"));
            sheet.Fields.Add(1, new Index("German", "German (Germany)"));
            sheet.Fields.Add(2, new DescriptiveField("Note") { Type = FieldTypes.Text });
            // Only the EN-US and DE-DE entries of the language list are taken, each mapping its
            // display name to its ISO code.
            foreach (var language in LanguageHelper.Languages.Where(l => l.IsoCode == "EN-US" || l.IsoCode == "DE-DE"))
                sheet.Locales[language.DisplayName] = language.IsoCode;
            Assert.Equal(SpreadSheetDefinition.PreCreateResult.OK, sheet.PreCreate(new ListBox().Items));
            // The definition page: the note on the entry, a term in each language.
            var tree = new DataHelper();
            var entryFields = new DataHelper();
            var note = Level("Note");
            note.SetProperty("tag", "0");
            entryFields.SetProperty("field0", note);
            tree.SetProperty("fields", entryFields);
            var indexes = new DataHelper();
            foreach (var label in new[] { "English", "German" })
            {
                var index = Level(label);
                index.SetProperty("term", Level());
                indexes.SetProperty(null, index);
            }
            tree.SetProperty("indexes", indexes);
            sheet.DefinitionTree = tree;
            sheet.Create();

            ConvertHost.Main.Process(definition);

            // The header line is not an entry, so the two data rows give two entries.
            Assert.Equal(2, definition.EntryCount);
            var output = new XmlDocument();
            output.Load(definition.OutputFileName);
            // The index is zero-based, so [1] is the second concept, the "salt" row.
            var salt = (XmlElement)output.SelectNodes("/mtf/conceptGrp")[1];
            Assert.Equal("white", salt.SelectSingleNode("descripGrp/descrip[@type='Note']").InnerText);
            Assert.Equal("Salz", salt.SelectSingleNode("languageGrp[language/@lang='DE-DE']/termGrp/term").InnerText);
            Assert.True(File.Exists(definition.DefinitionFileName));
        }
    }
}
