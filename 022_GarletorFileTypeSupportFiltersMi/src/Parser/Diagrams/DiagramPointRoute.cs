/*
 * Tracks the life of one diagram point. The opening pt tag starts a new point in the diagram
 * context and records its modelId. The closing tag builds the point, so values that routes set in
 * between belong to it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class DiagramPointRoute : IRoute<Entity>
	{
		private const string ModelIdAttribute = "modelId";

		private readonly DiagramContext _diagramContext;

		public DiagramPointRoute(DiagramContext diagramContext)
		{
			_diagramContext = diagramContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("pt"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			if (entity.IsStartTag())
			{
				// Preparing the new point before setting the model id makes the id land on the
				// fresh point, not on the previous one.
				_diagramContext.PrepareNewDiagramPoint();

				string modelId = entity.GetAttributeValue(ModelIdAttribute);
				_diagramContext.SetDiagramPointModelId(modelId);
			}
			else if (entity.IsEndTag())
			{
				_diagramContext.BuildDiagramPoint();
			}
		}
	}
}
