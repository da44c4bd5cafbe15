/*
 * Flattens a bilingual markup tree into plain text by visiting it and appending to one
 * StringBuilder. Text nodes append their text. Segments, tag pairs, other markers and revisions
 * that are not deletions are walked into recursively. Comments, location markers and locked
 * content add nothing. Placeholder tags add special-character or skipped-content values taken from
 * their metadata. ExtractText runs a walk, reads and clears the builder, then reverses XML
 * escaping on the result. Because the builder is instance state, each extraction must finish
 * before the next one starts.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
	internal class DataBoundContentControlMarkupDataVisitorService : IMarkupDataVisitor
	{
		private readonly StringBuilder _textContentBuilder;
		private readonly EntityConversionService _entityConversionService;

		public DataBoundContentControlMarkupDataVisitorService(EntityConversionService entityConversionService)
		{
			_textContentBuilder = new StringBuilder();
			_entityConversionService = entityConversionService;
		}

		public void VisitCommentMarker(ICommentMarker commentMarker)
		{
		}

		public void VisitLocationMarker(ILocationMarker location)
		{
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
		}

		public void VisitOtherMarker(IOtherMarker marker)
		{
			VisitChildren(marker);
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			// Both lookups run, so a tag carrying both a special character and SkippedContent
			// metadata contributes both values.
			VisitSpecialCharacterPlaceholder(tag);
			VisitNonTranslatableStylePlaceholder(tag);
		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			// Deleted revision content is left out, so the text reflects the document with tracked
			// deletions applied.
			if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
			{
				VisitChildren(revisionMarker);
			}
		}

		public void VisitSegment(ISegment segment)
		{
			VisitChildren(segment);
		}

		public void VisitTagPair(ITagPair tagPair)
		{
			VisitChildren(tagPair);
		}

		public void VisitText(IText text)
		{
			_textContentBuilder.Append(text.Properties.Text);
		}

		public virtual string ExtractText(IAbstractMarkupData markupData)
		{
			markupData.AcceptVisitor( this);
			var xmlContentValue = _textContentBuilder.ToString();
			// Clearing the builder keeps text from this call out of the next ExtractText call on
			// the same instance.
			_textContentBuilder.Clear();

			return _entityConversionService.BackwardXmlEscapeConversion(xmlContentValue);
		}

		private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
		{
			foreach (var markupData in container)
			{
				markupData.AcceptVisitor( this);
			}
		}

		private void VisitSpecialCharacterPlaceholder(IPlaceholderTag tag)
		{
			var tagProperties = tag.TagProperties;
			// A soft hyphen is checked first, then a no-break hyphen. The early returns mean
			// SpecialCharacterPlaceholder metadata is not appended as well for these tags.
			if (tagProperties.MetaDataContainsKey("w:softHyphen"))
			{
				_textContentBuilder.Append('¬');
				return;
			}
			if (tagProperties.MetaDataContainsKey("w:noBreakHyphen"))
			{
				_textContentBuilder.Append('-');
				return;
			}

			var contentValue = tagProperties.GetMetaData("SpecialCharacterPlaceholder");
			if (contentValue != null) { _textContentBuilder.Append(contentValue); }
		}

		private void VisitNonTranslatableStylePlaceholder(IPlaceholderTag tag)
		{
			var tagProperties = tag.TagProperties;
			var contentValue = tagProperties.GetMetaData("SkippedContent");
			if (contentValue != null) { _textContentBuilder.Append(contentValue); }
		}
	}
}
