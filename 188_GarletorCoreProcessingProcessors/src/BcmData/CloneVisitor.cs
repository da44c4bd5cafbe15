/*
 * Copies the markup of a segment into an output container by visiting each node. Tag pairs are
 * cloned, and their tag pair definitions and formatting groups are copied into the output's file
 * skeleton under new ids. Placeholders, text, locked content and revisions are cloned directly.
 * Segments are walked child by child, and so are comment containers when comments are not
 * transferred. Structure, feedback, paragraph and terminology nodes add nothing. Two
 * caller-supplied maps from source ids to target ids let a definition seen earlier be reused
 * instead of copied again.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Processing.Processors.PerfectMatch.BcmData
{
    /// <summary>
    /// Clone visitor for B-API segment cloning
    /// </summary>
    internal class CloneVisitor : BcmVisitor
    {
        private readonly MarkupDataContainer _output;
        private readonly PerfectMatchSettings _settings;
        /// <summary>
        /// Maps a source tag pair definition id to its id in the target skeleton. The caller owns
        /// it and this visitor fills it, so sharing one dictionary across visitors gives one copy
        /// per definition.
        /// </summary>
        private readonly Dictionary<int, int> _copiedTagDefininionIDs;
        /// <summary>
        /// Maps a source formatting group id to its target id, in the same way as the definition
        /// map.
        /// </summary>
        private readonly Dictionary<int, int> _copiedFormattingGroupIds;


        public CloneVisitor(PerfectMatchSettings settings, MarkupDataContainer output, Dictionary<int, int> copiedTagDefininionIDs, Dictionary<int, int> copiedFormattingGroupIds)
        {
            _settings = settings;
            _output = output;
            _copiedTagDefininionIDs = copiedTagDefininionIDs;
            _copiedFormattingGroupIds = copiedFormattingGroupIds;
        }


        public override void VisitTagPair(TagPair tagPair)
        {
            var tagPairClone = tagPair.Clone();
            // The source skeleton comes from the clone's file and the target skeleton from the
            // output container's file, so both files must be reachable from these objects.
            CopyTagDefinition(tagPairClone.ParentParagraphUnit.ParentFile.Skeleton, _output.ParentParagraphUnit.ParentFile.Skeleton, tagPairClone);
            _output.Add(tagPairClone);
        }

        private void CopyTagDefinition(FileSkeleton skeletonSource, FileSkeleton skeletonTarget, TagPair sourceTagpairClone)
        {
            var sourceDefinitionId = sourceTagpairClone.Definition.Id;
            if (_copiedTagDefininionIDs.ContainsKey(sourceDefinitionId))
            {
                // This definition was copied earlier, so the clone only needs to point at the
                // existing target id.
                sourceTagpairClone.TagPairDefinitionId = _copiedTagDefininionIDs[sourceDefinitionId];
            }
            else //not seen before, clone the definition
            {
                var sourceDefinitionClone = skeletonSource.TagPairDefinitions[SkeletonCollectionKey.From(sourceDefinitionId)].Clone();
                //add it to the skeleton collection
                var id = skeletonTarget.TagPairDefinitions[skeletonTarget.TagPairDefinitions.Count - 1].Id;
                // The new id is one above the id of the last target entry: if that entry has id 7,
                // the clone gets 8. Reading the last entry requires the target collection to be
                // non-empty.
                sourceDefinitionClone.Id = ++id;
                skeletonTarget.TagPairDefinitions.Add(sourceDefinitionClone);
                sourceTagpairClone.TagPairDefinitionId = id;
                // Recording the mapping makes later tags with the same source definition reuse id
                // 8 instead of adding another copy.
                _copiedTagDefininionIDs.Add(sourceDefinitionId, id);
                //also copy the tag formatting id
                CopyFormattingGroupIds(skeletonSource, skeletonTarget, sourceDefinitionClone);
            }
        }

        private void CopyFormattingGroupIds(FileSkeleton skeletonSource, FileSkeleton skeletonTarget, TagPairDefinition sourceDefinitionClone)
        {
            var formattingGroupId = sourceDefinitionClone.FormattingGroupId;
            // A formatting group id of 0 is left unchanged, and nothing is copied or recorded for
            // it.
            if (formattingGroupId == 0)
            {
                return;
            }
            //first copy the tag formatting
            if (_copiedFormattingGroupIds.ContainsKey(formattingGroupId))
            {
                sourceDefinitionClone.FormattingGroupId = _copiedFormattingGroupIds[formattingGroupId];
                return;
            }
            else
            {
                //get the formatting group from the skeleton
                var formattingGrpClone = skeletonSource.FormattingGroups[SkeletonCollectionKey.From(formattingGroupId)].Clone();

                //insert the formatting group into the piggyback skeleton and use the target skeleton indexes to avoid collision.
                var id = skeletonTarget.FormattingGroups[skeletonTarget.FormattingGroups.Count - 1].Id;
                // Works like the definition id: if the last target group has id 3, the copied
                // group gets 4, and the definition clone and the map then use 4.
                formattingGrpClone.Id = ++id;
                skeletonTarget.FormattingGroups.Add(formattingGrpClone);

                //copy the id to the clone tag pair. This must be the last thing to do since it changes the Id
                sourceDefinitionClone.FormattingGroupId = id;
                _copiedFormattingGroupIds.Add(formattingGroupId, id);
            }
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
            var tagClone = tag.Clone();
            _output.Add(tagClone);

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
            // When comments are transferred, the container is cloned as one unit. Otherwise the
            // comment itself is dropped, but its children are visited so the commented content
            // still reaches the output.
            if (_settings.TransferComments)
            {
                _output.Add(commentContainer.Clone());
                return;
            }
            VisitChildren(commentContainer);
        }

        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            _output.Add(lockedContentContainer.Clone()); //never know what somebody comes up with in the future
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            _output.Add(revisionContainer.Clone());
        }

        /// <summary>
        /// Sends each child back through this visitor, so nested nodes are handled by the Visit
        /// method for their type.
        /// </summary>
        private void VisitChildren(MarkupDataContainer container)
        {
            foreach (MarkupData data in container)
            {
                data.AcceptVisitor(this);
            }
        }

        public override void VisitStructure(StructureTag structureTag)
        {
            // not supported
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            // not supported
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
            //we keep paragraphs separate as only whole p-units should be cloned
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            // not supported
        }

    }
}
