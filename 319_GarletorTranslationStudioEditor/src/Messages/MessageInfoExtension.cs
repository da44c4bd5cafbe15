using System;
using System.Globalization;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Messages
{
    /// <summary>
    /// Convenience methods for <see cref="IMessage"/>.
    /// </summary>
    public static class MessageInfoExtension
    {
        /// <summary>
        /// Gets the name of the source file to which <paramref name="message"/> refers.
        /// </summary>
        /// <param name="message">Parameter.</param>
        /// <returns>The name of the translatable file if the document holds several, the document name otherwise.</returns>
        public static string GetDocumentInfo(this IMessage message)
        {
            // The translatable file name is only worth finding when the document holds more than
            // one file; with one, the document name is enough.
            if (message.Document != null &&
                message.Document.NativeBilingualDocument != null &&
                message.Document.Descriptor.TranslatableFiles.Length > 1 &&
                message.FromLocation != null)
            {
                if (message.FromLocation.ParagrahUnitId != null)
                {
                    if (message.FromLocation.SegmentId != null)
                    {
                        Garletor.DesktopEditor.EditorApi.IAbstractContainerNode node =
                            message.Document.NativeBilingualDocument.Target.GetSegment(message.FromLocation.ParagrahUnitId.Value, message.FromLocation.SegmentId.Value);

                        return message.Document.GetTranslatableFilename(node);
                    }
                }
            }

            return message.DocumentName;
        }

        /// <summary>
        /// Gets the range of segment identifiers to which <paramref name="message"/> refers.
        /// </summary>
        /// <param name="message">Parameter.</param>
        /// <returns>The segment range if found, empty string otherwise.</returns>
        public static string GetSegmentInfo(this IMessage message)
        {
            // A null message or any missing location or id yields null here rather than throwing.
            string start = message?.FromLocation?.SegmentId?.Id;
            string end = message?.UptoLocation?.SegmentId?.Id;

            // A single segment gives just its id, e.g. "5"; a span gives "5-9".
            if (start != null && end != null && end != start)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", start, end);
            }
            // When only one end is known, that id alone is returned.
            return start ?? end ?? string.Empty;
        }

        /// <summary>
        /// Returns the leading number of the segment id, or -1 when there is none.
        /// </summary>
        public static int GetSegmentNumber(this IMessage message)
        {
            // Prefers the start segment and falls back to the end segment.
            string segmentInfo = message?.FromLocation?.SegmentId?.Id ?? message?.UptoLocation?.SegmentId?.Id ?? string.Empty;

            // Only the part before the first space is parsed, so "12 a" gives 12.
            int spaceIndex = segmentInfo.IndexOf(' ');

            if (spaceIndex >= 0)
            {
                segmentInfo = segmentInfo.Substring(0, spaceIndex);
            }

            // Current-culture parsing; an empty or non-numeric id gives -1.
            if (int.TryParse(segmentInfo, out var id))
            {
                return id;
            }
            else
            {
                return -1;
            }
        }
    }
}
