/*
 * Writes diagram content back out. Its only override points the inherited paragraph-unit source at
 * the diagram context's currently processed paragraph.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class DiagramWriter : Writer<DiagramFilesWriterService, DiagramWriterContext>
    {
        public DiagramWriter(Container container) : base(container)
        {
        }

        /// <summary>
        /// The selector reads the paragraph from the context when it is called.
        /// </summary>
        protected override void OverrideCurrentParagraphUnit()
        {
            OverrideCurrentParagraphUnitSource(context => context.CurrentProcessedParagraph);
        }
    }
}
