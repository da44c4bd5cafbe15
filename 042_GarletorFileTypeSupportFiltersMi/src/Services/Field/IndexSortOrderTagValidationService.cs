/*
 * Checks where translators placed "so" sort-order tag pairs in the sub-paragraphs of one index
 * field, and reports each misuse as an error message instead of throwing. For every unit it
 * gathers the "so" tag pairs of the target and runs three checks. Tags may sit only in index-entry
 * units, at most one per unit, and not in a unit whose position falls below the heading count.
 * Entry and heading classification comes from IndexEntriesService. Each report gets its reporter
 * from the factory at the moment it is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	internal class IndexSortOrderTagValidationService
	{
		private readonly FieldWriterContext _fieldWriterContext;
		private readonly Func<Core.Services.MessageReporterService> _messageReporterFactory;
		private readonly IndexEntriesService _indexEntriesService;

		public IndexSortOrderTagValidationService(FieldWriterContext fieldWriterContext, Func<Core.Services.MessageReporterService> messageReporterFactory, IndexEntriesService indexEntriesService)
		{
			_messageReporterFactory = messageReporterFactory;
			_indexEntriesService = indexEntriesService;
			_fieldWriterContext = fieldWriterContext;
		}

		public void ValidateSortOrderTags(string indexFieldPlaceholderTagId)
		{
			var paragraphUnits = _fieldWriterContext.GetSubParagraphsForTagId(indexFieldPlaceholderTagId);

			// Each unit is checked on its own, so one placeholder can produce several messages,
			// the same one more than once included.
			foreach (var paragraphUnit in paragraphUnits)
			{
				var sortOrderTags = GetSortOrderTags(paragraphUnit);

				ValidateSortOrderTagsLocation(sortOrderTags, paragraphUnit);
				ValidateSortOrderTagsNumberInAnEntryField(sortOrderTags);
				ValidateSortOrderTagsWhenHeadingAlreadyExists(sortOrderTags, paragraphUnits);
			}
		}

		private void ValidateSortOrderTagsWhenHeadingAlreadyExists(IEnumerable<ITagPair> sortOrderTags, IList<IParagraphUnit> paragraphUnits)
		{
			// Only the unit's first sort-order tag is examined; a unit with no such tag returns at
			// once.
			var sortOrderTag = sortOrderTags.FirstOrDefault();

			if(sortOrderTag==null)
			{
				return;
			}

			var headingFields = _indexEntriesService.GetHeadingFields(paragraphUnits);
			var headingCount = headingFields.Count;

			// Reports once when the index of the tag's paragraph unit in the full list is below
			// the number of heading fields. For example, with two headings a tag in the unit at
			// index 1 reports and one at index 2 does not. An index of -1 never reports.
			for (int i = 0; i < headingCount; i++)
			{
				if (paragraphUnits.IndexOf(sortOrderTag.ParentParagraph.Parent) == i)
				{
					DisplayHeadingAlreadyExistsError();
				}
			}
		}

		private static List<ITagPair> GetSortOrderTags(IParagraphUnit paragraphUnit)
		{
			return paragraphUnit.Target.AllSubItems.OfType<ITagPair>().Where(tagPair => tagPair.TagProperties.DisplayText == "so").ToList();
		}

		private void ValidateSortOrderTagsLocation(IEnumerable<ITagPair> sortOrderTags, IParagraphUnit paragraphUnit)
		{
			// Tags are allowed in a unit that has the index-entry context; tags in any other unit
			// are reported.
			if (!sortOrderTags.Any() || _indexEntriesService.IsInIndexEntryContext(paragraphUnit))
			{
				return;
			}

			DisplayInvalidSortOrderTagLocationError();
		}

		private void ValidateSortOrderTagsNumberInAnEntryField(IEnumerable<ITagPair> sortOrderTags)
		{
			// Zero or one tag per unit passes.
			if (sortOrderTags.Count() <= 1)
			{
				return;
			}

			DisplayInvalidNumberOfSortOrderTagsError();
		}

		private void DisplayInvalidSortOrderTagLocationError()
		{
			_messageReporterFactory().ReportMessage(StringResources.MessageOrigin, ErrorLevel.Error, WordStringResources.SortOrderTagLocationError);
		}

		private void DisplayInvalidNumberOfSortOrderTagsError()
		{
			_messageReporterFactory().ReportMessage(StringResources.MessageOrigin, ErrorLevel.Error, WordStringResources.NumberOfSortOrderTagsError);
		}

		private void DisplayHeadingAlreadyExistsError()
		{
			_messageReporterFactory().ReportMessage(StringResources.MessageOrigin, ErrorLevel.Error, WordStringResources.HeadingAlreadyExistsError);
		}
	}
}
