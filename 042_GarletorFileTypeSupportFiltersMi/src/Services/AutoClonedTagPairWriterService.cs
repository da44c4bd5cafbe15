/*
 * Ensures that a tag pair and its automatic clones produce a single start tag and a single end tag
 * in the output. Processing the original records the tag id of every clone in a shared list and
 * writes the start tags. Each later clone removes one matching id. The end tags are written once
 * no id for that pair remains. Pairs must therefore arrive original first, then its clones.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Handle auto-cloned tag pairs, since we need to write them only once in the output (docx)
    /// </summary>
    internal class AutoClonedTagPairWriterService
    {
        private readonly MarkupDataEventsPublisherService _publisher;
        private readonly ITagWriterServiceFactory _serviceFactory;
        /// <summary>
        /// Replaced on every Process call and then reused by the end-tag step of that same call.
        /// </summary>
        private ITagWriterService _tagWriterService;
        /// <summary>
        /// Holds the clone ids still expected, as a multiset: duplicates matter, with one entry for
        /// each pending clone.
        /// </summary>
        private readonly List<TagId> _clonedTagPairIds;

        public AutoClonedTagPairWriterService(MarkupDataEventsPublisherService publisher, ITagWriterServiceFactory serviceFactory)
        {
            _publisher = publisher;
            _serviceFactory = serviceFactory;
            _clonedTagPairIds = new List<TagId>();
        }

        public virtual AutoClonedTagPairProcessingResult Process(ITagPair tagPair)
        {
            var result = new AutoClonedTagPairProcessingResult();
            _tagWriterService = _serviceFactory.GetService(tagPair);
            var originalTagPairId = tagPair.TagProperties.TagId;
            // Example: an original A with two clones leaves the list as [A, A], so no end tag is
            // written yet. The first clone gives [A], and the second gives [], so its call writes
            // the end tags. A pair with no clones writes its start and end tags in one call.
            if (!_clonedTagPairIds.Contains(originalTagPairId))
            {
                result.IsOriginalTagPair = true;
                FindTagPairClones(tagPair);
                _tagWriterService.WriteStartTags(tagPair);
                _publisher.PublishEventsFrom(tagPair);
            }
            else
            {                
                _publisher.PublishEventsFrom(tagPair);
                RemoveLastTagIdEqualTo(originalTagPairId);
            }

            WriteEndTagWhenReachedLastAutoClonedTagPairFor(tagPair);         
            return result;
        }

        private void WriteEndTagWhenReachedLastAutoClonedTagPairFor(ITagPair tagPair)
        {
            var originalTagPairId = tagPair.TagProperties.TagId;
            if (ReachedLastAutoClonedTagPairFor(originalTagPairId))
                _tagWriterService.WriteEndTags(tagPair);
        }

        private void FindTagPairClones(ITagPair tagPair)
        {
            var clones = tagPair.FindAutoClones();
            var tagIds = clones.Select((tp => tp.TagProperties.TagId));
            _clonedTagPairIds.AddRange(tagIds);
        }

        private void RemoveLastTagIdEqualTo(TagId tagId)
        {
            var tagIdToRemove = _clonedTagPairIds.FindLast( tId => tId == tagId);
            _clonedTagPairIds.Remove(tagIdToRemove);
        }

        private bool ReachedLastAutoClonedTagPairFor(TagId tagId)
        {
            return !_clonedTagPairIds.Contains(tagId);            
        }
    }
}
