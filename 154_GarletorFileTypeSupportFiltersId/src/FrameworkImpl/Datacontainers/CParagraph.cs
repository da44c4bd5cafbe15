using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Datacontainers
{
    /// <summary>
    /// A paragraph of a story: its paragraph style range, its runs, the character style range of the break (Br) that
    /// ends it (null for a story's last paragraph) and, once translated, its translated runs. It is written as a
    /// paragraph style range of its own.
    /// </summary>
    public class CParagraph
    {
        public CParagraph(CParaStyleRange paragraphStyleRange)
        {
            ParagraphStyleRange = paragraphStyleRange;
        }

        public CParaStyleRange ParagraphStyleRange { get; }

        public List<CParagraphRun> Runs { get; } = new List<CParagraphRun>();

        public CCharStyleRange BreakRange { get; set; }

        /// <summary>The translated runs; null while the paragraph has no translation.</summary>
        public List<CParagraphRun> TargetRuns { get; set; }

        /// <summary>
        /// Whether the paragraph has text other than white space.
        /// </summary>
        public bool IsTranslatable => Runs.Any(run => run.Items.OfType<CRawContent>().Any(content => !string.IsNullOrWhiteSpace(content.Text)));

        /// <summary>
        /// The character style range of most of the paragraph's text (ranges formatting alike counted together), whose
        /// text is shown without tags; null where the paragraph has no character style range.
        /// </summary>
        public CCharStyleRange BaseRange
        {
            get
            {
                return Runs.Where(run => run.Range != null)
                    .GroupBy(run => run.Range.FormattingKey)
                    .Select(group => new { group.First().Range, Length = group.Sum(run => run.Items.OfType<CRawContent>().Sum(content => (content.Text ?? string.Empty).Length)) })
                    .OrderByDescending(candidate => candidate.Length)
                    .Select(candidate => candidate.Range)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Writes the paragraph as a paragraph style range: its translated runs where it has them (the language the
        /// ranges apply becoming the target language, by <paramref name="settings"/>), else its runs as read; runs in
        /// a row with the same formatting share a character style range, texts in a row a Content element.
        /// </summary>
        public void GetXML(TextWriter writer, SettingsCollection settings)
        {
            var translated = TargetRuns != null;
            var targetSettings = translated ? settings : null;
            var runs = TargetRuns ?? Runs;
            writer.Write(ParagraphStyleRange.GetStartTag(null, targetSettings));
            var breakWritten = false;
            for (var index = 0; index < runs.Count; index++)
            {
                var run = runs[index];
                if (run.Range == null)
                {
                    WriteItems(writer, run.Items);
                    continue;
                }
                var items = new List<object>(run.Items);
                while (index + 1 < runs.Count && runs[index + 1].HasSameFormatting(run))
                {
                    items.AddRange(runs[++index].Items);
                }
                writer.Write(run.Range.GetStartTag(run.Overrides, targetSettings));
                WriteItems(writer, items);
                if (index == runs.Count - 1 && BreakRange != null && ReferenceEquals(run.Range, BreakRange) && run.Overrides == null)
                {
                    writer.Write(IdmlConstants.XML_BREAK_STANDALONE_TAG);
                    breakWritten = true;
                }
                writer.Write(run.Range.GetEndTag());
            }
            if (BreakRange != null && !breakWritten)
            {
                writer.Write(BreakRange.GetStartTag(null, targetSettings));
                writer.Write(IdmlConstants.XML_BREAK_STANDALONE_TAG);
                writer.Write(BreakRange.GetEndTag());
            }
            writer.Write(ParagraphStyleRange.GetEndTag());
        }

        private static void WriteItems(TextWriter writer, List<object> items)
        {
            var content = new StringBuilder();
            foreach (var item in items)
            {
                var text = item as string ?? (item as CRawContent)?.Text;
                if (text != null)
                {
                    content.Append(XPathProcessor.EscapeText(text));
                }
                else if (item is CSpecialTag specialTag)
                {
                    content.Append(specialTag.TagContent);
                }
                else if (item is AItem kept)
                {
                    FlushContent(writer, content);
                    writer.Write(kept.TagContent);
                }
            }
            FlushContent(writer, content);
        }

        private static void FlushContent(TextWriter writer, StringBuilder content)
        {
            if (content.Length == 0)
            {
                return;
            }
            writer.Write(IdmlConstants.CONTENT_START_TAG);
            writer.Write(content.ToString());
            writer.Write(IdmlConstants.CONTENT_END_TAG);
            content.Clear();
        }
    }
}
