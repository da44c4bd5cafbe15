/*
 * Handles placeholders that carry SkippedContent metadata and ignores all others. It pushes a
 * formatting group built from the placeholder's known formatting metadata plus the current top
 * group, republishes the content, and pops the group. Non-empty skipped content is republished as
 * a plain text item created by the framework service. When the value is empty, the key is removed
 * and the placeholder itself is republished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class NonTranslatablePlaceholderConsumer
    {
        private readonly DocxWriterProcessingContext _context;
        private readonly MarkupDataEventsPublisherService _publisher;
        private readonly GarletorFrameworkService _framework;

        public NonTranslatablePlaceholderConsumer(
            DocxWriterProcessingContext context, MarkupDataEventsPublisherService publisher, GarletorFrameworkService framework)
        {
            _context = context;
            _publisher = publisher;
            _framework = framework;
        }

        public virtual void Consume(IPlaceholderTag placeholder)
        {
            if (!placeholder.Properties.MetaDataContainsKey("SkippedContent"))
            {
                return;
            }
            CreateContentFormattingDictionary(placeholder.Properties.MetaData);
            ProcessingNonTranslatablePlaceholder(placeholder);
            _context.PopFormattingGroup();
        }

        private void CreateContentFormattingDictionary(IEnumerable<KeyValuePair<string, string>> metaData)
        {
            // The placeholder's own values come first and the inherited group follows: own
            // [italic] with top group [bold] gives [italic, bold]. Without an existing group, only
            // the own values are pushed.
            List<string> contentFormattingItemList = metaData.Where(meta => FormattingConstants.KnownEntities.Contains(meta.Key)).Select(meta=>meta.Value).ToList();
            if (_context.FormattingGroupCount != 0)
            {
                contentFormattingItemList.AddRange(_context.PeekFormattingGroup());
            }
            _context.PushFormattingGroup(contentFormattingItemList);
        }

        private void ProcessingNonTranslatablePlaceholder(IPlaceholderTag placeholder)
        {
            var skippedContent = placeholder.Properties.GetMetaData("SkippedContent");
            // Removing the key before republishing means that if the placeholder reaches this
            // consumer again, the SkippedContent check returns at once and it is not handled
            // twice.
            if (skippedContent == string.Empty)
            {               
                placeholder.Properties.RemoveMetaData("SkippedContent");
                _publisher.PublishEvent(placeholder);
                return;
            }
            // The non-empty text replaces the placeholder in the output; the placeholder itself is
            // not republished in this case.
            _publisher.PublishEvent(_framework.CreateText(skippedContent));
        }
    }
}
