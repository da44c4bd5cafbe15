/*
 * Reads delimited text with CsvReader directly to check header and row splitting and quoting. It
 * then shows the CSV plug-in's header page under the shared wizard controller to check that a
 * column once marked as concept ID loses that role when changed on a second visit. It also checks
 * that the Excel plug-in's Init fails with a plain Exception when Excel cannot be started. Each
 * file gets a GUID name in the temp folder, so runs do not share files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Plugins.SpreadSheet;
using Xunit;

namespace Garletor.MultiTerm.Tests.Convert
{
    public class SpreadSheetConversionTests
    {
        [Fact]
        public void DelimitedTextIsReadAsHeaderAndRows()
        {
            var file = Path.Combine(Path.GetTempPath(), "terms-" + Guid.NewGuid().ToString("N") + ".csv");
            // UTF8Encoding(true) writes a byte order mark, and the first header must still read
            // "English". Row one quotes a field holding the separator; row two starts with an
            // empty field.
            File.WriteAllText(file, "English;German;Note\r\nwater;Wasser;\"clear; liquid\"\r\n;Salz;x\r\n", new System.Text.UTF8Encoding(true));
            var reader = new CsvReader(file) { Separator = new[] { ';' } };

            Assert.Equal(new[] { "English", "German", "Note" }, reader.GetHeaderFields());
            Assert.Equal(new[] { "water", "Wasser", "clear; liquid" }, reader.GetNextLine());
            Assert.Equal(new[] { "", "Salz", "x" }, reader.GetNextLine());
            // After the last row GetNextLine returns null.
            Assert.Null(reader.GetNextLine());
            reader.Close();
        }

        [Fact]
        public void QuotedQuotesAndBracketsStayInTheirField()
        {
            var file = Path.Combine(Path.GetTempPath(), "terms-" + Guid.NewGuid().ToString("N") + ".csv");
            // The header uses both ';' and a tab, and both are in Separator, so either one splits.
            // Doubled quotes inside a quoted field read back as one quote, and brackets are kept
            // as text.
            File.WriteAllText(file, "English;German\tNote\r\nwater (liquid);\"das \"\"nasse\"\" Wasser\"\twet\r\n", new System.Text.UTF8Encoding(true));
            var reader = new CsvReader(file) { Separator = new[] { ';', '\t' } };

            Assert.Equal(new[] { "English", "German", "Note" }, reader.GetHeaderFields());
            Assert.Equal(new[] { "water (liquid)", "das \"nasse\" Wasser", "wet" }, reader.GetNextLine());
            reader.Close();
        }

        [Fact]
        public void AConceptIdColumnUncheckedOnTheWayBackIsNoLongerTheConceptId()
        {
            var csv = ConvertHost.Plugin<CsvToMtiX>();
            ConvertHost.Definition(csv, "ids.csv", "ID;English\r\n7;water\r\n");
            csv.Init();
            ((CsvReader)csv.Reader).Separator = new[] { ';' };
            var page = csv.Pages["HeaderPluginPage"];
            page.WizardController = ConvertHost.Wizard;
            page.Init();
            page.OnShow();
            // Searches all nested controls by name and takes the first match.
            Control Find(string name) => page.Controls.Find(name, true)[0];
            ((RadioButton)Find("IdRadio")).Checked = true;
            ((ListBox)Find("headerFieldsList")).SelectedIndex = 1;
            ((RadioButton)Find("indexRadio")).Checked = true;
            // First visit: the ID radio, then list item 1 as an index. The concept ID column stays
            // column 0, the "ID" header.
            Assert.True(page.OnNext());
            Assert.Equal(0, csv.ConceptIdIndex);

            // Showing the page again, as on going back, and choosing descriptive leaves no concept
            // ID column, which is -1.
            page.OnShow();
            ((RadioButton)Find("descriptiveRadio")).Checked = true;
            Assert.True(page.OnNext());

            Assert.Equal(-1, csv.ConceptIdIndex);
        }

        [Fact]
        public void ExcelWorkbookNeedsExcel()
        {
            // The input is an empty .xlsx file; the failure comes from Init, before any reading.
            var definition = ConvertHost.Definition(ConvertHost.Plugin<ExcelToMtiX>(), "terms.xlsx", "");

            var error = Assert.Throws<Exception>(() => definition.ConversionPlugin.Init());

            Assert.Equal("Microsoft Excel cannot be started. Verify if it is installed on this machine.", error.Message);
        }
    }
}
