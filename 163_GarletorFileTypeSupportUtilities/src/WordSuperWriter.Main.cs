using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomXmlDataProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor
{
    /// <summary>
    /// Writes the review document of a bilingual file: a Word table with a row for each segment (two, source above
    /// target, in the top-down layout) holding its id (the paragraph unit id hidden beside it), its status and match,
    /// its source and target with tags and locked content in their own styles, and, when asked, its comments. The
    /// status cell is shaded in the colour of the segment's match. The document also keeps the hashes of each
    /// segment's source and target (keyed "paragraphUnitId_segmentId") in a custom XML part, so an import can tell
    /// what changed in the bilingual file meanwhile (a segment with no target has target hash 0), and each target
    /// stands between hidden segment marks that name its segment ("SEGS[paragraphUnitId|segmentId]" before it,
    /// "SEGE[paragraphUnitId|segmentId]" after it), with changes tracked, so the import from review finds what the
    /// reviewer changed in each segment.
    /// </summary>
    internal partial class WordSuperWriter
    {
        private const string PerfectMatchOriginType = "document-match";

        /// <summary>
        /// The data store item id of the content hashes' part, by which the import from review finds it.
        /// </summary>
        private const string HashPartItemId = "{88E81A45-98C0-4D79-952A-E8203CE59AAC}";

        private const string SegmentMarkStyleId = "SegmentMark";

        private readonly GarletorXliffConvertorSettings _settings;
        private readonly WordprocessingDocument _document;
        private readonly Table _table;

        public WordSuperWriter(GarletorXliffConvertorSettings settings, IPersistentFileConversionProperties fileConversionProperties)
        {
            _settings = settings;
            _document = WordprocessingDocument.Create(settings.OutputFilePath, WordprocessingDocumentType.Document);
            var mainPart = _document.AddMainDocumentPart();
            mainPart.AddNewPart<StyleDefinitionsPart>().Styles =
                new Styles(GenerateTagStyle(), GenerateSegmentIdStyle(), GenerateLockedContentStyle(), GenerateTransUnitStyle(), GenerateSegmentMarkStyle());
            mainPart.AddNewPart<DocumentSettingsPart>().Settings = new Settings(new TrackRevisions());

            _table = new Table(new TableProperties(
                new TableWidth { Type = TableWidthUnitValues.Pct, Width = "5000" },
                new TableBorders(
                    new TopBorder { Val = BorderValues.Single, Size = 4 },
                    new LeftBorder { Val = BorderValues.Single, Size = 4 },
                    new BottomBorder { Val = BorderValues.Single, Size = 4 },
                    new RightBorder { Val = BorderValues.Single, Size = 4 },
                    new InsideHorizontalBorder { Val = BorderValues.Single, Size = 4 },
                    new InsideVerticalBorder { Val = BorderValues.Single, Size = 4 })));
            var headings = settings.TableLayoutType == LayoutType.TableType.SideBySide
                ? new List<string> { "Segment ID", "Status", "Source", "Target" }
                : new List<string> { "Segment ID", "Status", "Source / Target" };
            if (settings.ExtractComments)
            {
                headings.Add("Comments");
            }
            _table.Append(new TableGrid(headings.Select(heading => new GridColumn())));
            var headingRow = new TableRow(new TableRowProperties(new TableHeader()));
            headingRow.Append(headings.Select(heading => Cell(new Run(new RunProperties(new Bold()), new Text(heading)))));
            _table.Append(headingRow);
            mainPart.Document = new Document(new Body(_table, new Paragraph()));

            HashStoragePart = mainPart.AddCustomXmlPart(CustomXmlPartType.CustomXml);
            HashStoragePart.AddNewPart<CustomXmlPropertiesPart>().DataStoreItem = new DataStoreItem { ItemId = HashPartItemId };
            DocumentContentHashes = new XElement("list",
                new XAttribute("file", fileConversionProperties?.OriginalFilePath ?? string.Empty),
                new XAttribute("lang", fileConversionProperties?.TargetLanguage?.IsoAbbreviation ?? string.Empty));
        }

        /// <summary>
        /// The part the content hashes are kept in.
        /// </summary>
        private CustomXmlPart HashStoragePart { get; }

        /// <summary>
        /// The content hashes: a list element with a segment element (id, sourcehash, targethash) for each segment.
        /// </summary>
        private XElement DocumentContentHashes { get; }

        public void WriteSegmentPair(IParagraphUnit paragraphUnit, ISegmentPair segmentPair)
        {
            var paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;
            var segmentId = segmentPair.Properties.Id.Id;
            DocumentContentHashes.Add(new XElement("segment",
                new XAttribute("id", paragraphUnitId + "_" + segmentId),
                new XAttribute("sourcehash", segmentPair.Source.GetHashCode().ToString(CultureInfo.InvariantCulture)),
                new XAttribute("targethash", (segmentPair.Target?.GetHashCode() ?? 0).ToString(CultureInfo.InvariantCulture))));

            var source = new ReviewContentBuilder(segmentPair.Source);
            var target = new ReviewContentBuilder(segmentPair.Target);
            var targetRuns = new List<Run> { SegmentMark("SEGS", paragraphUnitId, segmentId) };
            targetRuns.AddRange(target.Runs);
            targetRuns.Add(SegmentMark("SEGE", paragraphUnitId, segmentId));
            var idCell = Cell(
                new Run(new RunProperties(new RunStyle { Val = "SegmentID" }), new Text(segmentId)),
                new Run(new RunProperties(new RunStyle { Val = "TransUnitID" }), new Text(paragraphUnitId)));
            var statusCell = Cell(new Run(new Text(GetStatusText(segmentPair.Properties)) { Space = SpaceProcessingModeValues.Preserve }));
            statusCell.TableCellProperties = new TableCellProperties(new Shading { Val = ShadingPatternValues.Clear, Fill = GetMatchColor(segmentPair.Properties.TranslationOrigin) });
            TableCell commentsCell = null;
            if (_settings.ExtractComments)
            {
                var comments = GetComments(paragraphUnit.Properties.Comments).Concat(source.Comments).Concat(target.Comments);
                commentsCell = Cell(comments.Select(comment => new Run(new Text(comment + " ") { Space = SpaceProcessingModeValues.Preserve })).ToArray());
            }

            if (_settings.TableLayoutType == LayoutType.TableType.SideBySide)
            {
                _table.Append(Row(idCell, statusCell, Cell(source.Runs.ToArray()), Cell(targetRuns.ToArray()), commentsCell));
                return;
            }
            _table.Append(Row(Merged(idCell, MergedCellValues.Restart), Merged(statusCell, MergedCellValues.Restart), Cell(source.Runs.ToArray()),
                commentsCell == null ? null : Merged(commentsCell, MergedCellValues.Restart)));
            _table.Append(Row(Merged(Cell(), MergedCellValues.Continue), Merged(Cell(), MergedCellValues.Continue), Cell(targetRuns.ToArray()),
                commentsCell == null ? null : Merged(Cell(), MergedCellValues.Continue)));
        }

        /// <summary>
        /// Saves the content hashes and the document, and closes it.
        /// </summary>
        public void Close()
        {
            SaveHashTableData();
            _document.MainDocumentPart.Document.Save();
            _document.Dispose();
        }

        internal static IEnumerable<string> GetComments(ICommentProperties comments)
        {
            return comments == null
                ? Enumerable.Empty<string>()
                : comments.Comments.Select(comment => string.IsNullOrEmpty(comment.Author) ? comment.Text : comment.Author + ": " + comment.Text);
        }

        private static string GetStatusText(ISegmentPairProperties properties)
        {
            var origin = properties.TranslationOrigin;
            var match = origin == null ? string.Empty
                : origin.OriginType == PerfectMatchOriginType ? "PM"
                : origin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTarget ? "CM"
                : origin.MatchPercent > 0 ? origin.MatchPercent.ToString(CultureInfo.InvariantCulture) + "%"
                : string.Empty;
            return (properties.ConfirmationLevel + " " + match).Trim();
        }

        private string GetMatchColor(ITranslationOrigin origin)
        {
            var argb = origin == null ? _settings.NoMatchColor
                : origin.OriginType == PerfectMatchOriginType ? _settings.PerfectMatchColor
                : origin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTarget ? _settings.ContextMatchColor
                : origin.MatchPercent == 100 ? _settings.ExactMatchColor
                : origin.MatchPercent > 0 ? _settings.FuzzyMatchColor
                : _settings.NoMatchColor;
            var color = System.Drawing.Color.FromArgb(argb);
            return string.Format(CultureInfo.InvariantCulture, "{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        /// <summary>
        /// A hidden run in the segment mark style holding the mark of the segment's start ("SEGS") or end ("SEGE").
        /// </summary>
        private static Run SegmentMark(string prefix, string paragraphUnitId, string segmentId)
        {
            return new Run(new RunProperties(new RunStyle { Val = SegmentMarkStyleId }, new NoProof(), new Vanish()),
                new Text(prefix + "[" + paragraphUnitId + "|" + segmentId + "]"));
        }

        /// <summary>
        /// The character style of the segment marks.
        /// </summary>
        private static Style GenerateSegmentMarkStyle()
        {
            return new Style(new StyleName { Val = SegmentMarkStyleId }, new StyleRunProperties(new Color { Val = "7030A0" }))
            {
                Type = StyleValues.Character,
                StyleId = SegmentMarkStyleId,
                CustomStyle = true
            };
        }

        private static TableRow Row(params TableCell[] cells) => new TableRow(cells.Where(cell => cell != null));

        private static TableCell Cell(params Run[] runs) => new TableCell(new Paragraph(runs));

        private static TableCell Merged(TableCell cell, MergedCellValues merge)
        {
            (cell.TableCellProperties ?? (cell.TableCellProperties = new TableCellProperties())).VerticalMerge = new VerticalMerge { Val = merge };
            return cell;
        }
    }
}
