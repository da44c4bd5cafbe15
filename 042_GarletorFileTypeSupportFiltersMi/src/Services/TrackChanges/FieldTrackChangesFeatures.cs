/*
 * Decides, from the last entity read and the entity that comes next in the paragraph, whether a
 * track-change tag may be written at three points: after a paragraph start tag, after the end of
 * paragraph properties, or at the paragraph end tag. Callers set Entities and
 * NextEntityForParagraph before asking.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges
{
    internal class FieldTrackChangesFeatures
    {
        /// <summary>
        /// The last entity in Entities, or the default when the list is empty.
        /// </summary>
        private Entity CurrentEntity
        {
            get { return Entities.LastOrDefault(); }
        }

        public IList<Entity> Entities { get; set; }

        public Entity NextEntityForParagraph
        {
            private get; set;
        }

        public bool CanWriteTrackChangesStartTagIfNeighbourIsNotPPrStartTag()
        {
            return CurrentEntity.IsStartOfParagraphTag() && IsNecessaryToAddTrackChangesTag
                && !NextEntityForParagraph.IsStartOfParagraphPropertiesTag();
        }

        public bool CanWriteTackChangesStartTagIfCurrentEntityIsPPrEndTag()
        {
            return CurrentEntity.IsEndOfParagraphPropertiesTag() && !NextEntityForParagraph.IsEndOfPPrChangeTag()
                && IsNecessaryToAddTrackChangesTag;
        }

        public bool CanWriteTrackChangeEndTagIfCurrentEntityIsEndTag()
        {
            return CurrentEntity.Name == "w:p" && CurrentEntity.IsEndTag() && IsNecessaryToAddTrackChangesTag;
        }

        /// <summary>
        /// True only when the next entity is not one of the track-change tags, so no tag is added
        /// where one already follows.
        /// </summary>
        private bool IsNecessaryToAddTrackChangesTag
        {
            get { return !TrackChangesConstants.AllTags.Contains(NextEntityForParagraph.Name); }
        }
    }
}
