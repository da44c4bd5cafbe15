/*
 * Writes content control tags around a tag pair that may have automatic clones, so that one start
 * is written before the original and one end after the last copy. The first time a tag ID is seen,
 * it counts as the original: its clones' IDs are collected, the start tags are written and its
 * events published. Each later pair with a collected ID publishes its events and removes one
 * entry, and the end tags follow once no entry for that ID remains.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
	internal class AutoClonedContentControlTagPairWriterService
	{
		private readonly MarkupDataEventsPublisherService _publisher;
		private readonly ContentControlTagWriterService _contentControlTagWriterService;
		/// <summary>
		/// Pending clone IDs; a repeated ID is kept once per clone still expected.
		/// </summary>
		private readonly List<TagId> _clonedTagPairIds;

		public AutoClonedContentControlTagPairWriterService(MarkupDataEventsPublisherService publisher,
			ContentControlTagWriterService contentControlTagWriterService)
		{
			_publisher = publisher;
			_contentControlTagWriterService = contentControlTagWriterService;
			_clonedTagPairIds = new List<TagId>();
		}

		public virtual AutoClonedTagPairProcessingResult Process(ITagPair tagPair)
		{
			var result = new AutoClonedTagPairProcessingResult();
			var tagPairId = tagPair.TagProperties.TagId;

			if (!_clonedTagPairIds.Contains(tagPairId))
			{
				result.IsOriginalTagPair = true;
				FindTagPairClones(tagPair);
				WriteStartTag(tagPair);
				_publisher.PublishEventsFrom(tagPair);
			}
			else
			{
				_publisher.PublishEventsFrom(tagPair);
				RemoveLastTagIdEqualTo(tagPairId);
			}
			// Example: if FindAutoClones returns two pairs with the original's ID, the list holds
			// it twice. The original writes no end, the first clone leaves one entry, and the
			// second empties it and writes the end.
			WriteEndTagWhenReachedLastAutoClonedTagPairFor(tagPair);

			return result;
		}

		private void WriteStartTag(ITagPair tagPair)
		{
			_contentControlTagWriterService.WriteStartTags(tagPair);
		}

		private void WriteEndTag(ITagPair tagPair)
		{
			_contentControlTagWriterService.WriteEndTags(tagPair);
		}

		private void FindTagPairClones(ITagPair tagPair)
		{
			var foundClonedTagPairs = tagPair.FindAutoClones();
			var tagPairIdsOfFoundClones = foundClonedTagPairs.Select(tp => tp.TagProperties.TagId);
			_clonedTagPairIds.AddRange(tagPairIdsOfFoundClones);
		}

		private void RemoveLastTagIdEqualTo(TagId tagId)
		{
			// Only one matching entry is removed per call, so each clone uses up exactly one
			// pending ID.
			var lastMatch = _clonedTagPairIds.FindLast(tId => tId == tagId);
			_clonedTagPairIds.Remove(lastMatch);
		}

		private bool ReachedLastAutoClonedTagPairFor(TagId tagId)
		{
			return !_clonedTagPairIds.Contains(tagId);
		}

		private void WriteEndTagWhenReachedLastAutoClonedTagPairFor(ITagPair tagPair)
		{
			var tagPairId = tagPair.TagProperties.TagId;
			if (ReachedLastAutoClonedTagPairFor(tagPairId))
			{
				WriteEndTag(tagPair);
			}
		}
	}

	internal class AutoClonedTagPairProcessingResult
	{
		public bool IsOriginalTagPair { get; set; }
	}
}
