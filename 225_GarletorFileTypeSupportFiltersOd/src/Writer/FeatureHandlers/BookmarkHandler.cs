/*
 * Rewrites bookmark placeholder tags in writer parts into self-closing ODF bookmark elements and
 * marks each rewritten part ready to write. Inline start tags record their name, and an inline end
 * tag must find that name, so ends must arrive after their starts on the same handler instance;
 * paired tags are converted without that check.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Resources.Odt;
using Garletor.FileTypeSupport.Framework;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.FeatureHandlers
{
    /// <summary>
    /// Bookmarks that are not separately closed in the source paragraph, are opened
    /// and closed here.
    /// </summary>
    internal class BookmarkHandler
    {
        /// <summary>
        /// Bookmarks that are not closed in the source paragraph.
        /// </summary>
        private List<string> openedBookmarks = new List<string>();

        internal void HandleInlineTag(List<WriterPart> buffer, int index)
        {
            var part = buffer[index];
            string odfElementName = null;
            // The more specific prefixes are tested first, because "<bookmark" alone would also
            // match start and end tags.
            if (part.TagContent.StartsWith("<bookmark-start"))
            {
                odfElementName = "<text:bookmark-start";
                openedBookmarks.Add(StringHelper.AttributeValue(part.TagContent, "name"));
            }
            else if (part.TagContent.StartsWith("<bookmark-end"))
            {
                odfElementName = "<text:bookmark-end";
                var openMark = StringHelper.AttributeValue(part.TagContent, "name");
                // An end with no recorded start throws; Remove drops only one entry, so a name
                // opened twice needs two ends.
                if (openedBookmarks.Contains(openMark))
                {
                    openedBookmarks.Remove(openMark);
                }
                else
                {
                    throw new FileTypeSupportException(OdtStringResources.Error_BookmarkPlaced);
                }
            }
            else if (part.TagContent.StartsWith("<bookmark"))
            {
                odfElementName = "<text:bookmark";
            }

            // Tags that match no bookmark prefix leave the part unchanged.
            if (odfElementName != null)
            {
                string name = StringHelper.AttributeValue(part.TagContent, "name");
                // For example, a start tag with name="a" becomes <text:bookmark-start
                // text:name="a" />.
                part.TagContent = $"{odfElementName} text:name=\"{name}\" />";
                part.IsReadyToWrite = true;
            }
        }

        internal void HandleTagPairStart(WriterPart part)
        {
            if (part.TagContent.StartsWith("<bookmark"))
            {
                // Only the presence of the "single" key matters; its value is not read.
                string type = part.Metadata.ContainsKey("single") ? "<text:bookmark" : "<text:bookmark-start";
                string name = StringHelper.AttributeValue(part.TagContent, "name");
                part.TagContent = $"{type} text:name=\"{name}\" />";
                part.IsReadyToWrite = true;
            }
        }
        internal void HandleTagPairEnd(WriterPart part)
        {
            // Only closing tags reach this method, so every match becomes a bookmark end.
            if (part.TagContent.StartsWith("</bookmark"))
            {
                // we can see only bookmark ends here
                string name = StringHelper.AttributeValue(part.TagContent, "name");
                part.TagContent = $"<text:bookmark-end text:name=\"{name}\" />";
                part.IsReadyToWrite = true;
            }
        }
    }
}
