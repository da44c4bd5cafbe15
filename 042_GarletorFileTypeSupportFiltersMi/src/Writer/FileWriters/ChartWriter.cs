/*
 * Binds the generic Writer base to the chart writer service and chart context, and tells the base
 * to take its current paragraph unit from the chart context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class ChartWriter : Writer<ChartFilesWriterService, ChartWriterContext>
    {
        public ChartWriter(Container container) : base(container)
        {
        }

        /// <summary>
        /// A selector is passed instead of a unit, so the context is read each time the base
        /// invokes it.
        /// </summary>
        protected override void OverrideCurrentParagraphUnit()
        {
            OverrideCurrentParagraphUnitSource(context => context.CurrentParagraphUnit);
        }
    }
}
