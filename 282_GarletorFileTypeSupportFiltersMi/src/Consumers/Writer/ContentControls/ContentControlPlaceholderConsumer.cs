/*
 * Writes a content control placeholder back into the output document, choosing one path from the
 * placeholder's metadata. The checks run in a fixed order and the first match wins: locked,
 * picture, translatable content, date picker, then everything else. Locked controls write their
 * stored inner XML directly, while date pickers and all remaining controls pass it to the inner
 * XML service. Pictures and translatable controls can be wrapped in start and end tags from the
 * tag writer service, and translatable ones replay the paragraph unit linked to the placeholder id
 * between those tags.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.ContentControls
{
    internal class ContentControlPlaceholderConsumer
    {
        /// <summary>
        /// The factory is invoked on each locked-control write, so text goes to whatever writer it
        /// returns at that moment.
        /// </summary>
        private readonly Func<System.IO.TextWriter> _writerFactory;
        private readonly ContentControlWriterContext _contentControlWriterContext;
        private readonly ContentControlTagWriterService _contentControlTagWriterService;
        private readonly IllustrationPlaceholderWriterService _illustrationPlaceholderWriterService;
        private readonly WriteInnerXmlService _innerXmlService;
        private readonly ParagraphUnitEventsPublisherService _paragraphUnitEventsPublisherService;

        public ContentControlPlaceholderConsumer(ContentControlWriterContext contentControlWriterContext,
                                                 ContentControlTagWriterService contentControlTagWriterService,
                                                 IllustrationPlaceholderWriterService illustrationPlaceholderWriterService,
                                                 ParagraphUnitEventsPublisherService paragraphUnitEventsPublisherService,
                                                 WriteInnerXmlService innerXmlService,
                                                 Func<System.IO.TextWriter> writerFactory)
        {
            _contentControlWriterContext = contentControlWriterContext;
            _contentControlTagWriterService = contentControlTagWriterService;
            _paragraphUnitEventsPublisherService = paragraphUnitEventsPublisherService;
            _illustrationPlaceholderWriterService = illustrationPlaceholderWriterService;
            _innerXmlService = innerXmlService;
            _writerFactory = writerFactory;
        }

        public void Consume(IPlaceholderTag contentControlPlaceholder)
        {
            // Locked is checked first, so a locked picture or date picker is written from its
            // stored XML unchanged.
            if (IsLockedContentControl(contentControlPlaceholder))
            {
                WriteLockedContentControl(contentControlPlaceholder);
                return;
            }
            // Pictures are checked before the translatable-content flag, so a picture never takes
            // the paragraph unit path.
            if (IsPictureContentControl(contentControlPlaceholder))
            {
                ProcessPictureContentControl(contentControlPlaceholder);
                return;
            }
            if (IsPlaceholderWithTranslatableContent(contentControlPlaceholder))
            {
                ProcessPlaceholderWithTranslatableContent(contentControlPlaceholder);
                return;
            }
            // A date picker reaches this point only when it is unlocked and lacks the
            // translatable-content flag.
            if (IsDatePickerContentControl(contentControlPlaceholder))
            {
                ProcessDatePickerContentControl(contentControlPlaceholder);
                return;
            }
            ProcessContentControlPlaceholder(contentControlPlaceholder);
        }

        private bool IsLockedContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            // The locked flag and the full inner XML are read from TagProperties metadata, while
            // the type and the other flags come from Properties metadata.
            return contentControlPlaceholder.TagProperties.MetaDataContainsKey("LockedContentControlPlaceholder");
        }

        private void WriteLockedContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            var lockedContentControlPlaceholderInnerXml =
                contentControlPlaceholder.TagProperties.GetMetaData("FullSdtContentInnerXml");
            _writerFactory().Write(lockedContentControlPlaceholderInnerXml);
        }

        private bool IsPictureContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            return contentControlPlaceholder.Properties.GetMetaData("Type") ==
                   "Picture";
        }

        private void ProcessPictureContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            // When the IsSdtBlock key is present, only the picture is written; otherwise it is
            // wrapped in the tag writer's start and end tags.
            if (contentControlPlaceholder.Properties.MetaDataContainsKey("IsSdtBlock"))
            {
                WritePicture(contentControlPlaceholder);
            }
            else
            {
                _contentControlTagWriterService.WriteStartTags(contentControlPlaceholder);
                WritePicture(contentControlPlaceholder);
                _contentControlTagWriterService.WriteEndTags();
            }
        }

        private void WritePicture(IPlaceholderTag contentControlPlaceholder)
        {
            // Without the IllustrationPlaceholderContent key the picture writes nothing. In the
            // wrapped case, only the start and end tags then appear.
            if (contentControlPlaceholder.Properties.MetaDataContainsKey("IllustrationPlaceholderContent"))
            {
                _illustrationPlaceholderWriterService.Write(contentControlPlaceholder);
            }
        }

        private bool IsDatePickerContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            return contentControlPlaceholder.Properties.GetMetaData("Type") ==
                   "DatePicker";
        }

        private void ProcessDatePickerContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            var contentControlInnerXml = contentControlPlaceholder.TagProperties.GetMetaData("FullSdtContentInnerXml");
            // Date pickers use the same stored FullSdtContentInnerXml as other controls, but
            // through a separate writer method.
            _innerXmlService.WriteDatePickerXml(contentControlInnerXml);
        }

        private void ProcessContentControlPlaceholder(IPlaceholderTag contentControlPlaceholder)
        {
            var contentControlInnerXml = contentControlPlaceholder.TagProperties.GetMetaData("FullSdtContentInnerXml");
            _innerXmlService.WriteInnerXml(contentControlInnerXml);
        }

        private bool IsPlaceholderWithTranslatableContent(IPlaceholderTag contentControlPlaceholder)
        {
            return
                contentControlPlaceholder.Properties.MetaDataContainsKey(
                    "PlaceholderWithTranslatableContent");
        }

        private void ProcessPlaceholderWithTranslatableContent(IPlaceholderTag contentControlPlaceholder)
        {
            var placeholderId = contentControlPlaceholder.TagProperties.TagId.Id;
            var paragraphUnit = _contentControlWriterContext.GetParagraphUnitAssociatedToPlaceholderId(placeholderId);

            // With no paragraph unit linked to this id, nothing at all is written for the control,
            // not even its tags.
            if (paragraphUnit == null)
            {
                return;
            }

            ProcessParagraphUnitForPlaceholder(contentControlPlaceholder, paragraphUnit);
        }

        private void ProcessParagraphUnitForPlaceholder(IPlaceholderTag contentControlPlaceholder, IParagraphUnit paragraphUnitForPlaceholder)
        {
            // Order matters: start tags first, then the paragraph's events, then end tags, so the
            // replayed content lands inside the control.
            _contentControlTagWriterService.WriteStartTags(contentControlPlaceholder);
            _paragraphUnitEventsPublisherService.PublishEventsFromActiveParagraph(paragraphUnitForPlaceholder);
            _contentControlTagWriterService.WriteEndTags();
        }
    }
}
