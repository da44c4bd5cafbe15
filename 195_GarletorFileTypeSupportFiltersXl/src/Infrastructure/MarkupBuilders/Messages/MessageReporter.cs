/*
 * Sends messages to the bilingual message reporter, each located at offset 0 of the current
 * paragraph unit's source. After reporting an unmatched-segments error, the reporter also marks
 * target segments as ignored in the shared PropertiesContext.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.Messages
{
    internal class MessageReporter
    {
        internal PropertiesContext PropertiesContext;
        internal IBilingualContentMessageReporter Reporter;
        internal ContainersContext ContainersContext;

        public MessageReporter(PropertiesContext propertiesContext, ContainersContext containersContext, IBilingualContentMessageReporter reporter)
        {
            PropertiesContext = propertiesContext;
            Reporter = reporter;
            ContainersContext = containersContext;
        }

        internal void PerformErrorActions()
        {
            // The error names the current paragraph unit's id. The ignore flag is set only after
            // the message has been reported.
            ReportMessage(this, StringResources.File_Parser, ErrorLevel.Error, string.Format(StringResources.Unmatched_Segments, ContainersContext.CurrentParagraphUnit.Properties.ParagraphUnitId.Id));
            PropertiesContext.ShouldIgnoreTargetSegment = true;
        }

        internal virtual void ReportMessage(object source, string origin, ErrorLevel errorLevel, string message)
        {
            // Needs CurrentParagraphUnit to be set. The location points at the start of the source
            // paragraph, not at the exact element.
            var file = new Location(ContainersContext.CurrentParagraphUnit.Source, true);
            var document = new TextLocation(file, 0);
            Reporter.ReportMessage(source, origin, errorLevel, message, document, null);
        }
    }
}
