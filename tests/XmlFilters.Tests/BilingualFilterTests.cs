/*
 * Round-trip tests of file type filters and of their settings pages. Each filter test writes a
 * native file into a FilterRoundTrip folder, converts it to a bilingual .sdlxliff file and checks
 * the source and target segments. It then writes the file back into a "de" folder with every
 * segment's translation made by uppercasing its source, and reads the output to check what was
 * kept. The bilingual Excel tests move that type to the front of the definitions first, so it
 * rather than the plain Excel type takes the workbook. The page tests bind settings pages to a new
 * settings bundle under one configuration id, save them, and read the values back through the
 * settings classes.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    public class BilingualFilterTests
    {
        [Fact]
        public void ABilingualWorkbookComesInWithItsTargetColumnAsTranslationsAndGoesBackWithTheTranslationsInThatColumn()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // Shared strings 0, 1 and 2 are referred to by A1, B1 and A2; C1 holds its text
                // inline. Column A is read as the source, B as the target and C as a comment.
                var file = roundTrip.Path("strings.xlsx");
                CreateWorkbook(file,
                    new[]
                    {
                        new SharedStringItem(new Text("Hello world")),
                        new SharedStringItem(new Text("Hallo Welt")),
                        new SharedStringItem(new Run(new RunProperties(new Bold()), new Text("Save")), new Run(new Text(" the file") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }))
                    },
                    new Row(SharedString("A1", 0), SharedString("B1", 1), new Cell { CellReference = "C1", DataType = CellValues.InlineString, InlineString = new InlineString(new Text("Check the greeting")) }) { RowIndex = 1 },
                    new Row(SharedString("A2", 2)) { RowIndex = 2 });
                PutBilingualExcelFirst(roundTrip);

                // The type offered is the one moved to the front, not the plain Excel type.
                Assert.Equal("Bilingual Excel v 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                var pairs = units.SelectMany(unit => unit.SegmentPairs).ToList();
                // Two pairs: row 1 with "Hallo Welt" as its existing target, and row 2, whose
                // empty B2 gives an empty target. The bold run becomes a cf tag.
                Assert.Equal(new[] { "Hello world", "<cf bold=\"True\">Save</cf> the file" }, pairs.Select(pair => pair.Source.ToString()));
                Assert.Equal(new[] { "Hallo Welt", "" }, pairs.Select(pair => pair.Target.ToString()));
                // Row 1's C cell becomes the comment of the first unit.
                Assert.Equal("Check the greeting", units[0].Properties.Comments.Comments.Single().Text);

                // The translation function uppercases the source, so B1's "Hallo Welt" is replaced
                // by "HELLO WORLD", and the output folder ends up with exactly one file.
                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                using (var document = SpreadsheetDocument.Open(written, false))
                {
                    var sharedStrings = document.WorkbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ToList();
                    var cells = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().ToDictionary(cell => cell.CellReference.Value);
                    // A cell's value is an index into the shared string table; this returns the
                    // item it points to.
                    SharedStringItem Item(string reference) => sharedStrings[int.Parse(cells[reference].CellValue.Text)];

                    Assert.Equal("Hello world", Item("A1").InnerText);
                    Assert.Equal("HELLO WORLD", Item("B1").InnerText);
                    // B2 did not exist in the input; after writing it refers to a rich string
                    // whose runs follow the source runs, with the bold kept on the first.
                    var translated = Item("B2").Elements<Run>().ToList();
                    Assert.Equal(new[] { "SAVE", " THE FILE" }, translated.Select(run => run.Text.Text));
                    Assert.NotNull(translated[0].RunProperties.GetFirstChild<Bold>());
                    // The comment cell and the source column come back unchanged.
                    Assert.Equal("Check the greeting", cells["C1"].InnerText);
                }
            }
        }

        [Fact]
        public void RunPropertiesWrittenWithOneAsTheirOnValueAreRead()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("ones.xlsx");
                var bold = new Bold();
                // The raw attribute writes val="1" rather than the typed value's own spelling, and
                // auto="1" likewise for the colour.
                bold.SetAttribute(new DocumentFormat.OpenXml.OpenXmlAttribute("val", string.Empty, "1"));
                var color = new Color();
                color.SetAttribute(new DocumentFormat.OpenXml.OpenXmlAttribute("auto", string.Empty, "1"));
                CreateWorkbook(file,
                    new[]
                    {
                        new SharedStringItem(new Run(new RunProperties(bold), new Text("Save")), new Run(new Text(" the file") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })),
                        new SharedStringItem(new Run(new RunProperties(color), new Text("Open the file")))
                    },
                    new Row(SharedString("A1", 0)) { RowIndex = 1 },
                    new Row(SharedString("A2", 1)) { RowIndex = 2 });
                PutBilingualExcelFirst(roundTrip);

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                var sources = units.SelectMany(unit => unit.SegmentPairs).Select(pair => pair.Source.ToString()).ToList();
                // b val="1" is bold, and color auto="1" is read rather than stopping the file.
                Assert.Equal("<cf bold=\"True\">Save</cf> the file", sources[0]);
                // The second string is still read; only its text is checked, since its colour tag
                // is not fixed here.
                Assert.Equal(2, sources.Count);
                Assert.Contains("Open the file", sources[1]);
            }
        }

        [Fact]
        public void ARunWhoseUnderlineIsNoneIsNeitherTaggedNorWrittenUnderlined()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("underline.xlsx");
                // A single string whose first run has an underline of None, followed by a plain
                // run.
                CreateWorkbook(file,
                    new[] { new SharedStringItem(new Run(new RunProperties(new Underline { Val = UnderlineValues.None }), new Text("not underlined")), new Run(new Text(" in the file") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })) },
                    new Row(SharedString("A1", 0)) { RowIndex = 1 });
                PutBilingualExcelFirst(roundTrip);

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // On reading, the run is still tagged, with underline="None" as its value.
                Assert.Equal("<cf underline=\"None\">not underlined</cf> in the file", units.SelectMany(unit => unit.SegmentPairs).Single().Source.ToString());

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                using (var document = SpreadsheetDocument.Open(written, false))
                {
                    var sharedStrings = document.WorkbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ToList();
                    // The translation goes into B1, column B being the target column.
                    var cell = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().Single(c => c.CellReference.Value == "B1");
                    var translated = sharedStrings[int.Parse(cell.CellValue.Text)].Elements<Run>().First();
                    Assert.Equal("NOT UNDERLINED", translated.Text.Text);
                    // The written run has no Underline element at all, so it does not come out
                    // underlined.
                    Assert.Null(translated.RunProperties?.GetFirstChild<Underline>());
                }
            }
        }

        [Fact]
        public void TheThemeColoursZeroToThreeAreTheLightAndDarkColoursOfTheWorkbooksTheme()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("theme.xlsx");
                // One shared string of four runs using theme colours 0 to 3, separated by runs of
                // a single space.
                Run Coloured(uint theme, string text) => new Run(new RunProperties(new Color { Theme = theme }), new Text(text));
                Run Space() => new Run(new Text(" ") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve });
                CreateWorkbook(file,
                    new[] { new SharedStringItem(Coloured(0, "light"), Space(), Coloured(1, "dark"), Space(), Coloured(2, "light two"), Space(), Coloured(3, "dark two")) },
                    new Row(SharedString("A1", 0)) { RowIndex = 1 });
                // The theme part is added after the workbook is created, by opening it again for
                // editing; disposing the writer and the document stores it.
                using (var document = SpreadsheetDocument.Open(file, true))
                using (var writer = new StreamWriter(document.WorkbookPart.AddNewPart<ThemePart>().GetStream(FileMode.Create)))
                {
                    // A theme's colour scheme lists the dark colour before the light one; the sheet's theme indexes 0 and 2 are the light ones.
                    writer.Write("<a:theme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" name=\"Office\"><a:themeElements><a:clrScheme name=\"Office\">" +
                        "<a:dk1><a:srgbClr val=\"111111\"/></a:dk1><a:lt1><a:srgbClr val=\"EEEEEE\"/></a:lt1>" +
                        "<a:dk2><a:srgbClr val=\"222222\"/></a:dk2><a:lt2><a:srgbClr val=\"DDDDDD\"/></a:lt2>" +
                        "</a:clrScheme></a:themeElements></a:theme>");
                }
                PutBilingualExcelFirst(roundTrip);

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // Theme 0 gives lt1 (EEEEEE), 1 gives dk1 (111111), 2 gives lt2 (DDDDDD) and 3
                // gives dk2 (222222).
                Assert.Equal("<cf color=\"EEEEEE\">light</cf> <cf color=\"111111\">dark</cf> <cf color=\"DDDDDD\">light two</cf> <cf color=\"222222\">dark two</cf>",
                    units.SelectMany(unit => unit.SegmentPairs).Single().Source.ToString());
            }
        }

        [Fact]
        public void TheBilingualExcelPageSavesTheColumnsItWasGivenAndRefusesAColumnUsedTwice()
        {
            var bundle = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
            const string configuration = "Bilingual Excel v 1.0.0.0";
            using (var page = new Garletor.FileTypeSupport.Filters.BilingualExcel.WinUI.FormatSettingsPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            {
                // Both boxes are looked up by name through the whole control tree; the target box
                // starts at "B".
                var target = (System.Windows.Forms.TextBox)page.Control.Controls.Find("targetColumnTextBox", true)[0];
                var comment = (System.Windows.Forms.TextBox)page.Control.Controls.Find("commentColumnTextBox", true)[0];
                Assert.Equal("B", target.Text);

                // "c" is refused; once the comment box is emptied, the same "c" passes, so the
                // refusal comes from a clash with the comment column, compared without regard to
                // case.
                target.Text = "c";
                Assert.False(page.ValidateInput());

                comment.Text = "";
                Assert.True(page.ValidateInput());
                // Saving writes the page's values into the bundle it was bound to, under the
                // configuration id.
                page.Save();
            }

            var saved = new Garletor.FileTypeSupport.Filters.BilingualExcel.Settings.CommonSettings();
            saved.PopulateFromSettingsBundle(bundle, configuration);
            // The lowercase "c" is stored as "C", and an empty comment column is stored as empty.
            Assert.Equal("C", saved.TargetColumn);
            Assert.Equal("", saved.CommentColumn);
        }

        [Fact]
        public void AMifDocumentIsOfferedToTheFrameMakerTypeAndComesBackTranslatedWithItsNonTranslatableStylesLeftAlone()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("guide.mif");
                // Two paragraph styles are catalogued, Body and Code. The text flow holds a Body
                // paragraph, a Code paragraph and a Body paragraph whose Font statements switch to
                // bold before "file" and back to regular before ".".
                File.WriteAllText(file,
                    "<MIFFile 2015> # Generated\n" +
                    "<Units Ucm>\n" +
                    "<PgfCatalog\n" +
                    " <Pgf\n" +
                    "  <PgfTag `Body'>\n" +
                    " > # end of Pgf\n" +
                    " <Pgf\n" +
                    "  <PgfTag `Code'>\n" +
                    " > # end of Pgf\n" +
                    "> # end of PgfCatalog\n" +
                    "<Page\n" +
                    " <PageType BodyPage>\n" +
                    " <TextRect\n" +
                    "  <ID 10>\n" +
                    "  <ShapeRect  1.0\" 1.0\" 6.5\" 9.0\">\n" +
                    " > # end of TextRect\n" +
                    "> # end of Page\n" +
                    "<TextFlow\n" +
                    " <TFTag `A'>\n" +
                    " <Para\n" +
                    "  <PgfTag `Body'>\n" +
                    "  <ParaLine\n" +
                    "   <TextRectID 10>\n" +
                    "   <String `Hello world.'>\n" +
                    "  > # end of ParaLine\n" +
                    " > # end of Para\n" +
                    " <Para\n" +
                    "  <PgfTag `Code'>\n" +
                    "  <ParaLine\n" +
                    "   <String `make all'>\n" +
                    "  > # end of ParaLine\n" +
                    " > # end of Para\n" +
                    " <Para\n" +
                    "  <PgfTag `Body'>\n" +
                    "  <ParaLine\n" +
                    "   <String `Save the '>\n" +
                    "   <Font\n" +
                    "    <FTag `'>\n" +
                    "    <FWeight `Bold'>\n" +
                    "   > # end of Font\n" +
                    "   <String `file'>\n" +
                    "   <Font\n" +
                    "    <FTag `'>\n" +
                    "    <FWeight `Regular'>\n" +
                    "   > # end of Font\n" +
                    "   <String `.'>\n" +
                    "  > # end of ParaLine\n" +
                    " > # end of Para\n" +
                    "> # end of TextFlow\n" +
                    "# End of MIFFile\n");
                // The file type's settings, as a project holds them: paragraphs of the style Code are not translated.
                const string configuration = "c4c8626c-ed54-4d8b-8f57-35a9751c4447";
                // The settings go into a bundle given to the manager before detection and
                // conversion, so both see Code as not translatable.
                var bundle = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
                new Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings.NonTranslatableStylesSettings { NonTranslatableStyles = { "Code" } }.SaveToSettingsBundle(bundle, configuration);
                roundTrip.Manager.SettingsBundle = bundle;

                // Detection returns the same configuration id the settings were saved under.
                Assert.Equal(configuration, roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // The Code paragraph gives no segment. Each font change becomes a cf tag, the
                // return to Regular one with bold="off", and structure units are left out of the
                // check.
                Assert.Equal(new[] { "Hello world.", "Save the <cf bold=\"on\">file</cf><cf bold=\"off\">.</cf>" },
                    units.Where(unit => !unit.IsStructure).Select(unit => unit.Source.ToString()));

                var mif = File.ReadAllText(Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de"))));
                Assert.Contains("<String `HELLO WORLD.'>", mif);
                // The Code paragraph is written back untranslated, and the bold Font statement
                // still sits between the two translated strings.
                Assert.Contains("<String `make all'>", mif);
                Assert.Matches("<String `SAVE THE '>\\s*<Font\\s*<FTag `'>\\s*<FWeight `Bold'>\\s*> # end of Font\\s*<String `FILE'>", mif);
            }
        }

        [Fact]
        public void AMifDocumentWhoseHiddenPageHoldsAnEmptyTextRectIsStillTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("hidden.mif");
                // The body page's text rect 10 is the one the paragraph refers to; the hidden page
                // holds rect 20, which no paragraph uses.
                File.WriteAllText(file,
                    "<MIFFile 2015> # Generated\n" +
                    "<Page\n <PageType BodyPage>\n <TextRect\n  <ID 10>\n  <ShapeRect  1.0\" 1.0\" 6.5\" 9.0\">\n > # end of TextRect\n> # end of Page\n" +
                    "<Page\n <PageType HiddenPage>\n <TextRect\n  <ID 20>\n  <ShapeRect  1.0\" 1.0\" 6.5\" 9.0\">\n > # end of TextRect\n> # end of Page\n" +
                    "<TextFlow\n <Para\n  <ParaLine\n   <TextRectID 10>\n   <String `Hello world.'>\n  > # end of ParaLine\n > # end of Para\n> # end of TextFlow\n" +
                    "# End of MIFFile\n");

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // The hidden page's empty rect still leaves the paragraph on page 10 as one
                // segment, and it is translated on the way back.
                Assert.Equal(new[] { "Hello world." }, units.Where(unit => !unit.IsStructure).Select(unit => unit.Source.ToString()));
                var mif = File.ReadAllText(Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de"))));
                Assert.Contains("<String `HELLO WORLD.'>", mif);
            }
        }

        [Fact]
        public void AConditionOpenedRightAfterAStrayUnconditionalIsStillTaggedAndWrittenBack()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("conditions.mif");
                // The condition catalog defines Comment. Paragraph 1 opens it and closes it after
                // "First."; paragraph 2 has an Unconditional before its Conditional; paragraph 3
                // has no Conditional of its own.
                File.WriteAllText(file,
                    "<MIFFile 2015> # Generated\n" +
                    "<ConditionCatalog\n <Condition\n  <CTag `Comment'>\n  <CState CShown>\n > # end of Condition\n> # end of ConditionCatalog\n" +
                    "<Page\n <PageType BodyPage>\n <TextRect\n  <ID 10>\n  <ShapeRect  1.0\" 1.0\" 6.5\" 9.0\">\n > # end of TextRect\n> # end of Page\n" +
                    "<TextFlow\n" +
                    " <Para\n  <ParaLine\n   <TextRectID 10>\n   <Conditional\n    <InCondition `Comment'>\n   > # end of Conditional\n   <String `First.'>\n   <Unconditional >\n  > # end of ParaLine\n > # end of Para\n" +
                    // The Unconditional here closes nothing: the condition after it must still be seen.
                    " <Para\n  <ParaLine\n   <String `Hello '>\n   <Unconditional >\n   <Conditional\n    <InCondition `Comment'>\n   > # end of Conditional\n   <String `note'>\n  > # end of ParaLine\n > # end of Para\n" +
                    " <Para\n  <ParaLine\n   <String `more'>\n   <Unconditional >\n   <String ` end'>\n  > # end of ParaLine\n > # end of Para\n" +
                    "> # end of TextFlow\n" +
                    "# End of MIFFile\n");

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // In paragraph 2 only "note" is tagged; the condition stays open into paragraph 3,
                // covering "more" up to its Unconditional, and " end" is plain.
                Assert.Equal(new[] { "<Comment>First.</>", "Hello <Comment>note</>", "<Comment>more</> end" },
                    units.Where(unit => !unit.IsStructure).Select(unit => FilterRoundTrip.Content(unit.Source)));
                var mif = File.ReadAllText(Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de"))));
                // On writing, the Conditional again follows the first string of paragraph 2, and
                // the Unconditional still follows "MORE".
                Assert.Matches("<String `HELLO '>\\s*<Conditional\\s*<InCondition `Comment'>", mif);
                Assert.Matches("<String `MORE'>\\s*<Unconditional >", mif);
            }
        }

        [Fact]
        public void AFormattingPairHoldingOnlyAVariableInsideAConditionBecomesAPlaceholder()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("variable.mif");
                // The variable format Date has the definition "today". The paragraph is under the
                // Comment condition and switches to bold just before the variable, with no text
                // between the two.
                File.WriteAllText(file,
                    "<MIFFile 2015> # Generated\n" +
                    "<VariableFormats\n <VariableFormat\n  <VariableName `Date'>\n  <VariableDef `today'>\n > # end of VariableFormat\n> # end of VariableFormats\n" +
                    "<ConditionCatalog\n <Condition\n  <CTag `Comment'>\n  <CState CShown>\n > # end of Condition\n> # end of ConditionCatalog\n" +
                    "<Page\n <PageType BodyPage>\n <TextRect\n  <ID 10>\n  <ShapeRect  1.0\" 1.0\" 6.5\" 9.0\">\n > # end of TextRect\n> # end of Page\n" +
                    "<TextFlow\n <Para\n  <ParaLine\n   <TextRectID 10>\n   <Conditional\n    <InCondition `Comment'>\n   > # end of Conditional\n   <String `See '>\n" +
                    "   <Font\n    <FTag `'>\n    <FWeight `Bold'>\n   > # end of Font\n   <Variable\n    <VariableName `Date'>\n   > # end of Variable\n" +
                    "   <Unconditional >\n  > # end of ParaLine\n > # end of Para\n> # end of TextFlow\n# End of MIFFile\n");

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // The bold pair holding only the variable is not kept as a cf tag; the variable
                // shows as a placeholder, {today}, inside the condition.
                Assert.Equal(new[] { "<Comment>See {today}</>" }, units.Where(unit => !unit.IsStructure).Select(unit => FilterRoundTrip.Content(unit.Source)));
            }
        }

        [Fact]
        public void TheFrameMakerPagesSaveTheChoicesMadeOnThemAndRefuseAStyleListedTwice()
        {
            // Both pages are bound to the same bundle and id, so each saves into one shared
            // configuration.
            const string configuration = "c4c8626c-ed54-4d8b-8f57-35a9751c4447";
            var bundle = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
            using (var common = new Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI.CommonSettingsPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            using (var styles = new Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI.NonTranslatableStylesPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            {
                ((System.Windows.Forms.CheckBox)common.Control.Controls.Find("processVariablesCheckBox", true)[0]).Checked = true;
                // "Code " counts as the already listed "Code", so AddStyle refuses it, and only
                // one entry is saved.
                Assert.True(styles.Control.AddStyle("Code"));
                Assert.False(styles.Control.AddStyle("Code "));
                common.Save();
                styles.Save();
            }

            var commonSettings = new Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings.CommonSettings();
            commonSettings.PopulateFromSettingsBundle(bundle, configuration);
            // The checked box is saved as ProcessVariables.
            Assert.True(commonSettings.ProcessVariables);
            var stylesSettings = new Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings.NonTranslatableStylesSettings();
            stylesSettings.PopulateFromSettingsBundle(bundle, configuration);
            Assert.Equal(new[] { "Code" }, stylesSettings.NonTranslatableStyles);
        }

        /// <summary>A workbook of one sheet, "Strings", of the rows, whose cells refer to the shared strings.</summary>
        static void CreateWorkbook(string file, SharedStringItem[] sharedStrings, params Row[] rows)
        {
            using (var document = SpreadsheetDocument.Create(file, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                // The cells refer to these strings by index, so the string table's order gives
                // their values: item 0 is index 0.
                workbookPart.AddNewPart<SharedStringTablePart>().SharedStringTable = new SharedStringTable(sharedStrings);
                var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet(new SheetData(rows));
                // The sheet is linked to its worksheet part by the part's relationship id;
                // disposing the document writes the package to the file.
                workbookPart.Workbook.AppendChild(new Sheets(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = "Strings" }));
            }
        }

        /// <summary>The user puts the bilingual Excel type before the Excel type, which also takes any workbook.</summary>
        static void PutBilingualExcelFirst(FilterRoundTrip roundTrip)
        {
            // Single fails the test if the definition is not present. Removing it and inserting it
            // at index 0 moves it to the front, where it is checked first.
            var bilingualExcel = roundTrip.Manager.FileTypeDefinitions.Single(definition => definition.FileTypeInformation.FileTypeDefinitionId.Id == "Bilingual Excel v 1.0.0.0");
            roundTrip.Manager.RemoveFileTypeDefinition(bilingualExcel);
            roundTrip.Manager.InsertFileTypeDefinition(0, bilingualExcel);
        }

        /// <summary>
        /// The cell's value is the shared string index written as text, which the tests later parse
        /// back to find the item.
        /// </summary>
        static Cell SharedString(string reference, int index) =>
            new Cell { CellReference = reference, DataType = CellValues.SharedString, CellValue = new CellValue(index.ToString()) };
    }
}
