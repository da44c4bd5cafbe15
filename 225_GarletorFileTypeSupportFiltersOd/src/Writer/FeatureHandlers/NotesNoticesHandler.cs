/*
 * Strips footnote continuation notices out of the content stream and stores their text on the
 * styles updater instead. Parts arrive one at a time: an opening or closing notice tag toggles one
 * of two flags, and a part that arrives while a flag is set is taken as that notice's text. Every
 * recognised part is marked for deletion, so none of it is written to the content.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.FeatureHandlers
{
    internal class NotesNoticesHandler
    {
        /// <summary>
        /// Set by an opening forward-notice tag, and cleared by its closing tag or as soon as the
        /// notice text is captured.
        /// </summary>
        private bool isInForward;
        private bool isInBackward;
        private ArchiveManager archiveManager;

        internal NotesNoticesHandler(ArchiveManager archiveManager)
        {
            this.archiveManager = archiveManager;
        }


        internal void ProcessNotesNotices(WriterPart part)
        {
            if (part.TagContent == null)
            {
                return;
            }

            if (part.TagContent.StartsWith("<text:footnote-continuation-notice-backward"))
            {
                isInBackward = true;
            }
            else if (part.TagContent.StartsWith("</text:footnote-continuation-notice-backward>"))
            {
                isInBackward = false;
            }
            else if (part.TagContent.StartsWith("<text:footnote-continuation-notice-forward"))
            {
                isInForward = true;
            }
            else if (part.TagContent.StartsWith("</text:footnote-continuation-notice-forward>"))
            {
                isInForward = false;
            }
            else if (isInForward)
            {
                // Only the first part after the opening tag is kept, because the flag is cleared
                // here. If both flags are set, forward is checked first.
                archiveManager.StyleWriter.StylesUpdater.ForwardNotice = StringHelper.TextToXmlTags(part.TagContent);
                isInForward = false;
            }
            else if (isInBackward)
            {
                archiveManager.StyleWriter.StylesUpdater.BackwardNotice = StringHelper.TextToXmlTags(part.TagContent);
                isInBackward = false;
            }
            else
            {
                return;
            }

            part.IsNeedsToBeDeleted = true;
        }
    }
}
