/*
 * Runs on every entity and checks whether the writer should switch to a pending sub-paragraph. It
 * takes the first unit in the content-control context that has the selected-list-item metadata for
 * the current file. Units inside illustrations, fields or new illustrations are skipped. Its
 * StartsAt position is then compared with the entity's position. On a match, the unit becomes
 * current in both the writer and header-footer contexts and is removed from the content-control
 * context.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class SwitchParagraphUnitRoute : IRoute<Entity>
    {
        private readonly ContentControlWriterContext _contentControlWriterContext;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly HeaderAndFooterWriterContext _headerAndFooterWriterContext;

        public SwitchParagraphUnitRoute(DocxWriterContext docxWriterContext,
            ContentControlWriterContext contentControlWriterContext
            , HeaderAndFooterWriterContext headerAndFooterWriterContext)
        {
            _docxWriterContext = docxWriterContext;
            _contentControlWriterContext = contentControlWriterContext;
            _headerAndFooterWriterContext = headerAndFooterWriterContext;
        }

        /// <summary>
        /// Accepts every entity, so the lookup in Handle runs for each entity offered to this
        /// route.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // The lookup is scoped to the file being written, so pending units from other files
            // are not considered.
            var nextSubparagraph = _contentControlWriterContext.GetFirstParagraphUnitWith("SelectedListItemAndContentControlContentMetadata", _docxWriterContext.CurrentFilePath);

            // Units inside illustrations or fields are left alone here; only a plain pending unit
            // can trigger a switch.
            if (nextSubparagraph == null || nextSubparagraph.IsInsideIllustrationOrField() || nextSubparagraph.IsInsideNewIllustration())
            {
                return;
            }

            // A missing StartsAt key gives -1, which stops the route because no real position is
            // negative.
            var locationStart = GetPosition(nextSubparagraph, "StartsAt");
            if (locationStart == -1)
            {
                return;
            }

            // Example: a unit with StartsAt 42 is switched in only when the entity at position 42
            // arrives; at any other position nothing changes.
            if (locationStart == entity.Position)
            {
                _docxWriterContext.SwitchCurrentParagraphUnitWith(nextSubparagraph);
                _headerAndFooterWriterContext.SetCurrentProcessedParagraphUnit(nextSubparagraph);
                _contentControlWriterContext.Remove(nextSubparagraph);
            }
        }
        
        /// <summary>
        /// Returns -1 when the key is absent. A present key is parsed with Convert.ToInt32, so a
        /// non-numeric value throws instead of returning -1.
        /// </summary>
        private int GetPosition(IParagraphUnit nextSubparagraph, string locationMetaKey)
        {
            if (nextSubparagraph.DefaultContextContainsMetadata(locationMetaKey))
            {
                var metaDataValue = nextSubparagraph.GetDefaultContextMetadata(locationMetaKey);
                return Convert.ToInt32(metaDataValue);
            }

            return -1;
        }
    }
}
