/*
 * Passes every entity named dgm14:cNvPr to DiagramPointNonVisualDrawingPropertiesConsumer, with no
 * checks on tag kind and no context changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DiagramPointNonVisualDrawingPropertiesRoute : IRoute<Entity>
	{
		private readonly DiagramPointNonVisualDrawingPropertiesConsumer _diagramPointNonVisualDrawingPropertiesConsumer;

		public DiagramPointNonVisualDrawingPropertiesRoute(DiagramPointNonVisualDrawingPropertiesConsumer diagramPointNonVisualDrawingPropertiesConsumer)
		{
			_diagramPointNonVisualDrawingPropertiesConsumer = diagramPointNonVisualDrawingPropertiesConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			// The name is compared as a literal string that includes the prefix, so the element
			// only matches when it is written with exactly dgm14.
			return entity.Name == "dgm14:cNvPr";
		}

		public void Handle(Entity entity)
		{
			_diagramPointNonVisualDrawingPropertiesConsumer.Consume(entity);
		}
	}
}
