/*
 * Builds a text signature of a segment by adding markup names to the text that the base extractor
 * collects. Comment markers add the word "comment", placeholders add their tag content, revision
 * markers add their revision type, and tag pairs add their start tag content. Each override
 * appends first and then calls the base visit, so the markup name comes before whatever the base
 * visit appends.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class MarkupNameAndDocxTextExtractorVisitor : ExtendedDocxTextExtractorVisitor
    {
	    /// <summary>
	    /// Placeholders whose "TagType" metadata is in this list also append their
	    /// "IsInsideFileKey" metadata; only "Equation" qualifies.
	    /// </summary>
	    private readonly List<string> _needsExtraValidation = new List<string> { "Equation" };

        public override void VisitCommentMarker(ICommentMarker commentMarker)
        {
            TextContentBuilder.Append("comment");
            base.VisitCommentMarker(commentMarker);
        }

        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            TextContentBuilder.Append(tag.Properties.TagContent);
            if (_needsExtraValidation.Contains(tag.Properties.GetMetaData("TagType")))
            {
                TextContentBuilder.Append(tag.Properties.GetMetaData("IsInsideFileKey"));
            }
            base.VisitPlaceholderTag(tag);
        }

        public override void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            TextContentBuilder.Append(revisionMarker.Properties.RevisionType);
            base.VisitRevisionMarker(revisionMarker);
        }

        public override void VisitTagPair(ITagPair tagPair)
        {
            TextContentBuilder.Append(tagPair.StartTagProperties.TagContent);
            base.VisitTagPair(tagPair);
        }
    }
}
