/*
 * Writes a Word content-control placeholder back to the output, choosing one strategy from the
 * placeholder's metadata. The checks in Consume run in a fixed order and the first match wins:
 * locked controls, picture controls, controls with translatable content, controls linked to
 * default text, date pickers, and then a fallback that writes the stored inner XML. Locked,
 * date-picker and fallback controls are rewritten from the FullSdtContentInnerXml metadata.
 * Picture and translatable controls are written between start and end tags from
 * ContentControlTagWriterService. For translatable content, DocxWriterContext temporarily points
 * at the paragraph unit linked to the placeholder while that unit's events are published.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations.OldApproach;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.ContentControls
{
    class ContentControlPlaceholderConsumer
    {
        private readonly ContentControlWriterContext _contentControlWriterContext;
        private readonly ContentControlTagWriterService _contentControlTagWriterService;
        private readonly IllustrationPlaceholderWriterService _illustrationPlaceholderWriterService;
        private readonly WriteInnerXmlService _innerXmlService;
        private readonly ParagraphUnitEventsPublisherService _paragraphUnitEventsPublisherService;
        private readonly DefaultTextConsumer _defaultTextConsumer;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly IllustrationPlaceholderProcessor _illustrationPlaceholderProcessor;

        public ContentControlPlaceholderConsumer(ContentControlWriterContext contentControlWriterContext, 
            ContentControlTagWriterService contentControlTagWriterService, 
            IllustrationPlaceholderWriterService illustrationPlaceholderWriterService,
            ParagraphUnitEventsPublisherService paragraphUnitEventsPublisherService,
            WriteInnerXmlService innerXmlService,
            DefaultTextConsumer defaultTextConsumer,
            DocxWriterContext docxWriterContext,
            IllustrationPlaceholderProcessor illustrationPlaceholderProcessor)
        {
            _contentControlWriterContext = contentControlWriterContext;
            _contentControlTagWriterService = contentControlTagWriterService;
            _paragraphUnitEventsPublisherService = paragraphUnitEventsPublisherService;
            _illustrationPlaceholderWriterService = illustrationPlaceholderWriterService;
            _innerXmlService = innerXmlService;
            _defaultTextConsumer = defaultTextConsumer;
            _docxWriterContext = docxWriterContext;
            _illustrationPlaceholderProcessor = illustrationPlaceholderProcessor;
        }

        /// <summary>
        /// The order of checks matters because one placeholder can carry several markers. A locked
        /// control that is also a picture is written verbatim from its inner XML and is never
        /// handled as a picture. Type-based checks read Properties, while the locked marker and the
        /// inner XML come from TagProperties.
        /// </summary>
        public void Consume(IPlaceholderTag contentControlPlaceholder)
        {
            if (IsLockedContentControl(contentControlPlaceholder))
            {
                WriteLockedContentControl(contentControlPlaceholder);
                return;
            }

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

            // Default-text controls go to DefaultTextConsumer. That consumer decides for itself
            // whether to write start and end tags, based on the TagType metadata.
            if (contentControlPlaceholder.Properties.MetaDataContainsKey("LinkedDefaultTextParagaphId"))
            {
                _defaultTextConsumer.Consume(contentControlPlaceholder);
                return;
            }

            if (IsDatePickerContentControl(contentControlPlaceholder))
            {
                ProcessDatePickerContentControl(contentControlPlaceholder);
                return;
            }

            ProcessContentControlPlaceholder(contentControlPlaceholder);
        }

        private bool IsLockedContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            return contentControlPlaceholder.TagProperties.MetaDataContainsKey("LockedContentControlPlaceholder");
        }

        private void WriteLockedContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            var fullSdtContentInnerXml = contentControlPlaceholder.TagProperties.GetMetaData("FullSdtContentInnerXml");
            _innerXmlService.WriteLockedInnerXml(fullSdtContentInnerXml);
        }

        private bool IsPictureContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            var type = contentControlPlaceholder.Properties.GetMetaData("Type");
            return type == "Picture";
        }

        private void ProcessPictureContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            // Block-level picture controls are written without start and end tags from the tag
            // writer. Inline picture controls are wrapped in them.
            if (contentControlPlaceholder.Properties.MetaDataContainsKey("IsSdtBlock"))
            {
                WritePicture(contentControlPlaceholder);

                return;
            }

            _contentControlTagWriterService.WriteStartTags(contentControlPlaceholder);

            WritePicture(contentControlPlaceholder);

            _contentControlTagWriterService.WriteEndTags(contentControlPlaceholder);
        }

        /// <summary>
        /// The old-approach writer takes precedence when both illustration keys exist. If neither
        /// key is present, nothing is written for the picture, although an inline control still
        /// gets its start and end tags.
        /// </summary>
        private void WritePicture(IPlaceholderTag contentControlPlaceholder)
        {
            if (contentControlPlaceholder.Properties.MetaDataContainsKey("IllustrationPlaceholderContent"))
            {
                _illustrationPlaceholderWriterService.Write(contentControlPlaceholder);
            }
            else if (contentControlPlaceholder.Properties.MetaDataContainsKey("NewIllustrationParagraph"))
            {
                _illustrationPlaceholderProcessor.ProcessPlaceholder(contentControlPlaceholder);
            }
        }

        private bool IsDatePickerContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            var type = contentControlPlaceholder.Properties.GetMetaData("Type");
            return type == "DatePicker";
        }

        private void ProcessDatePickerContentControl(IPlaceholderTag contentControlPlaceholder)
        {
            var fullSdtContentInnerXml = contentControlPlaceholder.TagProperties.GetMetaData("FullSdtContentInnerXml");
            _innerXmlService.WriteDatePickerXml(fullSdtContentInnerXml);
        }

        /// <summary>
        /// Fallback for any control that matched none of the earlier checks. It writes the stored
        /// full content XML through the generic inner XML writer.
        /// </summary>
        private void ProcessContentControlPlaceholder(IPlaceholderTag contentControlPlaceholder)
        {
            var fullSdtContentInnerXml = contentControlPlaceholder.TagProperties.GetMetaData("FullSdtContentInnerXml");
            _innerXmlService.WriteInnerXml(fullSdtContentInnerXml);
        }

        private bool IsPlaceholderWithTranslatableContent(IPlaceholderTag contentControlPlaceholder)
        {
            return contentControlPlaceholder.Properties.MetaDataContainsKey("PlaceholderWithTranslatableContent");
        }

        /// <summary>
        /// The paragraph unit is found through the placeholder's tag id. If no unit is associated
        /// with that id, nothing is written, not even the control's start and end tags.
        /// </summary>
        private void ProcessPlaceholderWithTranslatableContent(IPlaceholderTag contentControlPlaceholder)
        {
            var placeholderId = contentControlPlaceholder.TagProperties.TagId.Id;
            var paragraphUnitForPlaceholder = _contentControlWriterContext.GetParagraphUnitAssociatedToPlaceholderId(placeholderId);
            if (paragraphUnitForPlaceholder == null)
            {
                return;
            }

            ProcessParagraphUnitForPlaceholder(contentControlPlaceholder, paragraphUnitForPlaceholder);
        }

        /// <summary>
        /// The context is switched to the placeholder's paragraph unit only while its events are
        /// published. Switching back before the end tags is what keeps the end tags and any later
        /// content tied to the outer paragraph unit. The start tags are written before the switch.
        /// </summary>
        private void ProcessParagraphUnitForPlaceholder(IPlaceholderTag contentControlPlaceholder, IParagraphUnit paragraphUnitForPlaceholder)
        {
            _contentControlTagWriterService.WriteStartTags(contentControlPlaceholder);

            _docxWriterContext.SwitchCurrentParagraphUnitWith(paragraphUnitForPlaceholder);
            _paragraphUnitEventsPublisherService.PublishActiveParagraph(paragraphUnitForPlaceholder);
            _docxWriterContext.SwitchBackCurrentParagraphUnit();

            _contentControlTagWriterService.WriteEndTags(contentControlPlaceholder);
        }
    }
}
