/*
 * For a dgm:relIds element, builds a Diagram from the data relationship named in r:dm, sets it on
 * the drawing context and then has the data file parser process it. The id is looked up among the
 * relationships of the current slide's content file. The relationship's target supplies both the
 * full data file path and a path relative to the slide's folder.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using System.IO;
	using Core.Infrastructure.MarkupReader;
	using Core.Relationships;
	using Core.Routes;
	using Drawings;
	using SlideContentLocation;

	internal class DiagramRelationIdsRoute : IRoute<Entity>
	{
		private readonly DiagramDataFileParser _dataFileProcessor;
		private readonly DrawingContext _drawingContext;
		private readonly RelationshipsFileProcessor _relationshipsProcessor;
		private readonly SlideContentLocator _slideContentLocator;

		public DiagramRelationIdsRoute(RelationshipsFileProcessor relationshipsContext, DrawingContext drawingContext,
			DiagramDataFileParser dataFileProcessor, SlideContentLocator slideContentLocator)
		{
			_relationshipsProcessor = relationshipsContext;
			_drawingContext = drawingContext;
			_dataFileProcessor = dataFileProcessor;
			_slideContentLocator = slideContentLocator;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.Name != "dgm:relIds")
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			var diagram = CreateDiagram(entity);

			// The diagram is set on the drawing context even when it has no data file paths, and
			// it is then passed to the parser in the same state.
			_drawingContext.SetDiagram(diagram);

			_dataFileProcessor.Process(diagram);
		}

		private Diagram CreateDiagram(Entity entity)
		{
			string diagramDataRelationId = entity.GetAttributeValue("r:dm");
			// A missing r:dm attribute and an unknown relationship id both give a Diagram without
			// paths rather than an error.
			if (string.IsNullOrEmpty(diagramDataRelationId))
			{
				return new Diagram(); // missing data file
			}

			Relationship relationInfo = GetRelationData(diagramDataRelationId);
			if (relationInfo == null)
			{
				return new Diagram(); // missing data file
			}

			return new Diagram()
			{
				DataFileFullPath = relationInfo.FullTargetPath,
				DataFileRelativePath = BuildRelativePath(relationInfo.Target)
			};
		}

		private string BuildRelativePath(string relativePathToDataFile)
		{
			// The relative path is built from the directory of the slide's relative content path,
			// not from the full path used for the lookup.
			string currentSlideRelativeContentFilePath = _slideContentLocator.GetCurrentSlideContentRelativeFilePath();
			string currentSlideContentFileDirectory = Path.GetDirectoryName(currentSlideRelativeContentFilePath);

			// Path.Combine appends the target to that directory without collapsing .. segments.
			// For example, a target of ../diagrams/data1.xml stays relative to the slide folder.
			return Path.Combine(currentSlideContentFileDirectory, relativePathToDataFile);
		}

		private Relationship GetRelationData(string diagramDataRelationId)
		{
			string currentSlideContentFilePath = _slideContentLocator.GetCurrentSlideContentFilePath();
			// Relationships are read for the current slide's content file only, so the id is
			// resolved against that slide.
			Relationships relationships = _relationshipsProcessor.ExtractRelationshipsForFile(currentSlideContentFilePath);

			return relationships.GetRelationship(diagramDataRelationId);
		}
	}
}
