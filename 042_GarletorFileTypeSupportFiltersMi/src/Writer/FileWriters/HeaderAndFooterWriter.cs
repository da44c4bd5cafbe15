/*
 * Writes a header or footer part through the shared writer base, which asks this class which
 * paragraph unit is current. The header/footer context supplies that unit.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class HeaderAndFooterWriter
        : Writer<Services.SequencedFilesWriterService, HeaderAndFooterWriterContext>
    {
        public HeaderAndFooterWriter(Container container)
            : base(container)
        {
        }

        protected override void OverrideCurrentParagraphUnit()
        {
            // Each time the base needs the current unit, it reads the paragraph the header/footer
            // context is processing right then.
            OverrideCurrentParagraphUnitSource(context => context.CurrentProcessedParagraph);
        }
    }
}
