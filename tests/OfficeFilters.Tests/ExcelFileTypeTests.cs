/*
 * Round-trip tests for the SpreadsheetML file type through FilterRoundTrip. A workbook is built
 * with WorkbookFile, converted to bilingual paragraph units, and written back with every text
 * upper-cased. The output is then read with WorkbookFile to check cells, headers, table formulas,
 * camera-tool ranges and threaded comments. One test instead builds the file type's bilingual
 * verifier and feeds it hand-made targets, collecting reported levels in MessageCollector.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// A workbook through the file type manager over the plug-ins: the Excel file type is offered
    /// for it, each text cell becomes a paragraph unit of its own, and the workbook written back
    /// opens with the translation in the cells and headers; the file type's verifier checks
    /// translated sheet names.
    /// </summary>
    public class ExcelFileTypeTests
    {
        [Fact]
        public void AWorkbookIsOfferedToTheExcelFilterAndComesBackTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("sales.xlsx");
                WorkbookFile.Create(file, "Sales", 42, "Quarterly report", "Sales grew");

                // Detection must pick this file type id, which the verifier test later looks up by
                // the same string.
                Assert.Equal("SpreadsheetML v. 1", roundTrip.OfferedFileType(file));
                var units = roundTrip.ToBilingual(file, roundTrip.Path("sales.xlsx.sdlxliff"));
                // Structure units are left out, and each source is flattened to plain text by
                // Text.
                var unitTexts = units.Where(unit => !unit.IsStructure).Select(unit => Text(unit.Source)).ToList();
                Assert.Contains("Quarterly report", unitTexts);
                Assert.Contains("Sales grew", unitTexts);

                // The translation function upper-cases each text, and exactly one native file must
                // be written to the de folder.
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("sales.xlsx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // The number 42 comes back unchanged; only the text cells are upper-cased.
                Assert.Equal(new[] { "QUARTERLY REPORT", "SALES GREW", "42" }, WorkbookFile.CellTexts(written));
            }
        }

        [Fact]
        public void AnInlineStringCellAndAPageHeaderComeBackTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("notes.xlsx");
                // In header codes && is a literal ampersand, &L and &C start the left and centre
                // sections, and &P is the page number. So the extracted text is Draft & notes.
                WorkbookFile.CreateWithInlineStringAndHeader(file, "Inline note", "&LDraft && notes&CPage &P");

                var units = roundTrip.ToBilingual(file, roundTrip.Path("notes.xlsx.sdlxliff"));
                Assert.Contains("Draft & notes", units.Select(unit => Text(unit.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("notes.xlsx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(new[] { "INLINE NOTE" }, WorkbookFile.CellTexts(written));
                // The section codes come back untouched, and the translated ampersand is doubled
                // again.
                Assert.Equal("&LDRAFT && NOTES&CPAGE &P", WorkbookFile.OddHeader(written));
            }
        }

        [Fact]
        public void ATranslatedSheetNameWithAForbiddenCharacterIsReportedByTheSheetNameVerifier()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("sales.xlsx");
                WorkbookFile.Create(file, "Sales", 42, "Quarterly report");
                var units = roundTrip.ToBilingual(file, roundTrip.Path("sales.xlsx.sdlxliff"));
                var verifier = Assert.Single(roundTrip.Manager.FindFileTypeDefinition(new FileTypeDefinitionId("SpreadsheetML v. 1")).BuildVerifierCollection().BilingualVerifiers);
                var reporter = new MessageCollector();
                verifier.MessageReporter = reporter;

                foreach (var unit in units.Where(unit => !unit.IsStructure))
                {
                    // The target is a clone of the first source text, changed to Sales/Costs only
                    // for the sheet name Sales. Only that unit should raise a message.
                    var translation = (IText)unit.Source.OfType<IText>().First().Clone();
                    translation.Properties.Text = translation.Properties.Text == "Sales" ? "Sales/Costs" : translation.Properties.Text;
                    unit.Target.Add(translation);
                    verifier.ProcessParagraphUnit(unit);
                }

                // Exactly one message is reported, at Error level.
                Assert.Equal(ErrorLevel.Error, Assert.Single(reporter.Levels));
            }
        }

        [Fact]
        public void ATableTotalsRowFormulaFollowsTheTranslatedColumnName()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("totals.xlsx");
                WorkbookFile.Create(file, "Sales", 42, "Amount");
                // The header is upper-cased on the way back, and the totals row's structured
                // reference must follow it to [AMOUNT].
                WorkbookFile.AddTableWithTotalsRow(file, "Amount", 2);

                roundTrip.ToBilingual(file, roundTrip.Path("totals.xlsx.sdlxliff"));
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("totals.xlsx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal("SUBTOTAL(109,[AMOUNT])", WorkbookFile.TotalsRowFormula(written));
            }
        }

        [Fact]
        public void ACameraToolPictureFollowsTheTranslatedSheetName()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("camera.xlsx");
                WorkbookFile.Create(file, "Sales", 42, "Amount");
                // The camera picture refers to a range on the Sales sheet. Renaming the sheet must
                // rewrite the reference with the name quoted.
                WorkbookFile.AddCameraTool(file, "Sales!$A$1:$A$2");

                roundTrip.ToBilingual(file, roundTrip.Path("camera.xlsx.sdlxliff"));
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("camera.xlsx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(new[] { "SALES" }, WorkbookFile.SheetNames(written));
                Assert.Equal("'SALES'!$A$1:$A$2", WorkbookFile.CameraToolCellRange(written));
            }
        }

        /// <summary>
        /// The empty-comment case checks that a thread whose first comment is empty still returns
        /// its reply in second place.
        /// </summary>
        [Theory]
        [InlineData("Please check", "Looks good")]
        [InlineData("", "Looks good")]
        public void ThreadedCommentsExtractedForTranslationComeBackTranslatedInTheirPlaces(string comment, string reply)
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var bundle = SettingsUtil.CreateSettingsBundle();
                // Comments are extracted only when settings saved under this file type id say so.
                // The bundle must be set on the manager before conversion.
                new CommonSettings { ExtractCommentsForTranslation = true }.SaveToSettingsBundle(bundle, "SpreadsheetML v. 1");
                roundTrip.Manager.SettingsBundle = bundle;
                var file = roundTrip.Path("thread.xlsx");
                WorkbookFile.Create(file, "Sales", 42);
                WorkbookFile.AddThreadedComments(file, comment, reply);

                roundTrip.ToBilingual(file, roundTrip.Path("thread.xlsx.sdlxliff"));
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("thread.xlsx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(new[] { comment.ToUpperInvariant(), reply.ToUpperInvariant() }, WorkbookFile.ThreadedCommentTexts(written));
            }
        }

        private sealed class MessageCollector : IBilingualContentMessageReporter
        {
            /// <summary>
            /// Only severities are kept, since the test counts messages and checks their level.
            /// </summary>
            public readonly List<ErrorLevel> Levels = new List<ErrorLevel>();

            public void ReportMessage(object source, string origin, ErrorLevel level, string message, TextLocation fromLocation, TextLocation uptoLocation) => Levels.Add(level);

            public void ReportMessage(object source, string origin, ErrorLevel level, string message, string locationDescription) => Levels.Add(level);
        }

        /// <summary>
        /// Flattens a container to plain text, recursing into nested containers and skipping other
        /// items, so tagged text compares as plain text.
        /// </summary>
        private static string Text(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IAbstractMarkupDataContainer inner ? Text(inner) : string.Empty));
    }
}
