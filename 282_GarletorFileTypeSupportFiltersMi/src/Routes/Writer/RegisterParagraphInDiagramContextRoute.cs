/*
 * Sorts incoming paragraph units into two writer contexts. A unit that reports itself as a diagram
 * point goes to the diagram points context. Every other unit goes to the diagram context, so each
 * unit is registered in exactly one of them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class RegisterParagraphInDiagramContextRoute
    {
        private readonly DiagramWriterContext _diagramWriterContext;
        private readonly DiagramPointsWriterContext _diagramPointsWriterContext;

        public RegisterParagraphInDiagramContextRoute(DiagramWriterContext diagramWriterContext, DiagramPointsWriterContext diagramPointsWriterContext)
        {
            _diagramWriterContext = diagramWriterContext;
            _diagramPointsWriterContext = diagramPointsWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsDiagramPoint())
            {
                _diagramPointsWriterContext.AddParagraphUnit(paragraphUnit);
                // This return keeps a point unit out of the general diagram context.
                return;
            }

            _diagramWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
