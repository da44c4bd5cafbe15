/*
 * Starts diagram parsing from a drawing. A relIds element under graphic and graphicData carries
 * the relationship id of the diagram's data model part. The route resolves that id against the
 * drawing file's relationships, stores the relationships and the resolved path in the diagram
 * context, and then parses that part.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class DiagramReferenceRoute : IRoute<Entity>
	{
		private const string DmAttribute = "dm";

		// Services, data.
		private readonly EntityScopeContext _entityScopeContext;
		private readonly DrawingContext _drawingContext;
		private readonly DiagramContext _diagramContext;
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

		// Parser.
		private readonly DiagramParser _diagramParser;

		public DiagramReferenceRoute(
			EntityScopeContext entityScopeContext,
			DrawingContext drawingContext,
			DiagramContext diagramContext,
			RelationshipsFileProcessor relationshipsFileProcessor,
			DiagramParser diagramParser)
		{
			_entityScopeContext = entityScopeContext;
			_drawingContext = drawingContext;
			_diagramContext = diagramContext;
			_relationshipsFileProcessor = relationshipsFileProcessor;
			_diagramParser = diagramParser;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("relIds") || entity.IsEndTag())
			{
				return false;
			}

			// Only relIds nested under graphic and graphicData count; a relIds element elsewhere
			// is ignored.
			if (!_entityScopeContext.HasParents(entity, "graphic", "graphicData"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Retrieve diagram file path/URI.
			string dataModelFileRelationshipId = entity.GetAttributeByLocalName(DmAttribute).Value;
			// Without a dm id, nothing is stored or parsed, and the diagram context keeps whatever
			// values it already held.
			if (!string.IsNullOrEmpty(dataModelFileRelationshipId))
			{
				// Get relationships for this drawing file.
				var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_drawingContext.DrawingFilePath);

				// This is set before Parse, so it is already in place while the data model part is
				// being parsed.
				_diagramContext.CurrentDiagramRelationships = relationships;

				// Get the path of the data model file (part/XML file describing diagram graph model).
				Relationship dataModelFileRelationship = relationships.GetRelationship(dataModelFileRelationshipId);
				string dataModelFilePath = dataModelFileRelationship.FullTargetPath;
				// This must be assigned before Parse. DiagramPointHyperlinkRoute reads
				// DataModelFilePath to resolve hyperlink ids while the part's hlinkClick elements
				// are handled.
				_diagramContext.DataModelFilePath = dataModelFilePath;

				_diagramParser.Parse(dataModelFilePath);
			}
		}
	}
}
