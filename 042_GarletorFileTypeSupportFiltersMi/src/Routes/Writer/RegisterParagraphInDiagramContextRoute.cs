/*
 * Sorts diagram paragraph units between two shared writer contexts. Units that IsDiagramPoint
 * reports as diagram points go to DiagramPointsWriterContext, and all others go to
 * DiagramWriterContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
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
            // Each unit goes to exactly one of the two contexts and never to both, so the choice
            // made here alone decides which context holds it.
            if (paragraphUnit.IsDiagramPoint())
            {
                _diagramPointsWriterContext.AddParagraphUnit(paragraphUnit);
            }
            else
            {
                _diagramWriterContext.AddParagraphUnit(paragraphUnit);
            }
        }
    }
}
