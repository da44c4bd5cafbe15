/*
 * Decides, when a w:sdt start tag is met during writing, whether the current paragraph unit's
 * content control paragraph is written there. If the tag sits at the unit's "StartsAt" position,
 * the paragraph is written directly. If it does not, but the unit is marked as an illustration
 * paragraph, a start tag is first written when the entity has not yet been written to the target,
 * and then the paragraph is written. End tags, other names and the case with no current unit do
 * nothing.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class StructuredDocumentTagRoute
    {
        private readonly ContentControlParagraphWriterService _contentControlParagraphWriterService;
        /// <summary>
        /// A factory, so the unit current at each Handle call is used rather than the one current
        /// when the route was built.
        /// </summary>
        private readonly Func<IParagraphUnit> _currentParagraphUnit;

        public StructuredDocumentTagRoute(ContentControlParagraphWriterService contentControlParagraphWriterService, Func<IParagraphUnit> currentParagraphUnit)
        {
            _contentControlParagraphWriterService = contentControlParagraphWriterService;
            _currentParagraphUnit = currentParagraphUnit;
        }

        public void Handle(Entity entity)
        {
            if (!entity.Name.Equals("w:sdt") || entity.EntityType != EntityType.StartTag) return;

            var paragraph = _currentParagraphUnit();
            if (paragraph == null)
            {
                return;
            }

            var paragraphStartTagPosition = ParagraphStartTagPosition(paragraph);
            // An exact match on position means this w:sdt opens the current unit, so its paragraph
            // is written in place.
            if (entity.Position == paragraphStartTagPosition)
            {
                _contentControlParagraphWriterService.WriteContentControlParagraph();
            }
            else if (paragraph.GetDefaultContextMetadata("IllustrationParagraph") != null)
            {
                // This check stops a start tag that is already in the target from being written a
                // second time.
                if (!entity.IsWrittenIntoTarget)
                {
                    _contentControlParagraphWriterService.WriteContentControlStartTag();
                }
                _contentControlParagraphWriterService.WriteContentControlParagraph();
            }
        }

        private int ParagraphStartTagPosition(IParagraphUnit paragraphUnit)
        {
            // Convert.ToInt32 returns 0 for null metadata and throws a FormatException for text
            // that is not a number.
            return Convert.ToInt32(paragraphUnit.GetDefaultContextMetadata("StartsAt"));
        }
    }
}
