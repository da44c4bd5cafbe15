using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.Collections;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    /// <summary>
    /// Visitor used to clone the new segment, which was transferred from the old (previous) segment with the help of
    /// <see cref="MarkupDataTransfererV2"/>
    /// </summary>
    internal class CloneVisitorV2 : BcmVisitor
    {
        /// <summary>
        /// Swapped while visiting a locked content container so that its children land inside the
        /// new container, then restored afterwards.
        /// </summary>
        private MarkupDataContainer _output;
        /// <summary>
        /// These maps translate definition ids in the old skeleton to ids in the new one. They come
        /// from the shared transfer state, so one definition is copied only once across all
        /// segments that use it.
        /// </summary>
        private readonly Dictionary<int, int> _copiedTagDefininionIDs;
        private readonly Dictionary<int, int> _copiedFormattingGroupIds;
        private readonly Dictionary<int, int> _copiedPhDefininionIDs;
        private readonly Dictionary<int, int> _copiedCommentDefininionIDs;
        private readonly FileSkeleton _targetSkeleton;
        private readonly FileSkeleton _sourceSkeleton;

        /// <summary>
        /// Creates new instance of <see cref="CloneVisitorV2"/>
        /// </summary>
        /// <param name="output">Target markup container, where new segment content will be cloned</param>
        /// <param name="transferedDefinitions">Provides information about which definitions (tag/placeholder/formatting group),
        /// were already cloned by the translation memory</param>
        /// <param name="sourceSkeleton">The skeleton of the container from which the newly updated translation segment may contain markup data</param>
        /// <param name="targetSkeleton">The skeleton of the container to which we are adding markup data of the newly updated translation</param>
        public CloneVisitorV2(MarkupDataContainer output, TransferedDefinitionsV2 transferedDefinitions,
            FileSkeleton sourceSkeleton, FileSkeleton targetSkeleton)
        {
            _output = output;
            _copiedTagDefininionIDs = transferedDefinitions.CopiedTagDefininionIDs;
            _copiedFormattingGroupIds = transferedDefinitions.CopiedFormattingGroupIds;
            _copiedPhDefininionIDs = transferedDefinitions.CopiedPhDefininionIDs;
            _copiedCommentDefininionIDs = transferedDefinitions.CopiedCommentDefininionIDs;
            _sourceSkeleton = sourceSkeleton;
            _targetSkeleton = targetSkeleton;
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            // The clone keeps the old definition id, which is only valid in the old skeleton,
            // until it is remapped below.
            var newTag = tagPair.Clone();
            bool isQuickInsert = false;
            if (!string.IsNullOrEmpty(newTag.Definition.QuickInsertId))
            {
                // Quick insert tags are pointed at the definition already in the new file, so
                // their definition is not copied across.
                isQuickInsert = SetQuickInsertDefinition(newTag);
            }
            _output.Add(newTag);
            if (!isQuickInsert)
            {
                CopyTagDefinition(tagPair.Definition.Id, newTag);
            }
        }

        /// <summary>
        /// Copies the tag definition from the old (previous) skeleton to the new one
        /// </summary>
        /// <param name="sourceTagDefinitionId">Tag definition id from the old (previous) skeleton </param>
        /// <param name="targetTagPair">The tag, which we cloned </param>
        private void CopyTagDefinition(int sourceTagDefinitionId, TagPair targetTagPair)
        {
            // A cached id is reused without copying the formatting group again, because that group
            // was already remapped when the definition was first copied.
            if (_copiedTagDefininionIDs.ContainsKey(sourceTagDefinitionId))
            {
                targetTagPair.TagPairDefinitionId = _copiedTagDefininionIDs[sourceTagDefinitionId];
            }
            else
            {
                // The indexer expects the id to exist in the old skeleton. GetOrAdd may return an
                // existing equal definition, so the target id can differ from the source id.
                var sourceDef = _sourceSkeleton.TagPairDefinitions[SkeletonCollectionKey.From(sourceTagDefinitionId)].Clone();
                // The cloned definition still holds the old skeleton's formatting group id and
                // must be remapped before it is matched against or added to the new skeleton.
                CopyFormattingGroupIds(sourceDef);
                var targetDef = _targetSkeleton.TagPairDefinitions.GetOrAdd(sourceDef);
                targetTagPair.TagPairDefinitionId = targetDef.Id;
                _copiedTagDefininionIDs.Add(sourceTagDefinitionId, targetDef.Id);
            }
        }

        /// <summary>
        /// Updates cloned tag pair with quick insert specific properties
        /// </summary>
        /// <param name="targetTagPair"></param>
        /// <returns>True if the tag pair is a quick insert tag; otherwise, false</returns>
        private bool SetQuickInsertDefinition(TagPair targetTagPair)
        {
            // The id is normalised first so that an older format still matches the definitions in
            // the new file.
            var quickInsertId = targetTagPair.Definition.QuickInsertId.ToLatestQuickInsertIdFormat();

            // The lookup uses the output segment's own file skeleton. If no definition matches,
            // false is returned and the tag falls back to a normal definition copy.
            var definitionOfQuickInsert = _output.ParentParagraphUnit.ParentFile.Skeleton.TagPairDefinitions.FirstOrDefault(x => x.QuickInsertId == quickInsertId);
            if (definitionOfQuickInsert == null)
                return false;

            // The metadata, tag number and definition id are all set to the quick insert id, which
            // ties the tag to the matching definition.
            targetTagPair.SetMetadata("frameworkOriginalTagId", quickInsertId);
            targetTagPair.TagNumber = quickInsertId;
            targetTagPair.TagPairDefinitionId = definitionOfQuickInsert.Id;

            return true;
        }


        private void CopyPlaceholderDefinition(int sourcePlaceholderDefinitionId, PlaceholderTag targetPlaceholder)
        {
            if (_copiedPhDefininionIDs.ContainsKey(sourcePlaceholderDefinitionId))
            {
                targetPlaceholder.PlaceholderTagDefinitionId = _copiedPhDefininionIDs[sourcePlaceholderDefinitionId];
            }
            else
            {
                var sourceDef = _sourceSkeleton.PlaceholderTagDefinitions[SkeletonCollectionKey.From(sourcePlaceholderDefinitionId)].Clone();
                var targetDef = _targetSkeleton.PlaceholderTagDefinitions.GetOrAdd(sourceDef);
                targetPlaceholder.PlaceholderTagDefinitionId = targetDef.Id;
                _copiedPhDefininionIDs.Add(sourcePlaceholderDefinitionId, targetDef.Id);
            }
        }

        private void CopyCommentDefinition(CommentContainer targetComment)
        {
            // The clone still carries the old skeleton's definition, so its id is looked up in the
            // old skeleton.
            var sourceDefinitionId = targetComment.Definition.Id;
            if (_copiedCommentDefininionIDs.ContainsKey(sourceDefinitionId))
            {
                targetComment.CommentDefinitionId = _copiedCommentDefininionIDs[sourceDefinitionId];
            }
            else
            {
                var sourceDef = _sourceSkeleton.CommentDefinitions[SkeletonCollectionKey.From(sourceDefinitionId)].Clone();
                var targetDef = _targetSkeleton.CommentDefinitions.GetOrAdd(sourceDef);
                targetComment.CommentDefinitionId = targetDef.Id;
                _copiedCommentDefininionIDs.Add(sourceDefinitionId, targetDef.Id);
            }
        }

        private void CopyFormattingGroupIds(TagPairDefinition targetTagPairDefinition)
        {
            var sourceFormattingId = targetTagPairDefinition.FormattingGroupId;
            // Zero means the definition has no formatting group, so there is nothing to remap.
            if (sourceFormattingId == 0)
            {
                return;
            }

            if (_copiedFormattingGroupIds.ContainsKey(sourceFormattingId))
            {
                targetTagPairDefinition.FormattingGroupId = _copiedFormattingGroupIds[sourceFormattingId];
            }
            else
            {
                var sourceDef = _sourceSkeleton.FormattingGroups[SkeletonCollectionKey.From(sourceFormattingId)].Clone();
                var targetDef = _targetSkeleton.FormattingGroups.GetOrAdd(sourceDef);
                targetTagPairDefinition.FormattingGroupId = targetDef.Id;
                _copiedFormattingGroupIds.Add(sourceFormattingId, targetDef.Id);
            }
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            var newTag = tag.Clone();
            _output.Add(newTag);
            CopyPlaceholderDefinition(tag.Definition.Id, newTag);
        }

        public override void VisitText(TextMarkup text)
        {
            _output.Add(text.Clone());
        }

        public override void VisitSegment(Segment segment)
        {
            VisitChildren(segment);
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            var newComment = commentContainer.Clone();
            // The definition id is remapped before the comment is added to the output, whereas
            // tags are added first; both orders give the same result.
            CopyCommentDefinition(newComment);
            _output.Add(newComment);
        }

        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            // An empty container is created here instead of a clone, so that every child goes
            // through the visitor and gets its definition ids remapped.
            var newLockedContentContainer = new LockedContentContainer();
            _output.Add(newLockedContentContainer);

            var outputContainer = _output;
            _output = newLockedContentContainer;
            VisitChildren(lockedContentContainer);
            _output = outputContainer;
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            // The revision is cloned as a whole, so definition ids inside it are not remapped.
            _output.Add(revisionContainer.Clone());
        }

        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (var markupData in container)
            {
                markupData.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Structure, feedback, paragraph and terminology content is dropped and never reaches the
        /// new target.
        /// </summary>
        public override void VisitStructure(StructureTag structureTag)
        {
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
        }
        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
        }
    }
}
