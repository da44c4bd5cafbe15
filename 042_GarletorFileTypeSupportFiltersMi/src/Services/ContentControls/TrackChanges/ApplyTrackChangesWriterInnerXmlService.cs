/*
 * Makes a parsed XML fragment match the track-changes revision marker it is being written inside,
 * editing the entity list in place. UpdateInnerXmlWithRevisionTags does nothing outside a revision
 * marker and leaves fragments holding both w:ins and w:del untouched. A fragment holding only the
 * opposite revision kind is renamed to match the enclosing marker. A fragment with no revision
 * tags gets a new marker from RevisionTagCreator, which is parsed back into entities through
 * ParseStringToEntitiesService.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls.TrackChanges
{
	internal class ApplyTrackChangesWriterInnerXmlService
	{
		private readonly ParseStringToEntitiesService _parseStringToEntities;
		private readonly TrackChangesWriterContext _trackChangesWriterContext;
		private readonly RevisionTagCreator _revisionTagCreator;

		public ApplyTrackChangesWriterInnerXmlService(ParseStringToEntitiesService parseStringToEntities, TrackChangesWriterContext trackChangesWriterContext, RevisionTagCreator revisionTagCreator)
		{
			_parseStringToEntities = parseStringToEntities;
			_trackChangesWriterContext = trackChangesWriterContext;
			_revisionTagCreator = revisionTagCreator;
		}
		
		public virtual void UpdateInnerXmlWithRevisionTags(List<Entity> entities)
		{
			if (!_trackChangesWriterContext.IsInsideRevisionMarker)
			{
				return;		
			}

			var containsInsertedRevision = entities.Any(e => e.Name == "w:ins");
			var containsDeletedRevision = entities.Any(e => e.Name == "w:del");
			if (containsDeletedRevision && containsInsertedRevision)
			{
				return;
			}

			// Content inserted inside a deleted region must itself be written as deleted, so every
			// w:ins entity becomes w:del; the same logic runs in reverse below.
			if (containsInsertedRevision && _trackChangesWriterContext.IsInsideDeletedRevisionMarker)
			{
				RenameRevision(entities, "w:ins", "w:del");
				return;
			}

			if (containsDeletedRevision && _trackChangesWriterContext.IsInsideInsertedRevisionMarker)
			{
				RenameRevision(entities, "w:del", "w:ins");
				return;
			}

			// Reached only when at most one of the two checks above matched and its opposite
			// context was absent; only fragments with no revision tags at all get fresh markers.
			if (!containsInsertedRevision && !containsDeletedRevision)
			{
				InsertRevisionMarkerTags(entities);
			}
		}

		private void InsertRevisionMarkerTags(List<Entity> entities)
		{
			// Paragraph-level wrapping is preferred; run-level wrapping is tried only when no w:p
			// start tag exists.
			var insertedParagraph = InsertTagsReference(entities, "w:p", AfterParagraphTag, BeforeParagarphEnd);

			if (!insertedParagraph)
			{
				InsertTagsReference(entities, "w:r", BeforeRunStart, AfterRunEnd);
			}
		}

		private bool InsertTagsReference(List<Entity> entities, string referenceTagName, System.Func<int, int> getStartTagIndex, System.Func<int, int> getEndTagIndex)
		{
			var crtTagIndex = entities.FindIndex(e => e.IsStartTag() && e.Name == referenceTagName);

			// Only -1 counts as not found, so content that opens with the reference tag still gets
			// markers.
			if (crtTagIndex >= 0)
			{
				// Both indices are taken before any insertion, so each end-index callback must
				// allow for the shift caused by inserting the start marker first.
				var endTagIndex = entities.FindIndex(e => e.IsEndTag() && e.Name == referenceTagName);
				var revisionMarkerTag = _revisionTagCreator.GetRevisionMarkerTag(false);
				// For a paragraph at 0..5, the start marker goes to 1 and the paragraph end shifts
				// to 6; BeforeParagarphEnd(5) gives 6, so the end marker lands just inside the
				// closing w:p.
				entities.Insert(getStartTagIndex(crtTagIndex), ToEntity(revisionMarkerTag.StartTag));
				entities.Insert(getEndTagIndex(endTagIndex), ToEntity(revisionMarkerTag.EndTag));
				return true;
			}

			return false;
		}

		/// <summary>
		/// For a run at 2..4, the start marker is inserted at 2 and the run end shifts to 5;
		/// returning 4+2 = 6 places the end marker right after it.
		/// </summary>
		private int AfterRunEnd(int runEndIndex)
		{
			runEndIndex++;

			return runEndIndex + 1;
		}

		private int BeforeRunStart(int runStartIndex)
		{
			return runStartIndex;
		}

		private int BeforeParagarphEnd(int paragraphEndIndex)
		{
			return paragraphEndIndex + 1;
		}

		private int AfterParagraphTag(int crtIndex)
		{
			return crtIndex + 1;
		}

		private Entity ToEntity(string tag)
		{
			return _parseStringToEntities.GetFirstEntity(tag);
		}

		private void RenameRevision(List<Entity> entities, string from, string to)
		{
			foreach (var tagEntity in entities)
			{
				if (tagEntity.Name == from)
				{
					tagEntity.Name = to;
				}	
			}
		}
	}	
}
