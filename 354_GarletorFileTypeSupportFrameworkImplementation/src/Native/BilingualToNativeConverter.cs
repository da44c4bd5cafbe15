/*
 * Walks each paragraph unit's tree of markup items depth first and replays it as a flat series of
 * start, content and end calls on Output. Context changes, when present, come before anything else
 * in the unit. Comments and the start and end calls bracket localizable units only. Write picks a
 * case by item type and recurses through WriteItems, passing the paragraph unit down only while
 * target content is being written.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Turns paragraph units back into the content stream a native writer takes. A structure paragraph unit gives its
    /// placeholders back as structure tags. A localizable one is written from its target where the output is the
    /// target and the target holds content, a target segment left empty taking its source segment's content; else
    /// from its source. Tracked changes are taken as accepted: deleted content is left out, inserted content written.
    /// </summary>
    public class BilingualToNativeConverter : AbstractBilingualContentHandler
    {
        /// <summary>
        /// Must be set before ProcessParagraphUnit is called, because every call uses it without a
        /// null check.
        /// </summary>
        public INativeGenerationContentHandler Output { get; set; }

        /// <summary>
        /// Only Source and SourceOnly switch output to the source; every other value keeps target
        /// output.
        /// </summary>
        public ContentRestriction ContentRestriction { get; set; } = ContentRestriction.Target;

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var properties = paragraphUnit.Properties;
            // Properties may be null; then no context is changed, no comments are written and
            // ParagraphUnitStart receives null.
            if (properties?.Contexts != null)
            {
                Output.ChangeContext(properties.Contexts);
            }
            if (paragraphUnit.IsStructure)
            {
                // Structure units write their source whatever ContentRestriction is, and they get
                // neither comments nor a ParagraphUnitStart and ParagraphUnitEnd pair.
                WriteStructure(paragraphUnit.Source);
                return;
            }
            if (properties?.Comments != null && properties.Comments.Count > 0)
            {
                Output.ParagraphComments(properties.Comments);
            }
            Output.ParagraphUnitStart(properties);
            // A missing target, or one with no items, falls back to the whole source; for example,
            // a unit with Target.Count 0 writes its source even when the output is the target.
            var fromTarget = IsTargetOutput && paragraphUnit.Target != null && paragraphUnit.Target.Count > 0;
            WriteItems(fromTarget ? paragraphUnit.Target : paragraphUnit.Source, fromTarget ? paragraphUnit : null);
            Output.ParagraphUnitEnd();
        }

        private bool IsTargetOutput => ContentRestriction != ContentRestriction.Source && ContentRestriction != ContentRestriction.SourceOnly;

        private void WriteStructure(IAbstractMarkupDataContainer source)
        {
            foreach (var item in source)
            {
                if (item is IPlaceholderTag placeholder)
                {
                    // Each placeholder becomes a new structure tag made from its tag content, and
                    // TagPropertiesCopier then carries the placeholder's properties over to it.
                    var structureTag = PropertiesFactory.CreateStructureTagProperties(placeholder.Properties.TagContent);
                    TagPropertiesCopier.Copy(placeholder.Properties, structureTag);
                    Output.StructureTag(structureTag);
                }
                else
                {
                    // Items other than placeholders go through the normal writer with no paragraph
                    // unit, so empty segments here are not looked up in a source.
                    Write(item, null);
                }
            }
        }

        /// <param name="targetOf">The paragraph unit whose target is written, so that an empty target segment can
        /// take its source segment's content; null when the source is written.</param>
        private void WriteItems(IAbstractMarkupDataContainer container, IParagraphUnit targetOf)
        {
            foreach (var item in container)
            {
                Write(item, targetOf);
            }
        }

        private void Write(IAbstractMarkupData item, IParagraphUnit targetOf)
        {
            switch (item)
            {
                case IText text:
                    Output.Text(text.Properties);
                    break;
                case ISegment segment:
                    Output.SegmentStart(segment.Properties);
                    // Only an empty target segment that has properties is looked up by its Id in
                    // the source; if that lookup gives null, the empty segment itself is written.
                    var source = targetOf != null && segment.Count == 0 && segment.Properties != null
                        ? targetOf.GetSourceSegment(segment.Properties.Id)
                        : null;
                    // Source content found this way is written with null, so segments nested in it
                    // are not looked up again; otherwise targetOf passes down unchanged.
                    WriteItems(source ?? segment, source == null ? targetOf : null);
                    Output.SegmentEnd();
                    break;
                case ITagPair tagPair:
                    Output.InlineStartTag(tagPair.StartTagProperties);
                    WriteItems(tagPair, targetOf);
                    // A pair without end properties still gets an end tag with empty content, so
                    // the writer always sees a start call matched by an end call.
                    Output.InlineEndTag(tagPair.EndTagProperties ?? PropertiesFactory.CreateEndTagProperties(string.Empty));
                    break;
                case IPlaceholderTag placeholder:
                    Output.InlinePlaceholderTag(placeholder.Properties);
                    break;
                case ILockedContent lockedContent:
                    Output.LockedContentStart(lockedContent.Properties);
                    WriteItems(lockedContent.Content, targetOf);
                    Output.LockedContentEnd();
                    break;
                case ICommentMarker commentMarker:
                    Output.CommentStart(commentMarker.Comments);
                    WriteItems(commentMarker, targetOf);
                    Output.CommentEnd();
                    break;
                case IRevisionMarker revision:
                    // Deleted content is dropped together with its marker; any other revision
                    // type, or a missing one, writes the content without the marker.
                    if (!IsDeletion(revision.Properties?.RevisionType))
                    {
                        WriteItems(revision, targetOf);
                    }
                    break;
                case ILocationMarker locationMarker:
                    Output.LocationMark(locationMarker.MarkerId);
                    break;
                // Any other container is passed through: its children are written, but the
                // container itself makes no call, and items that are not containers are skipped.
                case IAbstractMarkupDataContainer otherContainer:
                    WriteItems(otherContainer, targetOf);
                    break;
            }
        }

        /// <summary>
        /// Exactly four revision types count as deletions; a null type does not.
        /// </summary>
        private static bool IsDeletion(RevisionType? type)
        {
            return type == RevisionType.Delete || type == RevisionType.Deleted || type == RevisionType.Del || type == RevisionType.FeedbackDeleted;
        }
    }
}
