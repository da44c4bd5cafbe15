/*
 * Follows a chart's userShapes reference to its drawing part and parses it. On a userShapes start
 * tag, the id attribute is looked up in the relationships of the chart file named by
 * ChartsContext. The target drawing is then parsed inside an open user-shapes scope on
 * DrawingContext, and the illustrations gathered are stored on ChartsContext.UserShapes.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal class UserShapesReferenceRoute : IRoute<Entity>
	{
		private const string IdAttribute = "id";

		private readonly DrawingContext _drawingContext;
		private readonly ChartsContext _chartsContext;
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
		private readonly UserShapesParser _userShapesParser;
		private readonly IllustrationHyperlinkLocator _illustrationHyperlinkLocator;

		public UserShapesReferenceRoute(DrawingContext drawingContext, ChartsContext chartsContext,
			RelationshipsFileProcessor relationshipsFileProcessor, UserShapesParser userShapesParser,
			IllustrationHyperlinkLocator illustrationHyperlinkLocator)
		{
			_drawingContext = drawingContext;
			_chartsContext = chartsContext;
			_relationshipsFileProcessor = relationshipsFileProcessor;
			_userShapesParser = userShapesParser;
			_illustrationHyperlinkLocator = illustrationHyperlinkLocator;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are rejected so that each reference is followed once, on its opening tag.
			if (!entity.LocalNameIs("userShapes") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var id = entity.GetAttributeByLocalName(IdAttribute).Value;
			// The chart's relationships file is read again for every userShapes element, and a
			// relationship with this id is expected to exist.
			var drawingFileRelationship = ExtractRelationships().GetRelationship(id);

			ProcessDrawingFile(drawingFileRelationship);
		}

		private Relationships ExtractRelationships()
		{
			return _relationshipsFileProcessor.ExtractRelationshipsForFile(_chartsContext.ChartFilePath);
		}

		private void ProcessDrawingFile(Relationship drawingFileRelationship)
		{
			var chartRelativePath = _chartsContext.ChartFileRelativePath;
			// Built from the chart's directory plus the raw Target and not normalised, so a Target
			// that begins with ../ keeps that segment in the result.
			var drawingFileRelativePath = Path.Combine(Path.GetDirectoryName(chartRelativePath), drawingFileRelationship.Target);
			var targetPath = drawingFileRelationship.FullTargetPath;

			// The order matters. The user-shapes scope and the hyperlink location are entered
			// before parsing, and the hyperlink location is left right after. The collection is
			// built before the scope is closed.
			_drawingContext.OpenUserShapes(drawingFileRelativePath);
			_illustrationHyperlinkLocator.SetLocationInChartUserShape(targetPath, drawingFileRelativePath);
			_userShapesParser.Parse(drawingFileRelationship.FullTargetPath);
			_illustrationHyperlinkLocator.ExitCurrentLocation();

			_chartsContext.UserShapes = _drawingContext.BuildUserShapes();
			_drawingContext.CloseUserShapes();
		}
	}
}
