/*
 * Turns a PO file written from the marked document into an HTML page. The file is cut into blocks
 * of non-blank lines with the parser's own splitting. Each block goes to a field merger together
 * with its raw lines, its line break, its plural values and its msgstr cut into one piece per
 * segment. The line break is read from the file itself, so splitting and rejoining use the same
 * one. Every piece and plural is paired with a null id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.PO.Preview;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PO
{
    /// <summary>
    /// The PO preview: the segments of the document are marked (<see cref="POBcmSegmentAnnotator"/>),
    /// the PO file written from it is shown as HTML, one block an entry, its translations sig
    /// elements that carry the segment ids.
    /// </summary>
    internal class PoFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
    {
        internal const string Id = "POFileTypePreviewComponent";

        private readonly IAnnotationTranscoder _transcoder = new AnnotationTranscoder();

        public override string FileTypePreviewComponentId => Id;

        public override string ComponentBuilderId => "PO_FilterComponentBuilderExtension_Id";

        public override GeneratorId TargetGeneratorId => new GeneratorId("BcmPreview");

        public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
        {
            return new POBcmSegmentAnnotator();
        }

        public override void Transform(string inputFilePath, string outputFilePath)
        {
            var content = File.ReadAllText(inputFilePath);
            // CRLF is tested first because a CRLF file also contains "\r"; a file with no line
            // break at all gets "\n".
            var lineBreak = content.Contains("\r\n") ? "\r\n" : content.Contains("\r") ? "\r" : "\n";
            // The page head styles the highlight, comment, structure and metainfo classes.
            var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"/><style>.highlight{color:#00f}.comment{color:#080}.structure,.metainfo{color:#888}</style></head><body>");

            foreach (var block in POParser.SplitBlocks(content.Split(new[] { lineBreak }, StringSplitOptions.None)))
            {
                // A break after each block stands for the blank line that separated the blocks in
                // the file.
                html.Append(MergeBlock(block, lineBreak)).Append("<br/>");
            }
            html.Append("</body></html>");
            // Written as UTF-8 without a byte order mark, matching the page's meta charset.
            File.WriteAllText(outputFilePath, html.ToString(), new UTF8Encoding(false));
        }

        private string MergeBlock(List<string> block, string lineBreak)
        {
            var merger = new PreviewContainerPropertiesFieldMerger
            {
                RawContent = string.Join(lineBreak, block),
                LineBreak = lineBreak,
                PluralsAndOriginalSegmentPairIdMap = POParser.GetPluralValues(block)
                    .Select(value => Tuple.Create(value, (string)null))
                    .ToList()
            };
            var msgstr = GetQuotedLines(block, "msgstr ");
            // A block with no msgstr field, such as a loose comment, gets no target pieces.
            if (msgstr != null)
            {
                merger.TargetAndSegmentPairId = SplitAtSegmentEnds(string.Join(lineBreak, msgstr));
            }
            return merger.MergeField();
        }

        /// <summary>
        /// The strings of the field's quoted lines, without their quotes; the first is dropped when
        /// it is the empty one a wrapped field starts with.
        /// </summary>
        private static List<string> GetQuotedLines(List<string> block, string keyword)
        {
            // The keyword ends in a space, so "msgstr " never matches a "msgstr[0]" line.
            var start = block.FindIndex(line => line.StartsWith(keyword, StringComparison.Ordinal));
            if (start == -1)
            {
                return null;
            }
            var lines = new List<string> { POParser.Unquote(block[start].Substring(keyword.Length)) };
            for (var index = start + 1; index < block.Count && block[index].StartsWith("\"", StringComparison.Ordinal); index++)
            {
                lines.Add(POParser.Unquote(block[index]));
            }
            // For example, msgstr "" followed by "Hello " and "World" gives two lines, "Hello "
            // and "World"; a lone msgstr "" stays as one empty line because the count is 1.
            if (lines.Count > 1 && lines[0].Length == 0)
            {
                lines.RemoveAt(0);
            }
            return lines;
        }

        /// <summary>
        /// A translation of several segments holds one marked piece a segment: it is cut after each
        /// segment's end marker.
        /// </summary>
        private List<Tuple<string, string>> SplitAtSegmentEnds(string text)
        {
            // The markers are encoded with the transcoder so that they match the marked text as it
            // stands in the file.
            var endPrefix = _transcoder.Encode("GARLETOR/-/");
            var endSuffix = _transcoder.Encode("/GARLETOR");
            var pieces = new List<Tuple<string, string>>();
            var from = 0;
            while (true)
            {
                var end = text.IndexOf(endPrefix, from, StringComparison.Ordinal);
                // The suffix is only searched for after the prefix; a prefix with no suffix ends
                // the cutting.
                var suffix = end == -1 ? -1 : text.IndexOf(endSuffix, end + endPrefix.Length, StringComparison.Ordinal);
                if (suffix == -1)
                {
                    break;
                }
                // Each piece runs from the previous cut through the end of the suffix; for
                // example, text "A", marker, "B", marker gives two pieces, each ending in its
                // marker, and from then equals the text's length.
                pieces.Add(Tuple.Create(text.Substring(from, suffix + endSuffix.Length - from), (string)null));
                from = suffix + endSuffix.Length;
            }
            // Text after the last marker becomes a piece of its own; text with no marker, even
            // empty text, becomes a single piece.
            if (from < text.Length || pieces.Count == 0)
            {
                pieces.Add(Tuple.Create(text.Substring(from), (string)null));
            }
            return pieces;
        }
    }
}
