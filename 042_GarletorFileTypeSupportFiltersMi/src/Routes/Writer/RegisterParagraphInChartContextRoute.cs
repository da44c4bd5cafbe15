/*
 * Passes each paragraph unit it receives to the shared ChartWriterContext through
 * AddParagraphUnit. It implements no IRoute, so callers invoke the virtual Handle directly.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInChartContextRoute
    {
        private readonly ChartWriterContext _chartWriterContext;

        public RegisterParagraphInChartContextRoute(ChartWriterContext chartWriterContext)
        {
            _chartWriterContext = chartWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _chartWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
