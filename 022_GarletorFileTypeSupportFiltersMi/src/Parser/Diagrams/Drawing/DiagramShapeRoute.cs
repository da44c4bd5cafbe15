/*
 * Records the modelId attribute of each opening sp element in the diagram drawing context as the
 * current model id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramShapeRoute : IRoute<Entity>
	{
		private const string ModelIdAttribute = "modelId";
		private readonly DiagramDrawingContext _diagramDrawingContext;

		public DiagramShapeRoute(DiagramDrawingContext diagramDrawingContext)
		{
			_diagramDrawingContext = diagramDrawingContext;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are rejected so that closing an sp element does not replace the stored id.
			if (!entity.LocalNameIs("sp") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_diagramDrawingContext.CurrentModelId = entity.GetAttributeValue(ModelIdAttribute);
		}
	}
}
