/*
 * Acts on each opening w:sdt tag met while writing and decides whether to emit content-control
 * markup for the current paragraph unit. If the tag sits at the position stored in the unit's
 * StartsAt metadata, the service writes the start tag and the paragraph, and the shared writer
 * context is told the entity is handled. Otherwise, for units carrying IllustrationParagraph
 * metadata, the paragraph is written, with a start tag only when the entity was not already
 * written into the target.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class StructuredDocumentTagRoute : IRoute<Entity>
    {
        private readonly ContentControlParagraphWriterService _contentControlParagraphWriterService;
        /// <summary>
        /// Invoked on every Handle call, so the route sees the paragraph unit current at that
        /// moment rather than one captured at construction.
        /// </summary>
        private readonly Func<IParagraphUnit> _currentParagraphUnit;
        private readonly DocxWriterContext _docxWriterContext;

        public StructuredDocumentTagRoute(ContentControlParagraphWriterService contentControlParagraphWriterService, Func<IParagraphUnit> currentParagraphUnit, DocxWriterContext docxWriterContext)
        {
            _contentControlParagraphWriterService = contentControlParagraphWriterService;
            _currentParagraphUnit = currentParagraphUnit;
            _docxWriterContext = docxWriterContext;
        }

        /// <summary>
        /// Closing and self-closing sdt tags are ignored; only start tags reach Handle.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name.Equals("w:sdt", StringComparison.Ordinal) && entity.EntityType == EntityType.StartTag;
        }

        public void Handle(Entity entity)
        {
            // With no current paragraph unit, there is nothing to attach the content control to,
            // so the tag passes through untouched.
            var currentParagraphUnit = _currentParagraphUnit();
            if (currentParagraphUnit == null)
            {
                return;
            }

            var paragraphStartTagAtPosition = ParagraphStartTagPosition(currentParagraphUnit);
            if (entity.Position == paragraphStartTagAtPosition)
            {
                _contentControlParagraphWriterService.WriteContentControlStartTag(currentParagraphUnit);
                // Set between the two writes so the shared context records this tag as consumed.
                // The illustration branch below does not set this flag.
                _docxWriterContext.EntityWasAlreadyHandled = true;
                _contentControlParagraphWriterService.WriteContentControlParagraph();
                return;
            }

            var metaDataValue = currentParagraphUnit.GetDefaultContextMetadata("IllustrationParagraph");
            if (metaDataValue != null)
            {
                // Skipping the start tag when the entity is already in the target keeps the
                // content-control opening from being emitted twice.
                if (!entity.IsWrittenIntoTarget)
                {
                    _contentControlParagraphWriterService.WriteContentControlStartTag(currentParagraphUnit);
                }

                _contentControlParagraphWriterService.WriteContentControlParagraph();
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null value into 0, so a unit without StartsAt matches only a tag
        /// at position 0, and a non-numeric value throws.
        /// </summary>
        private int ParagraphStartTagPosition(IParagraphUnit paragraphUnit)
        {
            return Convert.ToInt32(paragraphUnit.GetDefaultContextMetadata("StartsAt"));
        }
    }
}
