/*
 * At a trans-unit end tag met while a unit is open, writes a note element for each comment of the
 * current paragraph unit, then one for each comment held in the target's comment markers, and then
 * closes the trans-unit itself. The open-unit flag, the current unit and the target comment
 * markers all come from the shared WriterProcessingContext. TranslationUnitWriterConsumer sets the
 * flag and TranslationUnitEndElementConsumer clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    /// <summary>
    /// Writes the comments of the paragraph unit as the notes of its trans-unit, then ends the
    /// trans-unit. Comments the unit took from its group are left out: the group's notes stay where
    /// they were. Comments in the target become notes that annotate the target.
    /// </summary>
    internal class WriteNotesBeforeTransUnitEndElement : ICanConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly XmlTextWriter _writer;

        public WriteNotesBeforeTransUnitEndElement(WriterProcessingContext context, XmlTextWriter writer)
        {
            _context = context;
            _writer = writer;
        }

        public bool CanConsume(XmlNodeParsed message)
        {
            // Matches only the exact lower-case name "trans-unit", and only between the start and
            // the end of a unit.
            return _context.IsProcessingTransUnit && message.NodeType == XmlNodeType.EndElement && "trans-unit".Equals(message.Name, StringComparison.Ordinal);
        }

        public void Consume(XmlNodeParsed message)
        {
            // Null when no unit is current or the unit has no comments; then only the target notes
            // are written.
            var comments = _context.CurrentParagraphUnit?.Properties.Comments;
            if (comments != null)
            {
                // The stored indexes are 1-based, hence index + 1 below: a stored "2" leaves out
                // comments.GetItem(1), the second comment.
                var groupCommentIndexes = GroupCommentIndexes();
                for (var index = 0; index < comments.Count; index++)
                {
                    if (!groupCommentIndexes.Contains(index + 1))
                    {
                        WriteNote(comments.GetItem(index), null);
                    }
                }
            }

            foreach (var commentMarker in _context.TargetComments)
            {
                foreach (var comment in commentMarker.Comments.Comments)
                {
                    WriteNote(comment, "target");
                }
            }

            // A full end tag is written even if nothing was inside, so the trans-unit is never
            // self-closed here.
            _writer.WriteFullEndElement();
        }

        private HashSet<int> GroupCommentIndexes()
        {
            var indexes = new HashSet<int>();
            // Only the first context is looked at, and values that are not integers are skipped.
            var context = _context.CurrentParagraphUnit.Properties.Contexts?.Contexts.FirstOrDefault();
            if (context == null)
            {
                return indexes;
            }

            foreach (var entry in context.MetaData.Where(entry => entry.Key.StartsWith("Ignore_Comment_Index_", StringComparison.Ordinal)))
            {
                if (int.TryParse(entry.Value, out var index))
                {
                    indexes.Add(index);
                }
            }

            return indexes;
        }

        private void WriteNote(IComment comment, string annotates)
        {
            _writer.WriteStartElement("note");
            if (!string.IsNullOrEmpty(comment.Author))
            {
                _writer.WriteAttributeString("from", comment.Author);
            }

            // Priority is left out only when the metadata parses as true: "True" drops it, while a
            // missing value or "yes" keeps it.
            if (!bool.TryParse(comment.GetMetaData("NoteWithoutPriority"), out var withoutPriority) || !withoutPriority)
            {
                _writer.WriteAttributeString("priority", Priority(comment.Severity));
            }

            // A non-null argument wins, so target notes always say "target"; null falls back to
            // the comment's own metadata.
            annotates = annotates ?? comment.GetMetaData("annotates");
            if (!string.IsNullOrEmpty(annotates))
            {
                _writer.WriteAttributeString("annotates", annotates);
            }

            _writer.WriteString(comment.Text);
            _writer.WriteEndElement();
        }

        /// <summary>
        /// The reverse of the mapping the parser makes: 1 to 3 are high, 4 to 7 medium, 8 and up low.
        /// </summary>
        private static string Priority(Severity severity)
        {
            // High gives "1", Medium "5" and every other severity "10", one value inside each
            // band.
            switch (severity)
            {
                case Severity.High:
                    return "1";
                case Severity.Medium:
                    return "5";
                default:
                    return "10";
            }
        }
    }
}
