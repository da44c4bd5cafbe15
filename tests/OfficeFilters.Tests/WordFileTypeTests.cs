/*
 * Round-trips small .docx files, built by WordDocumentFile, through FilterRoundTrip. The manager
 * is asked which file type it offers for a file, and the file is converted to a bilingual
 * .sdlxliff. ToNative then writes it back under a "de" folder, applying a given function to each
 * segment's text as its translation. Assertions read the written document's paragraphs, content
 * controls, list items or raw document XML. Each test opens its own FilterRoundTrip in a using
 * block, and the bilingual file is written before ToNative reads it from the same path.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// A Word document through the file type manager over the plug-ins: the Word file type is
    /// offered for it, its paragraphs become segments, and the document written back opens with
    /// the translation.
    /// </summary>
    public class WordFileTypeTests
    {
        [Fact]
        public void ADocumentIsOfferedToTheWordFilterAndComesBackTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("letter.docx");
                // The last two texts form one paragraph of two pieces, so extraction is expected
                // to join them into the single segment "Your order has shipped".
                WordDocumentFile.Create(file, "Dear customer", "Your order", " has shipped");

                Assert.Equal("WordprocessingML v. 2", roundTrip.OfferedFileType(file));
                var units = roundTrip.ToBilingual(file, roundTrip.Path("letter.docx.sdlxliff"));
                // Structure units carry no translatable text and are dropped. Text flattens each
                // remaining source, so a segment whose text is spread over nested markup still
                // compares as one string.
                var texts = units.Where(unit => !unit.IsStructure).Select(unit => Text(unit.Source)).ToList();
                Assert.Equal(new[] { "Dear customer", "Your order has shipped" }, texts);

                // Upper-casing makes it visible that each paragraph was written from the target
                // text rather than copied from the source. Assert.Single requires exactly one
                // native file.
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("letter.docx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(new[] { "DEAR CUSTOMER", "YOUR ORDER HAS SHIPPED" }, WordDocumentFile.ParagraphTexts(written));
            }
        }

        [Fact]
        public void ADatePickersDateIsWrittenInTheTargetLanguageWhateverTheUsersCalendar()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("due.docx");
                WordDocumentFile.CreateWithDatePicker(file, "Due on ", "3/15/2024");
                // The bilingual file is made before the culture changes, so only the writing back
                // runs under the other culture.
                roundTrip.ToBilingual(file, roundTrip.Path("due.docx.sdlxliff"));

                // A user whose regional settings use the Thai Buddhist calendar.
                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
                // The finally block restores the thread's culture even when an assertion throws,
                // so later tests on the same thread keep their culture.
                try
                {
                    var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("due.docx.sdlxliff"), text => text, roundTrip.Path("de")));
                    // The date must come out as day.month.year with the year as the source gives
                    // it, not reformatted by the thread's culture. Both the raw run text and the
                    // joined paragraph text are checked.
                    Assert.Contains("<w:t>15.03.2024</w:t>", WordDocumentFile.DocumentXml(written));
                    Assert.Equal(new[] { "Due on 15.03.2024" }, WordDocumentFile.ParagraphTexts(written));
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void AnEmptyDatePickerOfARightToLeftSourceIsWrittenBackEmpty()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("due.docx");
                // The date picker is given an empty date.
                WordDocumentFile.CreateWithDatePicker(file, "\u0645\u0648\u0639\u062F ", "");
                // The converter is built directly instead of through ToBilingual, so its
                // extractors' source language can be changed before Parse. The target language is
                // de-DE, and the last two arguments are passed as null.
                var converter = roundTrip.Manager.GetConverterToDefaultBilingual(new[] { file }, roundTrip.Path("due.docx.sdlxliff"), new Language("de-DE"), null, null);
                foreach (var extractor in converter.Extractors)
                {
                    // Every extractor gets ar-SA as its source language. This has to happen before
                    // Parse, which runs the extraction.
                    extractor.FileConversionProperties.SourceLanguage = new Language("ar-SA");
                }
                converter.Parse();

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("due.docx.sdlxliff"), text => text, roundTrip.Path("de")));
                // An empty run text element is expected: the empty date stays empty instead of
                // being filled with a formatted date.
                Assert.Contains("<w:t></w:t>", WordDocumentFile.DocumentXml(written));
            }
        }

        [Fact]
        public void TheNoSmallCapsQuickTagTurnsSmallCapsOffAndLeavesTheTextPosition()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // The quick tags come from the file type definition the manager finds by the id
                // "WordprocessingML v. 2", and are indexed by quick tag id.
                var quickTags = roundTrip.Manager.FindFileTypeDefinition(new FileTypeDefinitionId("WordprocessingML v. 2")).BuildQuickTags(null);
                // The NoSmallCaps quick tag must hold exactly one item, and that item must be a
                // tag pair. The formatting of its start tag is what the quick tag applies.
                var formatting = Assert.IsAssignableFrom<ITagPair>(Assert.Single(quickTags["Documents.NoSmallCaps"].MarkupDataContent)).StartTagProperties.Formatting;

                // With no text position item in the formatting, applying the tag leaves raised or
                // lowered text where it is, while smallCaps is set to false.
                Assert.False(formatting.Contains(TextPosition.Name));
                Assert.Equal(bool.FalseString, formatting["smallCaps"].StringValue);
            }
        }

        [Fact]
        public void AParagraphHoldingOnlyADropDownListShowingOneOfItsItemsComesBackTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("choice.docx");
                // The arguments are the text before the control (here empty), the text the control
                // shows, and then its list items. The shown text equals the first item.
                WordDocumentFile.CreateWithDropDownList(file, "", "Choose", "Choose", "Red");
                roundTrip.ToBilingual(file, roundTrip.Path("choice.docx.sdlxliff"));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("choice.docx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(new[] { "CHOOSE" }, WordDocumentFile.ContentControlTexts(written));
                // The list items are translated as well. Both come back upper-cased, so the item
                // matching the shown text still matches it after translation.
                Assert.Equal(new[] { "CHOOSE", "RED" }, WordDocumentFile.ListItemTexts(written));
            }
        }

        [Fact]
        public void TextBeforeADropDownListInItsParagraphStaysOutsideTheControl()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("colour.docx");
                WordDocumentFile.CreateWithDropDownList(file, "Colour: ", "Red", "Red", "Blue");
                roundTrip.ToBilingual(file, roundTrip.Path("colour.docx.sdlxliff"));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("colour.docx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // The prefix belongs to the paragraph, but the control's content holds only the
                // shown item.
                Assert.Equal(new[] { "COLOUR: RED" }, WordDocumentFile.ParagraphTexts(written));
                Assert.Equal(new[] { "RED" }, WordDocumentFile.ContentControlTexts(written));
            }
        }

        [Fact]
        public void ABlockContentControlsParagraphIsWrittenBackInsideTheControl()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("colour.docx");
                WordDocumentFile.CreateWithBlockControl(file, "Blue");
                roundTrip.ToBilingual(file, roundTrip.Path("colour.docx.sdlxliff"));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("colour.docx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // The translated paragraph must still be found inside the block-level control
                // after writing back.
                Assert.Equal(new[] { "BLUE" }, WordDocumentFile.BlockControlParagraphTexts(written));
            }
        }

        [Fact]
        public void AComplexFieldsResultComesBackTranslatedAndItsInstructionAsItWas()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("quote.docx");
                // The arguments are the text before the field, the field instruction, and then the
                // field's result.
                WordDocumentFile.CreateWithField(file, "See ", " QUOTE \"Hello\" ", "Hello");
                roundTrip.ToBilingual(file, roundTrip.Path("quote.docx.sdlxliff"));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("quote.docx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(new[] { "SEE HELLO" }, WordDocumentFile.ParagraphTexts(written));
                // The instruction keeps its casing, so the upper-casing function was not applied
                // to it, even though its quoted word is also the result text.
                Assert.Contains("<w:instrText xml:space=\"preserve\"> QUOTE \"Hello\" </w:instrText>", WordDocumentFile.DocumentXml(written));
            }
        }

        [Fact]
        public void ATablesCaptionIsExtractedAndComesBackTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("table.docx");
                WordDocumentFile.CreateWithTable(file, "Prices", "Apples");
                var units = roundTrip.ToBilingual(file, roundTrip.Path("table.docx.sdlxliff"));
                // The caption is a table property, not paragraph text, yet it must come out as one
                // of the segments.
                Assert.Contains("Prices", units.Where(unit => !unit.IsStructure).Select(unit => Text(unit.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("table.docx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var xml = WordDocumentFile.DocumentXml(written);
                // The caption attribute must hold the translated value, and the source value must
                // be gone from the XML. The cell text is checked separately.
                Assert.Contains("<w:tblCaption w:val=\"PRICES\"/>", xml);
                Assert.DoesNotContain("w:val=\"Prices\"", xml);
                Assert.Contains(">APPLES</w:t>", xml);
            }
        }

        [Fact]
        public void AParagraphLeftUntranslatedIsWrittenFromTheSource()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("letter.docx");
                WordDocumentFile.Create(file, "Dear customer", "Your order", " has shipped");
                roundTrip.ToBilingual(file, roundTrip.Path("letter.docx.sdlxliff"));

                // An empty translation for the first paragraph makes the writer use the source
                // text there, while the second paragraph takes its translation.
                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("letter.docx.sdlxliff"), text => text == "Dear customer" ? "" : text.ToUpperInvariant(), roundTrip.Path("de")));
                Assert.Equal(new[] { "Dear customer", "YOUR ORDER HAS SHIPPED" }, WordDocumentFile.ParagraphTexts(written));
            }
        }

        /// <summary>
        /// Joins the text items of a container, recursing into nested containers so text inside
        /// them is kept. Any other item adds an empty string.
        /// </summary>
        private static string Text(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IAbstractMarkupDataContainer inner ? Text(inner) : string.Empty));
    }
}
