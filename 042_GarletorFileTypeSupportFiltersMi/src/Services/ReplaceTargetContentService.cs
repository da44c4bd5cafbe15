using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Where the paragraph unit being written stood in the markup read: the entities strictly
    /// between its first (StartsAt) and last (EndsAt) entity are replaced by its translation,
    /// those around it are written as read.
    /// </summary>
    internal class ReplaceTargetContentService
    {
        private const string StartsAtKey = "StartsAt";
        private const string EndsAtKey = "EndsAt";

        private readonly Func<IParagraphUnit> _currentParagraphUnit;

        public ReplaceTargetContentService(Func<IParagraphUnit> currentParagraphUnit)
        {
            _currentParagraphUnit = currentParagraphUnit;
        }

        /// <summary>
        /// The unit being written; null when there is none.
        /// </summary>
        public virtual IParagraphUnit CurrentParagraphUnit => _currentParagraphUnit();

        /// <summary>
        /// Whether the entity is written as read: it is not inside the unit being written.
        /// </summary>
        public virtual bool CanWriteEntity(Entity entity)
        {
            return !IsInsideReplacedContent(entity);
        }

        /// <summary>
        /// Inside the unit's range, its first and last entity excluded; a unit that stands for a
        /// single entity (it starts and ends at it) replaces that entity.
        /// </summary>
        public virtual bool IsInsideReplacedContent(Entity entity)
        {
            if (!TryGetRange(out var startsAt, out var endsAt))
            {
                return false;
            }

            return startsAt == endsAt ? entity.Position == startsAt : entity.Position > startsAt && entity.Position < endsAt;
        }

        /// <summary>
        /// Whether the entity is the last of the unit being written.
        /// </summary>
        public virtual bool IsEndOfReplacedContent(Entity entity)
        {
            return TryGetRange(out _, out var endsAt) && entity.Position == endsAt;
        }

        public virtual bool TryGetRange(out int startsAt, out int endsAt)
        {
            startsAt = endsAt = -1;
            var paragraphUnit = CurrentParagraphUnit;
            if (paragraphUnit?.Properties.Contexts == null || paragraphUnit.Properties.Contexts.Contexts.Count == 0)
            {
                return false;
            }

            return int.TryParse(paragraphUnit.GetDefaultContextMetadata(StartsAtKey), out startsAt) &&
                   int.TryParse(paragraphUnit.GetDefaultContextMetadata(EndsAtKey), out endsAt);
        }
    }
}
